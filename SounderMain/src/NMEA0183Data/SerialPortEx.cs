using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using Collector;

namespace NMEA0183Data
{
    /// <summary>
    /// SerialPortクラスの拡張
    /// </summary>
    public partial class SerialPortEx
    {
        /// <summary>
        /// 通信状態遷移イベントのデリゲート
        /// </summary>
        /// <param name="Status"></param>
        public delegate void DataReceivedStatusChangedEventHandler(DataReceivedStatus Status);

        /// <summary>
        /// エラーデータ受信通知イベントのデリゲート
        /// </summary>
        /// <param name="ErrorData"></param>
        public delegate void ErrorDataReceivedEventHandler(string ErrorData);

        /// <summary>
        /// マーク受信イベントのデリゲート
        /// </summary>
        /// <param name="receive"></param>
        public delegate void MarkDataEventHandler(string receive);

        /// <summary>
        /// ET受信イベントのデリゲート
        /// </summary>
        /// <param name="nmeaData"></param>
        public delegate void SerialExDataReceivedEventHandler(string nmeaData);

        /// <summary>
        /// ET受信メッセージイベント
        /// </summary>
        public event SerialExDataReceivedEventHandler SerialExDataReceived;

        /// <summary>
        /// エラー受信メッセージイベント
        /// </summary>
        public event ErrorDataReceivedEventHandler ErrorDataReceived;

        /// <summary>
        /// 通信状態遷移イベント
        /// </summary>
        public event DataReceivedStatusChangedEventHandler StatusChanged;

        /// <summary>
        /// マーク受信イベント
        /// </summary>
        public event MarkDataEventHandler MarkData;

        /// <summary>
        /// オープン状態
        /// </summary>
        public bool IsOpen
        {
            // This getter handles a null port, which exists after Dispose. PortName and
            // PortBoundrate do not check for null and would throw.
            get {return sp == null ? false : sp.IsOpen || tty != null; }
        }

        /// <summary>
        /// ポート名取得
        /// </summary>
        public string PortName
        {
            get { return sp.PortName; }
        }

        /// <summary>
        /// ボーレート取得
        /// </summary>
        public int PortBoundrate
        {
            get { return sp.BaudRate; }
        }

        //通信状態文言
        private DataReceivedStatus currentDataState;

        /// <summary>
        /// 通信状態
        /// </summary>
        public DataReceivedStatus Status
        {
            get { return currentDataState; }
        }

        //コレクターのデータを受け取ったかの判定タイマー
        System.Threading.Timer timerDataReceivedButtom = null;

        //コレクターのデータを受け取ったかの判定のインターバル
        private int DataReceivedIntervalTime = 10000;

        /// <summary>
        /// データ通信が寸断されたかを判定するタイマーのインターバル時間
        /// </summary>
        public int Interval
        {
            set { DataReceivedIntervalTime = value; }
            get { return DataReceivedIntervalTime; }
        }

        //クローズ処理中フラグ
        private bool timerStatus;

        /// <summary>
        /// 受信中フラグ
        /// </summary>
        private bool timerProgress = false;

        /// <summary>
        /// シリアルポート管理
        /// </summary>
        private SerialPort sp = null;

        /// <summary>
        /// 受信用バッファ
        /// </summary>
        private StringBuilder _dataline = new StringBuilder();

        /// <summary>
        /// 受信用バッファの上限
        /// </summary>
        private const int Max_Read = 4096;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialPortEx()
        {
            sp = new SerialPort();

            //データ受信が発生した場合に呼ばれる
            sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);

            //初期状態
            currentDataState = DataReceivedStatus.OffLine;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="baund"></param>
        public SerialPortEx(string name, int baund)
        {
            sp = new SerialPort(name, baund);

            //データ受信が発生した場合に呼ばれる
            sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);

            //初期状態
            currentDataState = DataReceivedStatus.OffLine;
        }

        /// <summary>
        /// シリアルポートのオープン
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="boundrate"></param>
        /// <returns></returns>
        public bool Open(string portName, int boundrate)
        {
            return Open(portName, boundrate, 8, StopBits.One);
        }

        /// <summary>
        /// シリアルポートのオープン
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="boundrate"></param>
        /// <param name="databits"></param>
        /// <param name="stopbits"></param>
        /// <returns></returns>
        public bool Open(string portName, int boundrate, int databits, StopBits stopbits)
        {
            if (this.sp == null)
                sp = new SerialPort(portName, boundrate);

            //すでにオープンしている場合はクローズ
            if (sp.IsOpen)
                Close();

            try
            {
                _dataline = new StringBuilder();

                //parity
                sp.Parity = Parity.None;
                //stop bit
                sp.StopBits = stopbits;
                //data bit
                sp.DataBits = databits;

                // The driver buffer size matches Max_Read, the limit on the text buffer.
                sp.ReadBufferSize = 4096;

                // A threshold of 1 raises DataReceived for every byte that arrives, so short
                // sentences are not held back.
                // Mono's SerialPort has no such setting (it throws NotImplementedException).
                try { sp.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }

                sp.BaudRate = boundrate;
                //port name
                sp.PortName = portName;

                //read time
                sp.ReadTimeout = -1;

                sp.NewLine = "\r" + "\n";
                sp.RtsEnable = true;

                OpenPort(portName);

                // Bytes left in the buffer from before the open are dropped, so the first line
                // parsed is one that arrived after the open.
                if (sp.IsOpen) sp.DiscardInBuffer();

                timerStatus = false;

                // The timer is created stopped (due time -1). Only received data starts it.
                timerDataReceivedButtom = new System.Threading.Timer(new TimerCallback(timeKeepDataReceivedStateButtom), null, -1, -1);

                return IsOpen;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 指定データ送信
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool Write(string s)
        {
            try
            {
                if (tty != null) return WriteTty(Encoding.Default.GetBytes(s));
                if (!sp.IsOpen) return false;

                sp.Write(s);
            }
            catch
            {
                return false;
            }
            return true;

		}

        /// <summary>
        /// 指定データ送信
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Write(byte[] data)
        {
            try
            {
                if (tty != null) return WriteTty(data);
                if (!sp.IsOpen) return false;

                sp.Write(data, 0, data.Length);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 切断
        /// </summary>
        public void Close()
        {
            CloseTty();
            if (sp.IsOpen)
            {
                // This flag makes handlers that are running or about to start stop early. The loop
                // below then waits for any running handler to finish before the port is closed.
                timerStatus = true;

                //受信処理の終了待ち
                while (timerProgress)
                {
                    // DoEvents keeps the UI message loop running while the receive thread
                    // finishes. This only has an effect when Close is called from the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                }

                sp.Close();

                timerStatus = false;
            }
        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        public void Dispose()
        {
            if (sp != null)
            {
                // Close runs before Dispose, so the wait for an active handler still applies.
                // Setting sp to null lets a later Open create a new port.
                Close();
                sp.Dispose();
                sp = null;
            }
        }

        /// <summary>
        /// 受信データ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Each arrival pushes the one-shot silence timer back by the full interval. If no data
            // arrives for that long, the status turns offline.
            timerDataReceivedButtom.Change(DataReceivedIntervalTime, -1);

            //クローズ中の場合は戻る
            if (timerStatus) return;

            //受信中の場合は戻る
            if (timerProgress) return;

            timerProgress = true;

            try
            {
                // Once the carried-over text passes 4096 characters it is dropped before new data
                // is appended, so a stream that never sends a line ending cannot grow the buffer
                // without limit.
                if (_dataline.Length > Max_Read)
                {
                    _dataline = new StringBuilder();
                }

                _dataline.Append(ReadExisting());

                string o = _dataline.ToString();

                string[] tst = o.Split('\n');
                int count = tst.Length;

                //受信用バッファ初期化
                _dataline = new StringBuilder();

                //最後の行が途中の場合は次回へ持ち越す
                if (!o.EndsWith("\r\n"))
                {
                    _dataline.Append(tst[count - 1]);
                    count--;
                }

                for (int i = 0; i < count; i++)
                {
                    if (timerStatus) break;

                    // Lines still carry their trailing CR because the split is on LF only. Empty
                    // pieces, such as the one after a final LF, are skipped. Each line is checked as a
                    // sentence and also goes to the mark listener, which takes the mark lines.
                    if (tst[i] != "")
                    {
                        ExData(tst[i]);
                        if (MarkData != null)
                            MarkData(tst[i]);
                    }
                }

                // The leftover partial line is scanned for blocks that start with byte 0x01 and
                // end with 0x04. The block bytes between these markers go to the listener without
                // either marker.
                byte[] c = Encoding.Default.GetBytes(_dataline.ToString());

                List<byte> sendbyte = null;
                bool inBlock = false;

                for (int j = 0; j < c.Length; j++)
                {
                    // The end marker is checked before the inBlock test, so 0x04 itself is never
                    // added. The start marker is checked after it, so 0x01 is never added either.
                    if (c[j] == 0x04)
                    {
                        if (sendbyte != null && MarkData != null)
                        {
                            MarkData(Encoding.Default.GetString(sendbyte.ToArray()));

                            // After a block is delivered the carry-over buffer keeps only the data
                            // after the end marker, so the same block is not sent again on the next call.
                            _dataline = new StringBuilder(Encoding.Default.GetString(c, j + 1, c.Length - j - 1));
                        }

                        inBlock = false;
                    }

                    if (inBlock)
                        sendbyte.Add(c[j]);

                    if (c[j] == 0x01)
                    {
                        sendbyte = new List<byte>();
                        inBlock = true;
                    }
                }
            }
            catch
            {
                // timerProgress is also cleared after the catch. Either way, a failed parse cannot
                // leave Close waiting forever.
                timerProgress = false;
            }

            //受信終了
            timerProgress = false;
        }

        /// <summary>
        /// データ受信監視タイマー
        /// </summary>
        /// <param name="stateInfo"></param>
        void timeKeepDataReceivedStateButtom(object stateInfo)
        {
            if (currentDataState != DataReceivedStatus.OffLine)
            {
                //オフラインに移行
                currentDataState = DataReceivedStatus.OffLine;

                if (StatusChanged != null)
                {
                    StatusChanged(currentDataState);
                }
            }
        }

        /// <summary>
        /// 行分割送信
        /// </summary>
        /// <param name="e"></param>
        void ExData(string e)
        {
            //受信したデータの開始文字の位置
            int val = e.IndexOf('$');

            // '$' takes priority. '!' is used only when no '$' is in the text.
            if (val == -1)
                val = e.IndexOf('!');

            //受信データがない場合
            if (val == -1) return;

            string s = (string)e.Substring(val);

            //コマンドの終了文字位置
            val = s.IndexOf('*');

            //コマンド終了文字が見つからない場合
            if (val == -1) return;

            //SUM部がない場合
            if ((val + 2) >= s.Length) return;

            // The checksum covers everything between the start character and '*', with neither
            // included. For "$AB*03", 'A' (0x41) XOR 'B' (0x42) is 0x03.
            byte BCC = StringToAscii((string)s.Substring(1, val - 1));

            //計算したSUMと終了文字以降の２文字を比較する
            if (BCC.ToString("X2") == s.Substring(val + 1, 2))
            {
                // StatusChanged fires only when the state actually changes. The data events fire
                // for every sentence.
                if (currentDataState != DataReceivedStatus.OnLine)
                {
                    currentDataState = DataReceivedStatus.OnLine;

                    if (StatusChanged != null)
                        StatusChanged(currentDataState);
                }

                if (SerialExDataReceived != null)
                    SerialExDataReceived(s);
            }
            else
            {
                if (currentDataState != DataReceivedStatus.Error)
                {
                    currentDataState = DataReceivedStatus.Error;

                    if (StatusChanged != null)
                        StatusChanged(currentDataState);
                }

                if (ErrorDataReceived != null)
                    ErrorDataReceived(s);
            }
        }

        /// <summary>
        /// チェックサム
        /// </summary>
        byte StringToAscii(string e)
        {
            byte b = 0;
            //値を取り出す
            for (int i = 0; i < e.Length; i++)
            {
                b = (byte)(b ^ (byte)e[i]);
            }

            return b;
        }
    }
}
