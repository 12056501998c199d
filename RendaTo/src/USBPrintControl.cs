/*
 * Builds 420-byte raster rows from depth samples and sends them to a USB device opened with Win32
 * CreateFile. While printing, each new wave array given to CurWaveData makes FusionAllData queue
 * four rows. Wave dots and grid lines are drawn first, then event-mark and ruler overlays driven
 * by two row-counting state machines. Print drains the shared queue four rows at a time, and
 * setting OutputStr detaches the wave handler and lets a 15 ms timer queue end-string rows until a
 * stop count is reached. Depths map to dots 0–3200 through DepthToPosition, then to byte 410 −
 * dot/8, bit dot%8, and any text comes from GetPrintStrCode bitmaps sliced one row at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using QUADATIA.TalsaTec.SounderCollection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.Linq;

namespace RendaTo
{
    public partial class USBPrintControl
    {
        #region 私有成员
        /// <summary>
        /// Row being built: 420 bytes, where depth dot p lives in byte 410 − p/8 at bit p%8, so dot
        /// 0 is byte 410 bit 0 and dot 3200 is byte 10 bit 0. A fresh array is allocated per queued
        /// row because the queue holds the reference.
        /// </summary>
        private byte[] printData;
        public delegate void FusionEvent();
        /// <summary>
        /// PrintInit attaches FusionAllData here, the OutputStr setter detaches it, and CurWaveData
        /// raises it.
        /// </summary>
        public event FusionEvent FusionEventHandler;

        /// <summary>
        /// Set when the ruler range changes or printing starts; makes FusionRulerData restart the
        /// ruler sequence once the ruler is idle and at least one batch has been printed.
        /// </summary>
        private bool isPaused;
        /// <summary>
        /// Count of four-row batches sent by Print; at 3800 the ruler is redrawn, and it is reset
        /// after the number labels finish.
        /// </summary>
        private int printTimeCount;
        /// <summary>
        /// Row counter inside the current ruler stage: 4 solid rows, 40 tick rows, then 39 label
        /// rows.
        /// </summary>
        private int printRulerCount;
        private RulerStatus rulerStatus;
        private MarkStatus markStatus;

        //里面的一个byte数组就是一行打印数据
        private Queue<byte[]> printDataQueue;

        private WaveData[] waveData;
        private Int32 deviceID;             //设备ID
        private string printString;          //打印的字符
        private System.Windows.Forms.Timer printTimer;          //结束字符打印定时器
        /// <summary>
        /// Timer ticks since OutputStr was set; PrintEndStr uses it to pick the text row and to
        /// stop at 50, and Print resets it when switching to Stoping.
        /// </summary>
        private int stopTimerRemark;

        /// <summary>
        /// Bitmap of the current event-mark text, indexed [byte column, pixel row].
        /// </summary>
        private byte[,] printStrCode;           //打印的字符编码
        /// <summary>
        /// Row counter for the mark: 4 dashed-line rows, then text rows 0 to 38.
        /// </summary>
        private int markRowCount;

        /// <summary>
        /// Ticks below this value produce blank rows before the end string begins.
        /// </summary>
        private int printDataCount;             //结束字符开始打印的行号

        private WaveData markData;
        private Range waveRuler;

        /// <summary>
        /// Pixel height of every text bitmap, and so the number of rows a label or mark text spans.
        /// </summary>
        private int printWaveHeight;
        /// <summary>
        /// Copy of the wave and grid layers of a batch's first row, reused as the base of the next
        /// three rows so the samples are plotted once per batch.
        /// </summary>
        private byte[] printData2;

        /// <summary>
        /// Read by CurWaveData, Print and Close to decide whether rows are produced and when
        /// stopping begins.
        /// </summary>
        public volatile PrintStatus printStatus;

        #endregion

        #region  方法部分
        /// <summary>
        /// 将目标字符绘制成点阵，返回按列字节、按行排列的编码。
        /// </summary>
        /// <param name="str">目标字符</param>
        /// <returns>字符点阵编码</returns>

        public byte[,] GetPrintStrCode(string str)
        {
            #region 底片上打印输出

            int byteCols;
            int byteRows;
            byte[,] curByte;

            //字节数
            byteRows = Encoding.Unicode.GetBytes(str).Length;
            // UTF-16 gives two bytes per character and each byte gets 25 pixels: "20" → 4 bytes →
            // 4·25/8 + 1 = 13 byte columns, a 104-pixel-wide bitmap; wider text is clipped.
            byteCols = (byteRows * 25) / 8 + 1;
            // Rows equal printWaveHeight, so callers may index rows 0 to printWaveHeight − 1.
            curByte = new byte[byteCols, printWaveHeight];

            using (Bitmap bmp = new Bitmap(byteCols * 8, printWaveHeight))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (System.Drawing.Font f = new System.Drawing.Font("Arial", 35, FontStyle.Bold))
                {
                    g.Clear(Color.White);
                    g.DrawString(str, f, Brushes.Black, new PointF(0, 0));
                }
                // Rotate180FlipX amounts to a vertical flip, so row 0 of the result holds the
                // bottom of the drawn text.
                bmp.RotateFlip(RotateFlipType.Rotate180FlipX);

                for (int i = 0; i < bmp.Height; i++)
                {
                    for (int j = 0; j < bmp.Width; j++)
                    {
                        // Only pixels with red exactly 0 set a bit, so anti-aliased grey edges are
                        // dropped; pixel j goes MSB-first to bit 7 − j%8 of byte j/8.
                        if (bmp.GetPixel(j, i).R == 0)
                            curByte[j / 8, i] |= (byte)(0x80 >> (j % 8));
                    }
                }
            }

            return curByte;

            #endregion

        }

        public string OutputStr
        {
            get
            {
                return printString;
            }
            set
            {
                printString = value;
                // Restarting the tick count makes the end sequence begin with its blank lead-in
                // rows.
                stopTimerRemark = 0;
                printStatus = PrintStatus.WaitingStop;
                // Detaching FusionAllData stops new wave data from adding rows while the end
                // string is queued.
                FusionEventHandler -= FusionAllData;

                // Removing before adding keeps a single Tick subscription when the setter is
                // called again.
                this.printTimer.Tick -= this.printTimer_Tick;
                this.printTimer.Tick += this.printTimer_Tick;

                // Each 15 ms tick calls PrintEndStr, which queues two rows.
                this.printTimer.Interval = 15;
                this.printTimer.Start();
            }
        }

        private void printTimer_Tick(object sender, EventArgs e)
        {
            PrintEndStr(OutputStr);
        }


        public WaveData[] CurWaveData
        {
            set
            {
                this.waveData = value;
                // Rows are built synchronously on the caller's thread, four per call, only while
                // printing and while PrintInit's subscription is attached.
                if (printStatus == PrintStatus.Printing && FusionEventHandler != null)
                {
                    FusionEventHandler();
                }
            }
        }
        public Range CurRuler
        {
            set
            {
                // Only a change of either bound flags a pause, which triggers a full ruler redraw;
                // an unchanged range is ignored.
                if (waveRuler.Max != value.Max || waveRuler.Min != value.Min)
                {
                    isPaused = true;
                    waveRuler = value;
                }
            }
        }

        public WaveData MarkData
        {
            set
            {
                markData = value;

                // A mark set while one is already being drawn replaces markData without restarting
                // the sequence.
                if (markStatus == MarkStatus.drawNone)
                    markStatus = MarkStatus.drawMarkLine;
            }
        }
        /// <summary>
        /// 对波形数据做预处理
        /// </summary>
        private void FusionWaveData()
        {
            int sounderIndex;
            WaveDataElement waveDataElement;
            byte printValue;
            int dataPosY;
            int curCol;
            int curBit;

            // Only the last element of waveData is plotted; an empty array gives index −1 and
            // throws, which FusionAllData's catch absorbs.
            sounderIndex = waveData.Length - 1;

            for (int waveHead = 0; waveHead < waveData[sounderIndex].ElementList.Length; waveHead++)
            {
                waveDataElement = waveData[sounderIndex].ElementList[waveHead];
                // Samples at or shallower than the ruler minimum, and those with zero hardness,
                // leave no dot.
                if (waveDataElement.Depth <= waveRuler.Min)
                    continue;
                if (waveDataElement.Hardness == 0)
                    continue;
                // Depth is scaled by sound velocity over 1500, then draft added and heave removed:
                // depth 20, velocity 1530, draft 0.5, heave 0.2 gives 20.4 + 0.5 − 0.2 = 20.7.
                dataPosY = DepthToPosition(waveDataElement.Depth * waveData[sounderIndex].SoundVelocity / 1500.0 + waveData[sounderIndex].Draft - waveData[sounderIndex].Heave);

                // DepthToPosition clamps, so a depth at or past the ruler maximum returns 3200 and
                // is skipped here, while one below the minimum is plotted at dot 0.
                if (dataPosY < 0 || dataPosY >= 3200)
                    continue;

                curCol = dataPosY / 8;
                curBit = dataPosY % 8;

                printValue = 1;

                // Example: dot 1000 → byte 410 − 125 = 285, bit 0.
                printData[410 - curCol] |= (byte)(printValue << curBit);
            }
        }

        /// <summary>
        /// 合成一组打印行数据并加入打印队列
        /// </summary>
        public void FusionAllData()
        {
            // Any exception ends the batch silently; rows enqueued before it remain in the queue.
            try
            {
                printData = new byte[420];

                if (PrintParas.IsPrintWave == true)
                    FusionWaveData();

                if (PrintParas.IsPrintGrid == true)
                    FusionGridLine();

                //备份波形数据，打印标识时使用
                Buffer.BlockCopy(printData, 0, printData2, 0, printData.Length);
                // Mark and ruler are added after the snapshot so each of the four rows takes its
                // own state-machine step.
                if (PrintParas.IsPrintMarkLine == true)
                {
                    FusionMarkData();
                }

                FusionRulerData();
                printDataQueue.Enqueue(printData);

                // Three more rows reuse the snapshot, so one call advances the mark and ruler
                // machines four times and queues four rows in all.
                for (int rowTime = 0; rowTime < 3; rowTime++)
                {
                    printData = new byte[420];
                    Buffer.BlockCopy(printData2, 0, printData, 0, printData2.Length);
                    if (PrintParas.IsPrintMarkLine == true)
                    {
                        FusionMarkData();
                    }

                    FusionRulerData();
                    printDataQueue.Enqueue(printData);
                }
            }
            catch { }
        }

        public void Print()
        {
            byte[] printArry;

            // Strictly more than four rows are needed, so a queue holding exactly four waits for
            // another row.
            if (printDataQueue.Count > 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    printArry = printDataQueue.Dequeue();
                    this.WriteLine(printArry, printArry.Length);
                }

                // Counts batches; FusionRulerData redraws the ruler when this reaches 3800.
                printTimeCount++;
                return;
            }

            // Reached only when four or fewer rows remain, so the switch to Stoping waits until
            // the end-string rows have mostly drained.
            if (printStatus == PrintStatus.WaitingStop && stopTimerRemark >= 50)
            {
                stopTimerRemark = 0;
                printStatus = PrintStatus.Stoping;
            }
        }

        /// <summary>
        /// 事件标识信息预处理
        /// </summary>
        public void FusionMarkData()
        {
            int markPosY;
            int curPos;
            int curCol;
            int curBit;
            byte curByte;

            // While no mark is set nothing is drawn and no state advances.
            if (markData == null)
                return;

            switch (markStatus)
            {
                case MarkStatus.drawMarkLine:
                    {
                        // Bytes 10 to 413 get their low four bits set, a broken line across the
                        // depth width held for four rows.
                        for (int i = 10; i < printData.Length - 6; i++)
                            printData[i] = 0x0F;

                        markRowCount++;
                        if (markRowCount >= 4)
                        {
                            markRowCount = 0;
                            markStatus = MarkStatus.drawMarkStr;

                            // The text is rasterised once, when the line part ends, after
                            // replacing resource string 8 with resource string 16.
                            if (markData != null)
                                printStrCode = GetPrintStrCode(markData.EventMark.Replace(GetResourceString(8), GetResourceString(16)));
                        }
                        break;
                    }

                case MarkStatus.drawMarkStr:
                    {
                        // Text starts 450 dots from the depth origin and grows toward lower byte
                        // indexes.
                        markPosY = 450;

                        // The text is drawn 450 dots in; dots past the start of the buffer are left
                        // out, and a string wider than 3200 columns draws nothing on this row.
                        if (printStrCode.GetLength(0) > 3200)
                            return;

                        for (int col = 0; col < printStrCode.GetLength(0); col++)
                        {
                            curByte = printStrCode[col, markRowCount];
                            for (int bit = 0; bit < 8; bit++)
                            {
                                if ((curByte & (0x80 >> bit)) != 0)
                                {
                                    // Example: column 2, bit 3 → dot 450 + 16 + 3 = 469 → byte 410
                                    // − 58 − 1 = 351, bit 5.
                                    curPos = markPosY + col * 8 + bit;
                                    curCol = curPos / 8;
                                    curBit = curPos % 8;
                                    if (410 - curCol - 1 >= 0)
                                        printData[410 - curCol - 1] |= (byte)(0x01 << curBit);
                                }
                            }
                        }

                        markRowCount++;
                        // Rows 0 to 38 of the 40-row bitmap are printed, then the mark is cleared
                        // and the machine idles.
                        if (markRowCount >= printWaveHeight - 1)
                        {
                            markRowCount = 0;
                            markData = null;
                            markStatus = MarkStatus.drawNone;
                        }
                        break;
                    }

                case MarkStatus.drawNone:
                    break;
            }
        }

        /// <summary>
        /// 标尺格式信息预处理
        /// </summary>
        public void FusionGridLine()
        {
            double height;
            double heightRuler10;
            int posY;
            int i;
            int curCol;
            int curBit;

            height = waveRuler.Max - waveRuler.Min;

            // 21 lines at twentieths of the range; every fourth (i = 0, 4, …, 20) is three dots
            // thick, the rest one dot. Range 0–100, i = 5 → depth 25 → dot 800 → byte 310, bit 0.
            for (i = 0; i <= 20; i++)
            {
                heightRuler10 = i * height / 20.0 + waveRuler.Min;
                posY = DepthToPosition(heightRuler10);

                // DepthToPosition already clamps to 0–3200, so the line at the maximum lands on
                // byte 10.
                if (posY < 0 || posY > 3200)
                    continue;

                if (i % 4 == 0)
                {
                    for (int j = posY; j < posY + 3; j++)
                    {
                        curCol = j / 8;
                        curBit = j % 8;
                        printData[410 - curCol] |= (byte)(0x01 << curBit);
                    }
                }
                else
                {
                    curCol = posY / 8;
                    curBit = posY % 8;
                    printData[410 - curCol] |= (byte)(0x01 << curBit);
                }
            }
        }
        /// <summary>
        /// Maps depth linearly so the ruler minimum is dot 0 and the maximum dot 3200, truncating
        /// then clamping: range 0–50, depth 12.5 → 800; depth 60 → 3840, clamped to 3200.
        /// </summary>
        private int DepthToPosition(double depth)
        {
            int num;

            num = (int)(((depth - waveRuler.Min) / (waveRuler.Max - waveRuler.Min) * (3200.0)));

            if (num < 0)
            {
                num = 0;
            }
            if (num > 3200)
            {
                num = 3200;
            }
            return num;
        }

        /// <summary>
        /// 标尺信息预处理
        /// </summary>
        private void FusionRulerData()
        {
            double width;
            double hRuler10;
            string height;
            byte[,] rulerStrCode;
            byte printByte;
            int posY;
            int byteCount;
            int curCol;
            int curBit;

            width = waveRuler.Max - waveRuler.Min;

            // The ruler sequence starts every 3800 printed batches, or after a range change or
            // PrintInit once the previous sequence has finished and at least one batch has been
            // sent.
            if (printTimeCount == 3800 || (isPaused && printTimeCount > 0 && rulerStatus == RulerStatus.drawNone))
            {
                rulerStatus = RulerStatus.drawRuler;
                isPaused = false;
            }

            // Stages run drawRuler (4 solid rows) → drawGrid (40 tick rows) → drawNum (39 label
            // rows) → drawNone; each FusionAllData call advances four rows.
            switch (rulerStatus)
            {
                case RulerStatus.drawGrid:
                    {
                        printRulerCount++;

                        // Six ticks, each 6 dots thick, at fifths of the range including both
                        // ends.
                        for (int j = 0; j <= 5; j++)
                        {
                            posY = DepthToPosition(j * width / 5.0 + waveRuler.Min);

                            for (byteCount = posY; byteCount < posY + 6; byteCount++)
                            {
                                curCol = byteCount / 8;
                                curBit = byteCount % 8;
                                printData[410 - curCol] |= (byte)(0x01 << curBit);
                            }
                        }

                        if (printRulerCount >= 40)
                        {
                            rulerStatus = RulerStatus.drawNum;
                            printRulerCount = 0;
                        }
                        break;
                    }

                case RulerStatus.drawNum:
                    {
                        for (int j = 0; j <= 5; j++)
                        {
                            // Labels show depth divided by 100 and truncated, placed at that value
                            // times 100: range 0–5000, j = 2 → 2000 → label "20" at dot 1280.
                            hRuler10 = (int)((j * width / 5.0 + waveRuler.Min) / 100.0);
                            height = hRuler10.ToString();
                            posY = DepthToPosition(hRuler10 * 100.0);
                            rulerStrCode = GetPrintStrCode(height);

                            for (int col = 0; col < rulerStrCode.GetLength(0); col++)
                            {
                                // printRulerCount selects the bitmap row, 0 to 38 within the
                                // 40-row bitmap.
                                printByte = rulerStrCode[col, printRulerCount];
                                for (int bit = 0; bit < 8; bit++)
                                {
                                    if ((printByte & (0x80 >> bit)) != 0)
                                    {
                                        byteCount = posY + col * 8 + bit;
                                        curCol = byteCount / 8;
                                        curBit = byteCount % 8;
                                        // The extra −1 shifts the text one byte, 8 dots, toward
                                        // higher dots from the tick it labels.
                                        printData[410 - curCol - 1] |= (byte)(0x01 << curBit);
                                    }
                                }
                            }
                        }

                        printRulerCount++;
                        // Resetting printTimeCount restarts the 3800-batch countdown to the next
                        // periodic redraw.
                        if (printRulerCount >= printWaveHeight - 1)
                        {
                            printRulerCount = 0;
                            rulerStatus = RulerStatus.drawNone;
                            printTimeCount = 0;
                        }
                        break;
                    }

                case RulerStatus.drawRuler:
                    {
                        // Bytes 10 to 410 are filled: a solid line across the whole depth width.
                        for (int i = 10; i < printData.Length - 9; i++)
                            printData[i] = byte.MaxValue;

                        printRulerCount++;
                        if (printRulerCount >= 4)
                        {
                            printRulerCount = 0;
                            rulerStatus = RulerStatus.drawGrid;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 打印结束字符
        /// </summary>
        /// <param name="printStr">结束字符</param>
        public void PrintEndStr(string printStr)
        {
            byte[,] endStrCode;
            byte printByte;
            int strPosY;
            int byteCount;
            int curCol;
            int curBit;

            // Each tick starts from a blank row, so ticks outside the text window queue empty
            // rows.
            printData = new byte[420];

            // The text window runs from printDataCount for printWaveHeight ticks, and the tick
            // minus printDataCount picks the bitmap row; with the constructor values tick 20 draws
            // row 0.
            if (PrintParas.IsPrintSuveryLineName && stopTimerRemark >= printDataCount && stopTimerRemark < printDataCount + printWaveHeight)
            {
                // Text starts 50 dots from the depth origin.
                strPosY = 50;
                endStrCode = GetPrintStrCode(printStr);

                if (endStrCode.GetLength(0) > 3200)
                    return;

                for (int col = 0; col < endStrCode.GetLength(0); col++)
                {
                    printByte = endStrCode[col, stopTimerRemark - printDataCount];
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if ((printByte & (0x80 >> bit)) != 0)
                        {
                            byteCount = strPosY + col * 8 + bit;
                            curCol = byteCount / 8;
                            curBit = byteCount % 8;
                            if (410 - curCol - 1 >= 0)
                                printData[410 - curCol - 1] |= (byte)(0x01 << curBit);
                        }
                    }
                }
            }

            stopTimerRemark++;

            // The tick that brings the count to 50 stops the timer and queues nothing, so ticks 0
            // to 48 each queue two rows, 98 in all.
            if (stopTimerRemark >= 50)
            {
                StopEndStr();
                return;
            }

            // The same array is queued twice, so each end row prints on two lines.
            printDataQueue.Enqueue(printData);
            printDataQueue.Enqueue(printData);
        }

        /// <summary>
        /// Unhooks and stops the timer and clears the string and mark bitmap; stopTimerRemark stays
        /// at 50 so Print can switch to Stoping.
        /// </summary>
        private void StopEndStr()
        {
            this.printTimer.Tick -= this.printTimer_Tick;
            this.printTimer.Stop();
            printString = "";
            markRowCount = 0;
            printStrCode = new byte[0, 0];
        }

        /// <summary>
        /// Looks up a localized string by numeric id and casts it to string.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)LocalizedStringProvider.ControlStrings.Get(id);
        }
        #endregion
        #region
        /// <summary>
        /// True only while no device handle is held, that is deviceID is −1.
        /// </summary>
        public bool IsClose
        {
            get
            {
                bool bClose = false;

                if (deviceID != -1)
                    bClose = false;
                else
                    bClose = true;

                return bClose;
            }
        }


        /// <summary>
        /// 打开打印设备。
        /// </summary>
        /// <returns>true：打开成功；false：打开失败。</returns>

        public bool Open()
        {

            string usbDevicePath;
            bool bOpen;

            // When no matching hub is found, Open returns false without calling CreateFile.
            usbDevicePath = GetUsbDevicePath();

            if (usbDevicePath != null)
            {
                // The path joins resource string 42, the WMI device ID with each backslash turned
                // into '#', and a fixed GUID; the flags request write access to an existing device
                // without sharing, and −1 means failure.
                deviceID = CreateFile(GetResourceString(42) + usbDevicePath.Replace('\\', '#') + "#{a5dcbf10-6530-11d2-901f-00c04fb951ed}", 0x40000000, 0, 0, 3, 0, 0);

                if (deviceID == -1)
                    bOpen = false;
                else
                    bOpen = true;
            }
            else
            {
                bOpen = false;

            }

            return bOpen;
        }

        

        /// <summary>
        /// 在目标设备上写数据，写操作一般配置有输出缓冲区。
        /// </summary>
        /// <param name="mybyte">目标数据</param>
        /// <returns>true：写入数据成功；false：设备无效或写设备时发生错误。</returns>

        public bool Write(Byte[] mybyte)
        {
            int num = 0;
            // A zeroed OVERLAPPED is passed by reference; the bytes-written count is discarded and
            // only WriteFile's success flag is returned.
            OVERLAPPED overlapped = new OVERLAPPED();

            if (deviceID != -1)
            {
                return WriteFile(deviceID, mybyte, mybyte.Length, ref num, ref overlapped);
            }

            return false;
        }

        /// <summary>
        /// 关闭打印设备
        /// </summary>
        /// <returns>true：关闭成功；false：关闭失败。</returns>

        public bool Close()
        {
            bool bRtn;

            // Printing is demoted to Stoping before the handle is released.
            if (printStatus == PrintStatus.Printing)
                printStatus = PrintStatus.Stoping;

            bRtn = CloseHandle(deviceID);

            // deviceID is reset only on success, so after a failed close IsClose stays false.
            if (bRtn)
                deviceID = -1;


            return bRtn;
        }
        /// <summary>
        /// Handles are passed as int to match deviceID.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        private static extern int CreateFile(string fileName, uint desiredAccess, int shareMode, int securityAttributes, int creationDisposition, int flagsAndAttributes, int templateFile);
        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile(int file, byte[] buffer, int numberOfBytesToWrite, ref int numberOfBytesWritten, ref OVERLAPPED overlapped);
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(int handle);

        /// <summary>
        /// 获取USB设备路径
        /// </summary>
        /// <returns>USB设备路径</returns>
        private string GetUsbDevicePath()
        {
            // Returns the DeviceID of the first Win32_USBHub entry whose Description is exactly
            // "USB Root Hub"; an entry that throws while being read is skipped, and null means
            // none matched.
            SelectQuery Query = new SelectQuery("Win32_USBHub");
            ManagementObjectSearcher Searcher = new ManagementObjectSearcher(Query);

            foreach (ManagementObject device in Searcher.Get())
            {
                try
                {
                    string devices = device["DeviceID"] as string;
                    string description = device["Description"] as string;

                    if (description == "USB Root Hub")
                    {
                        return devices;
                    }
                }
                catch
                {

                }
            }

            return null;
        }

        /// <summary>
        /// 打印初始化
        /// </summary>
        /// <returns>true：打印状态启动成功；false：打印状态启动失败。</returns>
        public bool PrintInit()
        {
            bool bStart;

            if (deviceID != -1)
            {
                // Hooks FusionAllData so CurWaveData produces rows; isPaused with a zero batch
                // count starts the ruler sequence once the first batch has been printed.
                this.FusionEventHandler += new FusionEvent(this.FusionAllData);

                isPaused = true;
                printTimeCount = 0;

                bStart = true;
            }
            else
            {
                bStart = false;
            }

            return bStart;
        }
        #endregion
        /// <summary>
        /// Starts closed (deviceID −1) with idle state machines, an empty queue, a 40-pixel text
        /// height and a 20-tick end-string delay.
        /// </summary>
        public USBPrintControl()
        {
            printData = null;
            printStatus = PrintStatus.InVaid;


            isPaused = false;

            rulerStatus = RulerStatus.drawNone;

            printTimeCount = 0;
            printRulerCount = 0;

            waveData = new WaveData[0];


            deviceID = -1;
            printString = "";
            printTimer = new System.Windows.Forms.Timer();
            stopTimerRemark = 0;

            printStrCode = new byte[0, 0];
            markRowCount = 0;


            waveRuler = default(Range);

            printWaveHeight = 40;
            printDataQueue = new Queue<byte[]>();
            printDataCount = 20;

            markStatus = MarkStatus.drawNone;
            markData = null;

            printData2 = new byte[420];

        }

    }
}
