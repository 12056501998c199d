/*
 * Describes a survey line as a list of base points plus a set of line segments, and lets the user
 * drag either the whole line or a single base point with the mouse. It reads and writes a binary
 * file holding many such lines. The static writer puts down a header and then asks each line for
 * its own record. The static reader checks the header, reads each record's type name and module
 * name, creates an instance of that type from a library in the startup folder, and lets that
 * instance read the rest of the record. Subclasses add their own parameter block, hit test,
 * editing form and recompute step, and they must read their parameters in the same order they
 * write them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using static HCollector.DataSturct.HiMaxSys;
using System.Reflection;
using Collector;
using System.Text;
using SurveyLib;
using DXFReader;
using System.Runtime.CompilerServices;

namespace SurveyLib
{
    /// <summary>
    /// Base for every kind of survey line. The `locker` object guards the segment list. The
    /// base-point list has no lock. `args` holds the press state that the mouse handlers share
    /// between calls.
    /// </summary>
    public abstract class BaseLine : MouseOperationH , IReaderWriter
    {
        public string lineName;
        int lineColor;
        float lineWidth;
        List< PointXY> basePoint;

        public int lineType;
        public int lineNum;
        public CoordinateLayer coordLayer;
        /// <summary>
        /// Shared by all instances. `FromFileStream` overwrites it with the version byte of the
        /// file being read, and `ReadCommPara` checks it to decide whether width and color are
        /// present.
        /// </summary>
        protected static byte version = 5;

       
        List<Line> lines;
        protected EditArgs args;
        object locker;

        public bool IsOnScreen = false;//该测线是否在屏幕可见范围中


        bool showLineNum = false;

        public bool Selected = false;//是否被选中

        public abstract void ReCompute();

        public abstract byte[] ParameterToStream();

        public abstract bool IsSelected(Point pos, CoordinateLayer cord);

        public abstract Form CreateLineForm();

        /// <summary>
        /// 测线的宽度
        /// </summary>
        public float LineWidth
        {
            
            get { return lineWidth; }
            // The field is set first and then the virtual hook runs, so an override sees the new
            // value in both places.
            set 
            {
                lineWidth = value;

                this.UpdateLineWidth(lineWidth);
            }
        }

        /// <summary>
        /// 测线的颜色
        /// </summary>
        public int LineColor
        {
            get { return lineColor; }
            // The field is set first and then `UpdateColor` runs, which lets a subclass react to
            // the change. This also happens while a file is loading.
            set 
            {
                lineColor = value;

                UpdateColor(lineColor);
            }
        }
        /// <summary>
        /// 是否显示测线号码
        /// </summary>
        public bool ShowLineNum
        {
            get 
            {
                return showLineNum;
            }
            set 
            {
                showLineNum = value;
            }
        }
        #region 测线成员操作
        /// <summary>
        /// 添加一条测线段
        /// </summary>
        public void AddLine(Line line)
        {
           
            // `addNum` becomes the segment's position at the time it is added. Adding three
            // segments to an empty line gives them 0, 1 and 2. After `ClearLines` the numbering
            // starts again at 0.
            lock (locker)
            {
                // Any `addNum` already on the segment is overwritten, including one just read from
                // a file. `CatchLine` looks segments up by this number.
                line.addNum = lines.Count;

                line.Container = this;

                lines.Add(line);
            }
        }

        /// <summary>
        /// 清空所有的测线数据
        /// </summary>
        public void ClearLines()
        {
            lock (locker)
            {
                lines.Clear();
            }
        }

        public void AddLines(Line[] line)
        {
            // `AddLine` takes the same lock again. C# `lock` is re-entrant on one thread, so the
            // nested lock does not block. The whole array is added as one step that other locked
            // callers can't interleave with.
            lock (locker)
            {
                foreach (Line l in line)
                    AddLine(l);
            }
        }

        public Line this[int Index]
        {
            get 
            {
                // An index outside `0..LineCount-1` returns null rather than throwing.
                if (Index >= 0 && Index < lines.Count)
                    return lines[Index];
                else
                    return null;
            }
           
        }

        public int LineCount
        {
            get 
            {
                return lines.Count;
            }
        }

        /// <summary>
        /// 获取该测线的所有line
        /// </summary>
        public Line[] Lines
        {
            get 
            {
                // Returns a copy taken without the lock, so later adds don't change an array
                // already handed out.
                return lines.ToArray();
            }
        }

        #endregion

        #region 基线操作

        /// <summary>
        /// 添加基线
        /// </summary>
        public void AddBasePoint(PointXY point)
        {
            basePoint.Add(point);
        }

        /// <summary>
        /// 清空基线
        /// </summary>
        public void BasePointClear()
        {
             basePoint.Clear();
        }
        /// <summary>
        /// 返回测线号码
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return lineName;
        }


        /// <summary>
        /// 添加基线
        /// </summary>
        public void AddBasePoints(PointXY[] point)
        {
            // Replaces the current base points instead of appending to them.
            if (basePoint.Count > 0)
                BasePointClear();

            basePoint.AddRange(point);
        }


        /// <summary>
        /// 基线点坐标
        /// </summary>
        public PointXY[] BaseLines
        {
            get
            {
                if (basePoint.Count > 0)
                {
                    return basePoint.ToArray();
                }
                // An empty line returns an empty array, never null, so callers can loop over it
                // directly.
                return new PointXY[0];
            }
        }

        public void SetIndexCoord(int i, PointXY pt)
        {
            // An index at or beyond the count is ignored without any error.
            if (i < basePoint.Count)
            {
                if (basePoint.Count > 0)
                {
                    basePoint[i] = pt;
                }
            }
        }
        #endregion



        public virtual void UpdateColor(int color)
        {
            lineColor = color;
        }
        public virtual void UpdateLineWidth(float width)
        {
            lineWidth = width;
        }

        #region 基础操作

        /// <summary>
        /// 为满足处理需求 这样扩展成两端出现很余量
        /// </summary>
        public void ExtendLineByRate(double leftRate, double rightRate)
        {
           // The line is converted from BL to plane XY, measured there, and then converted back.
           // The distance and mileage arithmetic below works in plane units, not in degrees.
           PointXY[] pt = CoordOperation.BLtoXY(BaseLines);

           int index = 0;

           double dis = CoordOperation.ComulateMileage(pt);

           // The mileage range passed runs from `-dis*leftRate` to `dis*(1+rightRate)`. For
           // example, with a line length of 1000 and rates of 0.1 and 0.2, the range is -100 to
           // 1200.
           CoordOperation.ComputeNewCoord(-dis * leftRate, dis*(1 + rightRate), ref pt, ref index);

           // The result replaces all the base points. `AddBasePoints` would also clear them, so
           // this explicit clear is only a repeat of that step.
           BasePointClear();
           AddBasePoints(CoordOperation.XYtoBL(pt));
        }
        /// <summary>
        /// 延长一定的距离 只是为了后期处理方便
        /// </summary>
        /// <param name="leftLen">左侧延长的距离</param>
        /// <param name="rightLen">右侧延长的距离</param>
        public void ExtendLineByLength(double leftLen,double rightLen)
        {
            PointXY[] pt = CoordOperation.BLtoXY(BaseLines);

            int index = 0;

            double dis = CoordOperation.ComulateMileage(pt);

            // With a line length of 1000, a left value of 50 and a right value of 30, the range
            // passed is -50 to 1030.
            CoordOperation.ComputeNewCoord(-leftLen, rightLen+dis, ref pt, ref index);

            BasePointClear();
            AddBasePoints(CoordOperation.XYtoBL(pt));
        }



        #endregion

        /// <summary>
        /// 当左键按下操作下的响应事件
        /// </summary>
        /// <param name="pos">对应屏幕中的坐标</param>
        public virtual bool MouseDownS(Point pos)
        {
            // A hit on the line body starts a whole-line drag. The press coordinate is stored so
            // `MouseMoveS` can compute the offset. This hit alone still ends with a false return.
            if (IsSelected(pos, coordLayer))
            {
                args.PressType = PressingType.lineObject;
                args.IsPressing = true;

                if (coordLayer != null)
                {
                    args.PrePressCoord = coordLayer.ScreenToCoord(pos);
                }
            }

            for (int index = 0; index < BaseLines.Length; index++)
            {
                // Each base point has a 10×10 pixel handle centred on its screen position, which
                // means ±5 pixels. The first handle that contains the cursor wins. It overrides a
                // body hit, so dragging one point takes priority over moving the whole line.
                Point ptbuff = coordLayer.CoordToScreen(BaseLines[index]);

                if (new Rectangle(ptbuff.X-5,ptbuff.Y-5,10,10).Contains(pos))
                {
                    args.IsPressing = true;

                    args.PressType = PressingType.baseLineCoord;

                    args.index = index;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 当左键按下状态下鼠标移动的响应事件
        /// </summary>
        /// <param name="pos">对应的地理坐标</param>
        /// <returns></returns>
        public virtual bool MouseMoveS(PointXY pos)
        {
            if (args.IsPressing)
            {

                // Dragging a handle moves just that base point to the cursor's geographic
                // position.
                if (args.PressType == PressingType.baseLineCoord)
                {
                    SetIndexCoord(args.index, pos);
                    return true;
                }


                if (args.PressType == PressingType.lineObject)
                {

                    // The points are moved in a copy taken from `BaseLines`, and the copy is then
                    // written back through `AddBasePoints`.
                    PointXY[] pt = BaseLines;

                    // The offset is measured from the previous move, not from the first press. If
                    // the last position was (100, 200) and the cursor is now at (103, 198), every
                    // point shifts by +3 north and -2 east.
                    double dNorth = pos.dNorth - args.PrePressCoord.dNorth;

                    double dEast = pos.dEast - args.PrePressCoord.dEast;


                    for (int i = 0; i < pt.Length; i++)
                    {
                        pt[i].dNorth += dNorth;
                        pt[i].dEast += dEast;
                    }

                    // Storing the current position makes the next move add only the new increment,
                    // so the offsets do not add up twice.
                    args.PrePressCoord = pos;

                    AddBasePoints(pt);
                    return true;
                }
              
                
                // Any other press type still counts as handled while the button is down.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 当左键弹起操作下的响应事件
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public virtual bool MouseUpS(PointXY pos)
        {
            if (args.IsPressing)
            {
                args.IsPressing = false;
            }
            // Always reports the event as handled, whether or not a drag was in progress.
            return true;
        }


       

        /// <summary>
        /// 导线文件保存
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="bBL">是否是BL坐标</param>
        public static byte[] ToFileStream(BaseLine[] lines, bool bBL)
        {
            // Header layout: one byte 'P' for BL coordinates or 'S' for plane coordinates, one
            // version byte, eight reserved zero bytes, and an int32 line count. That makes 14
            // bytes before the first line record.
            List<byte> data = new List<byte>();

            if (bBL)
                data.Add((byte)'P');
            else
                data.Add((byte)'S');

            // The version is always written as 5. This matches the value `ReadCommPara` needs to
            // read width and color.
            data.Add(5);//存入版本

            //预留8个字节
            data.AddRange(new byte[8]);

            data.AddRange(BitConverter.GetBytes(lines.Length));

            //依次存储每条测线
            for (int i = 0; i < lines.Length; i++)
            {
               byte [] line  = lines[i].ToFileStream(bBL);
               data.AddRange(line);
            }

            return data.ToArray();
        }

        public static byte[] ToFileStream(BaseLine[] lines)
        {
            return ToFileStream(lines, true);
        }

        /// <summary>
        /// 从文件加载测线信息
        /// </summary>
        /// <param name="filePath">导线文件路径</param>
        public static BaseLine[] FromFile(string filePath)
        {
            return FromFile(filePath, true);
        }

        /// <summary>
        /// 从文件加载测线信息
        /// </summary>
        /// <param name="filePath">导线文件路径</param>
        public static BaseLine[] FromFile(string filePath,bool bBL)
        {
            // Any failure returns null, whether the file is missing, the header doesn't match or a
            // record is bad, so callers can't tell these cases apart.
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    return FromFileStream(fs, bBL);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 从文件中读取线的信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BaseLine[] FromFileStream(Stream data)
        {
            return FromFileStream(data, true);
        }

        public static BaseLine[] FromFileStream(Stream stream, bool bBL)
        {

            BaseLine baseLine = null;

            List<BaseLine> baseLines = new List<BaseLine>();
            // Disposing a `BinaryReader` made this way also closes the stream passed in, so the
            // caller can't use it afterwards.
            using (BinaryReader br = new BinaryReader(stream))
            {


                // An empty stream returns null.
                if (br.PeekChar() == -1)
                    return null;

                char ch =  br.ReadChar();
                
                // The coordinate flag must match the tag: 'P' when `bBL` is true and 'S' when it
                // is false. Otherwise null is returned before the version is read.
                if (bBL && ch == 'P')
                {
                  version = br.ReadByte();
                }
                else if (!bBL && ch == 'S')
                {
                   version = br.ReadByte();
                }
                else
                    return null;

                br.ReadBytes(8);

                int lenth = 0;

                lenth  = br.ReadInt32();

               

                for (int j = 0; j < lenth; j++)
                {
                    // Each record starts with two length-prefixed UTF-16 strings, in the order
                    // `ToFileStream` writes them: the full type name first, then the module name.
                    int len = br.ReadInt32();

                    string name = Encoding.Unicode.GetString(br.ReadBytes(len));

                    len = br.ReadInt32();

                    string libName = Encoding.Unicode.GetString(br.ReadBytes(len));

                    // The arguments are passed as (module, type), the reverse of the order they
                    // were read.
                    baseLine = CreateBaseline(libName, name);
                    baseLine.FromFileStream(br, bBL);

                    baseLines.Add(baseLine);
                }
            }

            // A file that declares zero lines returns null instead of an empty array.
            if (baseLines.Count == 0)
                return null;

            return baseLines.ToArray();
        }

   

      

        /// <summary>
        /// 转化为文件流数据
        /// 返值首先记录数据的长度 及数据
        /// </summary>
        /// <returns></returns>
        public byte[] ToFileStream(bool bBL)
        {
            List<byte> data = new List<byte>();

           // UTF-16 uses two bytes per character. The default name "测线" therefore takes a 4-byte
           // length prefix and 4 bytes of text.
           byte[] name=  Encoding.Unicode.GetBytes(this.GetType().ToString());
            data.AddRange(BitConverter.GetBytes(name.Length));
            data.AddRange(name);

            byte[] assembly = Encoding.Unicode.GetBytes(Assembly.GetAssembly(this.GetType()).ManifestModule.Name);
            data.AddRange(BitConverter.GetBytes(assembly.Length));
            data.AddRange(assembly);

            byte[] lineNameData = Encoding.Unicode.GetBytes(lineName);
            data.AddRange(BitConverter.GetBytes(lineNameData.Length));
            data.AddRange(lineNameData);
            // After the name come the int32 type, the float width, the int32 color, the subclass's
            // parameter bytes and then the segment data. `FromFileStream` and `ReadCommPara` read
            // them back in this same order.
            data.AddRange(BitConverter.GetBytes(lineType));
            data.AddRange(BitConverter.GetBytes(this.LineWidth));
            data.AddRange(BitConverter.GetBytes(this.LineColor));//颜色数据
            data.AddRange(this.ParameterToStream());
            data.AddRange(this.LinesDataToStream(bBL));
           

            return data.ToArray();
        }


     

        /// <summary>
        /// 从文件中读取线的信息
        /// </summary>
        /// <param name="br"></param>
        /// <param name="bBL">是否是BL坐标</param>
        public void FromFileStream(BinaryReader br, bool bBL)
        {
         
            // Any error in this record is turned into one general exception, so the caller of the
            // static reader only sees a failure.
            try
            {
                int length = br.ReadInt32();

                byte[] dataBuff = br.ReadBytes(length);


                lineName = Encoding.Unicode.GetString(dataBuff);

                lineType = br.ReadInt32();

                ReadCommPara(br);

                ReadParameter(br);

                ReadLinesData(br, bBL);
            }
            catch
            {
                throw new Exception("读取测线数据有误!");

            }
           
        }

        protected virtual void ReadCommPara(BinaryReader br)
        {
            // Width and color are read only when the version is 5. For any other version these 8
            // bytes are left unread, and the following fields start 8 bytes earlier.
            if (version == 5)
            {
                ReadCommPara1(br);
            }
        }

        
        void ReadCommPara1(BinaryReader br)
        {
            // Using the properties instead of the fields means the `UpdateLineWidth` and
            // `UpdateColor` hooks fire during load.
            LineWidth = br.ReadSingle();

            LineColor = br.ReadInt32();
        }


        protected abstract void ReadParameter(BinaryReader br);

        /// <summary>
        /// Layout: int32 `lineNum`, int32 base-point count, then each base point as two doubles
        /// (north, then east), then the segment count and the segments.
        /// </summary>
        protected virtual void ReadLinesData(BinaryReader br, bool bBL)
        {
            // If reading fails partway, the rest of this block is skipped without an error, and
            // the points and segments already added stay in place.
            try
            {

                lineNum = br.ReadInt32();

                int tempNum = br.ReadInt32();

                double tempNth;
                double tempEst;
                for (int i = 0; i < tempNum; i++)
                {
                    tempNth = br.ReadDouble();
                    tempEst = br.ReadDouble();

                    // Base points are read as stored. Unlike segment points, they are not
                    // converted when `bBL` is false.
                    AddBasePoint(new PointXY(tempNth, tempEst));
                }

                int ntotal = br.ReadInt32();

                for (int i = 0; i < ntotal; i++)
                {
                    Line line = new Line();

                    line.lineType = (LineType)br.ReadInt32();

                    line.totalNum = br.ReadInt64();

                    line.addNum = br.ReadInt64();

                    line.LineNumber = br.ReadInt64();

                    // One segment takes 4+8+8+8+4 header bytes plus 16 bytes per point. A segment
                    // with 3 points therefore takes 80 bytes.
                    int num = br.ReadInt32();

                    double dnorth, dEast;

                    for (int j = 0; j < num; j++)
                    {
                        PointXY pt = new PointXY();

                        // In a plane-coordinate file the points are stored as xy. They are
                        // converted back to BL here, so in memory they are always held as BL.
                        if (!bBL)
                        {
                            dnorth = br.ReadDouble();
                            dEast = br.ReadDouble();

                            CurrentCoord.xytoBL(dnorth, dEast, ref pt.dNorth, ref pt.dEast);
                        }
                        else
                        {
                            pt.dNorth = br.ReadDouble();
                            pt.dEast = br.ReadDouble();
                        }

                        line.Add(pt);

                    }

                    // `AddLine` replaces the `addNum` just read with the segment's position in the
                    // list.
                    AddLine(line);

                }

            }
            catch
            {
            }
        }

        public virtual byte[] LinesDataToStream(bool bBL)
        {
            List<byte> data = new List<byte>();

            // Must mirror `ReadLinesData` field by field. A change here needs a matching change
            // there, and a version check if older files must still load.
            data.AddRange(BitConverter.GetBytes(lineNum));

            #region 基线序列化
            data.AddRange(BitConverter.GetBytes(BaseLines.Length));

            // Base points are written in their raw in-memory form, whichever coordinate mode is
            // chosen.
            foreach (PointXY item in basePoint)
            {
                data.AddRange(BitConverter.GetBytes(item.dNorth));
                data.AddRange(BitConverter.GetBytes(item.dEast));
            }
            #endregion

            data.AddRange(BitConverter.GetBytes(LineCount));


            double temp;
            double temp1;
            Line[] allLines = Lines;
            for (int j = 0; j < allLines.Length; ++j)
            {
                Line lindx = allLines[j];
                data.AddRange(BitConverter.GetBytes((int)lindx.lineType));

                data.AddRange(BitConverter.GetBytes(lindx.totalNum));

                data.AddRange(BitConverter.GetBytes(lindx.addNum));

                data.AddRange(BitConverter.GetBytes(lindx.LineNumber));
                data.AddRange(BitConverter.GetBytes(lindx.LinePoints.Length));


                #region 序列化
                        for (int i = 0; i < lindx.Count; i++)
                        {
                            // For a plane-coordinate file each BL point is converted to xy before
                            // writing. `ReadLinesData` reverses this step.
                            if (!bBL)
                            {
                                temp = 0.0; temp1 = 0.0;
                                CurrentCoord.BLtoxy(lindx[i].dNorth, lindx[i].dEast, ref temp, ref temp1);
                            }
                            else
                            {
                                temp = lindx[i].dNorth;
                                temp1 = lindx[i].dEast;
                            }

                            data.AddRange(BitConverter.GetBytes(temp));//第i个的坐标点X的值
                            data.AddRange(BitConverter.GetBytes(temp1));//第i个的坐标点Y的值
                        }
                        #endregion
                    }

            return data.ToArray();


        }

        public virtual Line SelectLineFromPoint(Point pos)
        {
            if (coordLayer == null)
                return null;

            // A segment counts as hit when its screen polyline crosses a 10×10 pixel box centred
            // on the cursor. The first such segment in list order is returned.
            Rectangle rect = new Rectangle(pos.X-5,pos.Y-5,10,10);
            Line[] allLines;
            // The list is copied under the lock, so the slow screen projection below runs without
            // holding it.
            lock (locker)
            {
                allLines = lines.ToArray();
            }
            foreach (Line item in allLines)
            {
                Point[] pe = new Point[item.Count];

                for (int i = 0; i < item.Count; i++)
                {
                    pe[i] = coordLayer.CoordToScreen(item[i]);
                }

                if (AreaClip.ClipPolyline(pe, rect).Length == 0)
                    continue;
                return item;
            }
            return null;
        }

        public static BaseLine CreateBaseline(string libPath,string name)
        {
          // The separator is added so the prefix check below can't accept a sibling folder whose
          // name merely begins with the startup folder's name.
          string baseDir = Path.GetFullPath(Application.StartupPath);
          if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
              baseDir += Path.DirectorySeparatorChar;

          string fullPath = Path.GetFullPath(Application.StartupPath + @"\" + libPath);
          // Throws if the library path, once resolved, lies outside the startup folder.
          if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
              throw new ArgumentException("测线类型库路径无效!", "libPath");

          Assembly assembly = Assembly.LoadFile(fullPath);

          Type type = assembly.GetType(name);
          // A type name that doesn't exist in the loaded assembly returns null rather than
          // throwing.
          if (type == null)
              return null;

          // Only concrete subclasses of `BaseLine` are accepted. Any other type throws before an
          // instance is created.
          if (!typeof(BaseLine).IsAssignableFrom(type) || type.IsAbstract)
              throw new InvalidCastException("测线类型无效!");

          return (BaseLine)assembly.CreateInstance(name);
        }

        #region 测线绘制相关
        public bool DrawBaseLine(IntPtr hdc,CoordinateLayer coord)
        {
            // Nothing is drawn without a renderer. The three calls run in order: base line first,
            // then the segments with the current width and color, then the editing handles.
            if (UserRender != null)
            {
                // The flag is reset before every draw, and nothing here sets it back to true.
                IsOnScreen = false;

                UserRender.DrawBaseLine(hdc, coord);

                UserRender.DrawLineObject(hdc, coord, (int)LineWidth, LineColor);

                UserRender.DrawOperationCoord(hdc, coord);
            }

            // Returns true in every case, even when nothing was drawn.
            return true;
        }

        protected LineRender render;

        public virtual LineRender UserRender
        {
            get 
            {
                return render;
            }
            set 
            {
                render = value;
            }
        }

        #endregion

        /// <summary>
        /// 根据addnumber号来获取指定的line信息
        /// </summary>
        /// <param name="addNumber"></param>
        /// <returns></returns>
        public virtual Line CatchLine(long addNumber)
        {
            Line[] allLines = Lines;
            for (int i = 0; i < allLines.Length; i++)
            {
                Line line = allLines[i];

                // Matches the number given by `AddLine`, which is each segment's position at the
                // time it was added.
                if (addNumber == line.addNum)
                    return line;
            }

            return null;
        }

        /// <summary>Where a line type sets up its own editing by mouse; the common line has none.</summary>
        protected virtual void SetMouseMode()
        {
        }

        protected BaseLine()
        {
            lineName = "测线";
         
            basePoint = new List<PointXY>();
            locker = new object();

            lines = new List<Line>();


            lineWidth = 1;


            args = new EditArgs();
            // A virtual call from the base constructor runs a subclass override before that
            // subclass's own constructor body. An override must therefore not depend on fields
            // that the subclass constructor sets.
            SetMouseMode();
        }
    }
}
