/*
 * Places survey points along a survey line given by start and end coordinates, converts them to
 * pixel positions in a plot, selects points by rectangle, and redraws a selection enlarged onto a
 * bitmap. Callers set the endpoints, Region and OriSurveyData, then call SetMaxMinDepth, then
 * GetSurveyLineData. GetSurveyLineData builds the mileage and pixel list that every GetSelectData
 * overload and DrawSurveyLine read. The scale factors and depth extremes are shared state set in
 * those first steps and reused later, so changing Region or the data means repeating the sequence.
 * Each GetSelectData call replaces _SelectData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using SCollector;
using TempPointData = SCollector.FunctionClass.TempPointData;
namespace DataCorrect.DelayCorrect
{
    public class Functions
    {

        /// <summary>
        /// 测线起点纬度
        /// </summary>
        public double StartNorth = 0;

        /// <summary>
        /// 测线起点经度
        /// </summary>
        public double StartEast = 0;

        /// <summary>
        /// 测线终点纬度
        /// </summary>
        public double EndNorth = 0;

        /// <summary>
        /// 测线终点经度
        /// </summary>
        public double EndEast = 0;

        /// <summary>
        /// 待修正调查线距离
        /// </summary>
        private double _SurveyLineMileage = 0;

        /// <summary>
        /// 起点与选取数据得出的终点所组成线的角度
        /// </summary>
        private double _SurveyAngle = 0;

        /// <summary>
        /// X方向绘图比例
        /// </summary>
        private double _xDpi = 0;

        /// <summary>
        /// Y方向绘图比例
        /// </summary>
        private double _yDpi = 0;

        /// <summary>
        /// 最大深度
        /// </summary>
        private double _MaxHighCorrect = 0;

        /// <summary>
        /// 最小深度
        /// </summary>
        private double _MinHighCorrect = 0;

        /// <summary>
        /// 绘图边距
        /// </summary>
        private int _Height = 0;

        /// <summary>
        /// 时刻延迟
        /// </summary>
        private double _TimeDelay = 0;
        public double TimeDelay
        {
            get { return _TimeDelay; }
            set { _TimeDelay = value; }
        }

        /// <summary>
        /// 矩形框在PictureBox中的位置
        /// </summary>
        private Rectangle _Region;
        /// <summary>
        /// Write-only, and read by GetSurveyLineData, so it must be set before that call for the
        /// pixel scales to match the plot.
        /// </summary>
        public Rectangle Region
        {

            set { _Region = value; }
        }


        private List<DelayDataStruct> _SurveyLineData;
        /// <summary>
        /// The getter copies the list into a new array on each call, and throws
        /// NullReferenceException if no list has been built or assigned yet.
        /// </summary>
        public DelayDataStruct[] SurveyLineData
        {
            get { return _SurveyLineData.ToArray(); }
            // The setter copies the elements into a new list, so later changes to the caller's
            // array do not reach this list.
            set { _SurveyLineData = new List<DelayDataStruct>(value); }
        }

        private TempPointData[] _OriSurveyData;
        public TempPointData[] OriSurveyData 
        {
            get { return _OriSurveyData; }
            set { _OriSurveyData = value; }
        }

        private List<DelayDataStruct> _SelectData;
        public DelayDataStruct[] SelectData
        {
            get { return _SelectData.ToArray(); }
            set { _SelectData = new List<DelayDataStruct>(value); }
        }

        /// <summary>
        /// 从HighCorrect中获取最大值和最小值
        /// </summary>
        public bool SetMaxMinDepth()
        {
            // Returns false on null or empty input and keeps the previous extremes.
            if (_OriSurveyData == null || _OriSurveyData.Length == 0)
                return false;
            // Both extremes start at the first element, so a single point gives max equal to min.
            _MaxHighCorrect = _OriSurveyData[0].HighCorrect;
            _MinHighCorrect = _OriSurveyData[0].HighCorrect;
            for (int i = 1; i < _OriSurveyData.Length; i++)
            {
                if (_OriSurveyData[i].HighCorrect > _MaxHighCorrect)
                    _MaxHighCorrect = _OriSurveyData[i].HighCorrect;
                if (_OriSurveyData[i].HighCorrect < _MinHighCorrect)
                    _MinHighCorrect = _OriSurveyData[i].HighCorrect;
            }
            return true;
        }

        /// <summary>
        /// 根据测线起点和终点计算各点的里程及在绘图区域中的像素位置,存于_SurveyLineData
        /// </summary>
        /// <returns></returns>
        public bool GetSurveyLineData()
        {
            
                // Fails without touching _SurveyLineData when there is no source data.
                if (_OriSurveyData == null || _OriSurveyData.Length == 0)
                    return false;
            try
            {
                // The list is rebuilt before the loop, so if an exception occurs it stays partly
                // filled.
                _SurveyLineData = new List<DelayDataStruct>();
                // Straight-line length of the survey line in coordinate units, for example start
                // (0,0) and end (60,80) give 100.
                _SurveyLineMileage = Math.Sqrt((StartNorth - EndNorth) * (StartNorth - EndNorth) + (StartEast - EndEast) * (StartEast - EndEast));
                // Direction of the line in radians, measured from the east axis toward north, in
                // the range -π to π.
                _SurveyAngle = Math.Atan2(EndNorth - StartNorth, EndEast - StartEast);
                // Pixels per mileage unit inside the margins: Region width 520, margin 10 and
                // length 100 give 500/100 = 5.
                _xDpi = Convert.ToDouble(_Region.Width - 2 * _Height) / _SurveyLineMileage;
                // Pixels per depth unit across the full depth range, which depends on
                // SetMaxMinDepth having run first.
                _yDpi = Convert.ToDouble(_Region.Height - 2 * _Height) / (_MaxHighCorrect - _MinHighCorrect);

                    DelayDataStruct temp = new DelayDataStruct();
                
                foreach (TempPointData Ori in _OriSurveyData)
                {
                    temp = new DelayDataStruct();
                    //临时点坐标
                    double Tsub = Math.Sqrt((Ori.OrgData.SampleNorth - StartNorth) * (Ori.OrgData.SampleNorth - StartNorth) + (Ori.OrgData.SampleEast - StartEast) * (Ori.OrgData.SampleEast - StartEast));
                    // Direction from the line start to this point, on the same angle basis as
                    // _SurveyAngle.
                    double Hsub = Math.Atan2(Ori.OrgData.SampleNorth - StartNorth, Ori.OrgData.SampleEast - StartEast);
                    //比较角度是否相差太大,相差太大则位于起点反方向
                    double angleSub = Math.Abs(_SurveyAngle - Hsub);
                    // Folds the difference into 0..π, so angles of 170° and -170° differ by 20°,
                    // not 340°.
                    if (angleSub > Math.PI)
                        angleSub = 2 * Math.PI - angleSub;
                    // A point 90° or more off the line direction lies behind the start and gets
                    // negative mileage. Mileage is the distance from the start, not a projection
                    // onto the line.
                    if (angleSub >= Math.PI / 2)
                        Tsub *= -1;

                    temp.Time = Ori.OrgData.Time;
                    temp.North = Ori.OrgData.SampleNorth;
                    temp.East = Ori.OrgData.SampleEast;
                    temp.Depth = Ori.HighCorrect;
                    temp.Mileage = Tsub;
                    //获取x,y坐标在picturebox上的值
                    temp.Pixel.X = (int)(temp.Mileage * _xDpi);
                    // Depth is offset by _MinHighCorrect, as DrawSurveyLine does, so Y here
                    // matches the drawn Y.
                    temp.Pixel.Y = (int)((temp.Depth - _MinHighCorrect) * _yDpi) + _Height;
                    _SurveyLineData.Add(temp);
                }
                return true;
            }
            catch
            {
                // Any exception during the pass is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// 计算矩形框点中数据所在的位置
        /// </summary>
        /// <returns></returns>
        public bool GetSelectData(Rectangle selectRectangle)
        {
            // Requires GetSurveyLineData or the SurveyLineData setter to have run.
            if (_SurveyLineData == null)
                return false;

            _SelectData = new List<DelayDataStruct>(); 
            DelayDataStruct[] surveytemp = _SurveyLineData.ToArray();
            // Keeps points whose stored pixel position lies inside the rectangle, using
            // Rectangle.Contains, which includes the left and top edges and excludes the right and
            // bottom edges.
            for (int j = 0; j < surveytemp.Length; j++)
            {
                //根据框选的图像中的点，找出对应实际数据中的点

                if (selectRectangle.Contains(surveytemp[j].Pixel))
                    _SelectData.Add(surveytemp[j]);
            }
            return true;
        }

        /// <summary>
        /// 检索_SurveyLineData中所有数据是否包含selectRectangle,存于_SelectData
        /// </summary>
        /// <param name="selectRectangle"></param>
        /// <returns></returns>
        public bool GetSelectData(RectangleF selectRectangle)
        {

            if (_SurveyLineData == null)
                return false;
            _SelectData = new List<DelayDataStruct>();
            DelayDataStruct[] surveytemp = _SurveyLineData.ToArray();

            for (int j = 0; j < surveytemp.Length; j++)
            {
                // This overload tests in data units: X is mileage and Y is depth, not pixels.
                if (selectRectangle.Contains((float)surveytemp[j].Mileage, (float)surveytemp[j].Depth))
                    _SelectData.Add(surveytemp[j]);
            }
            return true;
        }

        /// <summary>
        /// 检索_SurveyLineData中所有数据是否包含selectRectangle,调整距离,存于_SelectData
        /// </summary>
        /// <param name="selectRectangle"></param>
        /// <param name="delayPix">像素</param>
        /// <returns></returns>
        public bool GetSelectData(Rectangle selectRectangle, int delayPix)
        {

            if (_SurveyLineData == null)
                return false;
            _SelectData = new List<DelayDataStruct>();
            DelayDataStruct[] surveytemp = _SurveyLineData.ToArray();
            for (int j = 0; j < surveytemp.Length; j++)
            {
                DelayDataStruct temp = surveytemp[j];
                System.Drawing.Point tempPoint = temp.Pixel;
                // Converts the pixel shift back to mileage. With delayPix 20 and _xDpi 5, mileage
                // grows by 4.
                temp.Mileage += (delayPix / _xDpi);
                // Point is a value type, so shifting tempPoint changes only the containment test
                // and not temp.Pixel.
                tempPoint.X += delayPix;
                if (selectRectangle.Contains(tempPoint))
                    _SelectData.Add(temp);
            }
            return true;
        }

        /// <summary>
        /// 画出_SurveyLineData中的图像
        /// </summary>
        /// <param name="drawViewer"></param>
        /// <param name="color"></param>
        /// <param name="selectRectangle"></param>
        /// <returns></returns>
        public bool DrawSurveyLine(ref Bitmap drawViewer, Color color, Rectangle selectRectangle)
        {
            if (_SurveyLineData == null)
                return false;

            // Pixels per mileage unit after zooming, so the selection width fills the bitmap.
            // Bitmap width 420, margin 10, _xDpi 5 and selection width 200 give 400*5/200 = 10.
            double xDpi = Convert.ToDouble(drawViewer.Width - 2 * _Height) * _xDpi / selectRectangle.Width;
            // The vertical scale spans the whole depth range at bitmap height and ignores the
            // selection's Y extent.
            double yDpi = Convert.ToDouble(drawViewer.Height - 2 * _Height) / (_MaxHighCorrect - _MinHighCorrect);
            double t3;
            // Mileage at the selection's left edge. Selection X 100 with _xDpi 5 gives 20, so a
            // point at mileage 30 is drawn at (30-20)*10+10 = 110.
            t3 = selectRectangle.X / _xDpi;
            Graphics temp = Graphics.FromImage(drawViewer);
            // (-1,-1) marks that no earlier point has been drawn, so the first point inside the
            // selection only sets the start of the next segment.
            Point start = new Point(-1, -1);
            //画出所有整数点轨迹图
            DelayDataStruct[] SurveyTemp = (DelayDataStruct[])_SurveyLineData.ToArray();

            for (int j = 0; j < SurveyTemp.Length; j++)
            {
                //根据框选的图像中的点，找出对应实际数据中的点
                if (selectRectangle.Contains(SurveyTemp[j].Pixel))
                {
                    int Pstart = (int)((SurveyTemp[j].Mileage - t3) * xDpi) + _Height;
                    int Pend = (int)((SurveyTemp[j].Depth - _MinHighCorrect) * yDpi) + _Height;
                    Point plength = new Point(Pstart, Pend);
                    // Consecutive points inside the selection are joined in list order, so the
                    // polyline follows the order of the original data.
                    if (start.X != -1 || start.Y != -1)
                    {
                        temp.DrawLine(new Pen(color), start, plength);
                    }

                    start = plength;

                }

            }

            //显示坐标轴
            int i3 = (int)((0 - t3) * xDpi) + _Height;
            // Vertical black lines mark mileage 0, which is the line start, and the full line
            // length, which is the line end, in the zoomed coordinates.
            temp.DrawLine(new Pen(Color.Black), i3, 0, i3, drawViewer.Height);
            int iEnd = (int)((_SurveyLineMileage - t3) * xDpi) + _Height;
            temp.DrawLine(new Pen(Color.Black), iEnd, 0, iEnd, drawViewer.Height);
            return true;
        }

        public Functions()
        {
            // Scales start at 1 until GetSurveyLineData recomputes them from Region and the data.
            _xDpi = 1;
            _yDpi = 1;

            // A margin of 10 pixels on every side, used for both axes.
            _Height = 10;
        }
    }
}
