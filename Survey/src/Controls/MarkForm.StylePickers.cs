/*
 * Edits the drawing attributes of one area, line or point mark. Control handlers write each change
 * straight into a lazily created MarkArea, MarkLine or MarkPoint held by the form. The public
 * Area, Line and Point setters work the other way: they store the given object and then push its
 * values into the controls, while the getters return that same edited object. Change notices and
 * operation requests that reach the handlers are re-raised as the form's own events.
 * PointStyleChanged and getModifyPoint rebuild a point from the type chosen in the point picker
 * and the shared MarkSetting instance. The color button, line-style picker, line-width input and
 * arrow radio button are each read by both an area handler and a line handler.
 */
using Collector;
using HCollector;
using HCollector.FunctionClass;
using SurveyLib;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Survey.Properties;

namespace Survey.Controls
{
    /// <summary>
    /// 地物属性编辑窗
    /// </summary>
    public partial class MarkForm : Form
    {
        /// <summary>
        /// Signatures of the form's notification events; each passes the edited object, or for
        /// point catch just the checkbox state, to subscribers.
        /// </summary>
        public delegate void MarkAreaStatusChangedHandler(MarkArea area);

        public delegate void MarkLineStatusChangedHandler(MarkLine line);

        public delegate void MarkLinePointCatchStatusChangedHandler(Boolean isUsingPointCatch);

        public delegate void MarkPointStatusChangedHandler(MarkPoint point);

        public delegate void MarkTypeChangedHandler(MarkType tp);

        /// <summary>
        /// Lazily created, so the getter never returns null: setting null only drops the current
        /// object, and the next read creates a default MarkArea. The handlers and InitArea write
        /// through this property without null checks for that reason.
        /// </summary>
        MarkArea MarkAreaData
        {
            get
            {
                if (m_MarkAreaData == null)
                {
                    m_MarkAreaData = new MarkArea();
                }
                return m_MarkAreaData;
            }
            set
            {
                m_MarkAreaData = value;
            }
        }

        /// <summary>
        /// Same lazy rule as MarkAreaData: a null value is replaced by a default MarkLine on the
        /// next read.
        /// </summary>
        MarkLine MarkLineData
        {
            get
            {
                if (m_MarkLineData == null)
                {
                    m_MarkLineData = new MarkLine();
                }
                return m_MarkLineData;
            }
            set
            {
                m_MarkLineData = value;
            }
        }

        /// <summary>
        /// Same lazy rule: reading never yields null, and a default MarkPoint is created on demand.
        /// </summary>
        MarkPoint MarkPointData
        {
            get
            {
                if (m_MarkPointData == null)
                {
                    m_MarkPointData = new MarkPoint();
                }
                return m_MarkPointData;
            }
            set
            {
                m_MarkPointData = value;
            }
        }

        /// <summary>
        /// 地物改动通知
        /// </summary>
        public event MarkAreaStatusChangedHandler MarkAreaStatusChanged;
        public event MarkLineStatusChangedHandler MarkLineStatusChanged;
        public event MarkPointStatusChangedHandler MarkPointStatusChanged;
        public event MarkLinePointCatchStatusChangedHandler MarkLinePointCatchStatusChanged;
        public event MarkTypeChangedHandler MarkTypeChanged;

        /// <summary>
        /// Both operation-request handlers below forward into the one MarkOperation event with this
        /// signature, so a subscriber gets the same arguments whether a line or a point asked.
        /// </summary>
        public delegate void MarkOperationHandler(MarkOperation operation, PointXY pos);
        /// <summary>
        /// 地物操作请求
        /// </summary>
        public event MarkOperationHandler MarkOperation;
        /// <summary>
        /// 是否自动关闭窗体
        /// </summary>
        public bool AutoClose { get; set; }

        /// <summary>
        /// Backing fields, which may be null; read them only through the lazy properties above.
        /// </summary>
        private MarkArea m_MarkAreaData;
        private MarkLine m_MarkLineData;
        private MarkPoint m_MarkPointData;

        public MarkForm()
        {
            InitializeComponent();

            // Translation runs after InitializeComponent because the controls it walks must
            // already exist.
            Collector.Language.TranslateControl(this);
        }

        #region 域线变动事件
        //域修改事件
        void MarkArea_MarkAreaChanged(MarkArea area)
        {
            // Forwards only non-null objects and only when something is subscribed, so a null
            // argument is dropped without any notice.
            if ((area != null) && (MarkAreaStatusChanged != null))
                this.MarkAreaStatusChanged.Invoke(area);
        }
        //线域修改事件
        void MarkLine_MarkLineChanged(MarkLine line)
        {
            if ((line != null) && (this.MarkLineStatusChanged != null))
                this.MarkLineStatusChanged.Invoke(line);
        }
        //点坐标修改事件
        void MarkPoint_MarkPointChanged(MarkPoint point)
        {
            if ((point != null) && (this.MarkPointStatusChanged != null))
                this.MarkPointStatusChanged.Invoke(point);
        }
        /// <summary>
        /// Reports only the checkbox state; nothing in MarkLineData changes here.
        /// </summary>
        void checkBoxLineUsingPointCatch_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.MarkLinePointCatchStatusChanged != null)
                this.MarkLinePointCatchStatusChanged.Invoke(this.checkBoxLineUsingPointCatch.Checked);
        }
        #endregion

        #region 域类绘制地物属性改变
        //形状
        void radioButtonAreaBorder_CheckedChanged(Object sender, EventArgs e)
        {
            // WinForms raises CheckedChanged on both the button being unchecked and the one being
            // checked, so the Checked test makes each switch write AreaStyle once, from the newly
            // checked button.
            if (this.radioButtonAreaBorder.Checked)
            {
                this.MarkAreaData.AreaStyle = MarkAreaStyle.MOD_BORDER;

            }
        }
        void radioButtonAreaBackground_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.radioButtonAreaBackground.Checked)
            {
                this.MarkAreaData.AreaStyle = MarkAreaStyle.MOD_SHAPE;
            }
        }
        //域外形
        void RadioSelectshape_button_CheckedChanged(Object sender, EventArgs e)
        {
            // One handler serves all area-shape buttons and takes the first checked one in this
            // order; if none is checked, ShapeType keeps its previous value.
            if (this.RadioRectangle.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Rectangle;
            }
            else if (this.RadioParallelogram.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Parallelogram;
            }
            else if (this.RadioArrow.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Arrow;
            }
            else if (this.RadioPolagon.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Polygon;
            }
            else if (this.RadioStraight.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Straight;
            }
            else if (this.RadioCurve.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Curve;
            }
            else if (this.RadioCustom.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Custom;
            }
            else if (this.RadioCircular.Checked)
            {
            this.MarkAreaData.ShapeType = MarkAreaShape.Circle;
            }
            else if (this.RadioPlumb.Checked)
            {
                this.MarkAreaData.ShapeType = MarkAreaShape.Plumb;
            }
        }
        //域颜色
        void PostfixColorButton_SelectedColorChanged(Object sender, EventArgs e)
        {
            // The full Color, alpha included, goes to the transparency box, while only R, G and B
            // are packed into ColorArea, so any alpha from the picker is not kept in the area
            // data.
            Color color = this.PostfixColorButton.Color;
            this.TransColorCombox.Color = color;          //透明设置使用
            this.MarkAreaData.ColorArea = WindowsAPI.GDI.RGB(color.R, color.G, color.B);
        }
        //域线颜色
        void PostfixColorButton1_SelectedColorChanged(Object sender, EventArgs e)
        {
            Color color = this.PostfixColorButton1.Color;
            this.MarkAreaData.ColorLine = WindowsAPI.GDI.RGB(color.R, color.G, color.B);
        }
        //域线宽
        void dinputLineWidth_ValueChanged(Object sender, EventArgs e)
        {
            // The input's decimal is cast to double here, and InitArea casts the stored double
            // back to decimal to show it.
            this.MarkAreaData.LineWidth = (double)dinputLineWidth.Value;
        }
        //域线型
        private void lineStylePicker1_ValueChanged(Object sender, EventArgs e)
        {
            // The picker index selects an entry of the shared LineStyleArray.LineStyles table;
            // InitArea maps a style back with Array.IndexOf on the same table, which gives -1 for
            // a style not in it.
            this.MarkAreaData.LineStyle = HCollector.HDataClass.LineStyleArray.LineStyles[lineStylePicker1.SelectIndex];
        }
        #endregion

        #region 线域绘制地物属性改变
        //确认
        void MarkLine_OperationRequest(MarkOperation operation, PointXY pos)
        {
            if (this.MarkOperation != null)
            {
                // Inside MarkForm the name MarkOperation used as a value means the event, while in
                // the delegate signature it names the enum at the end of the file.
                MarkOperation.Invoke(operation, pos);
            }
        }
        //形状
        void radioButtonLineName_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.radioButtonLineName.Checked)
            {
                // As with the area style buttons, only the button becoming checked writes Style.
                this.MarkLineData.Style = MarkLine.MOD_NAME;

            }
        }
        void radioButtonLine_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.radioButtonLine.Checked)
            {
                this.MarkLineData.Style = MarkLine.MOD_SHAPE;
            }
        }
        //自动连结
        void checkBoxLineUsingPointCatch_CheckedChanged_1(Object sender, EventArgs e)
        {
            // Raises the same point-catch event as checkBoxLineUsingPointCatch_CheckedChanged,
            // with the same checkbox state.
            this.MarkLinePointCatchStatusChanged.Invoke(this.checkBoxLineUsingPointCatch.Checked);
        }
        //线外形
        private void RadioLineBreak_CheckedChanged(Object sender, EventArgs e)
        {
            // Each line-shape button has its own handler, and only the one becoming checked writes
            // ShapeType, so a switch between two buttons sets it once.
            if (this.RadioLineBreak.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Break;
            }
        }


        private void RadioLineStraight_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioLineStraight.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Straight;
            }
  
        }

        private void RadioLineCurve_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioLineCurve.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Curve;
            }
        }

        private void RadioArrow_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioArrow.Checked)
            {
                // RadioArrow is the same button that RadioSelectshape_button_CheckedChanged and
                // InitArea use for the area arrow shape.
                this.MarkLineData.ShapeType = MarkLineShape.Arrow;
            }
        }
        private void RadioRoadG20_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioRoadG20.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Road_G20;
            }
  
        }

        private void RadioRoadS1_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioRoadS1.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Road_S1;
            }
        }

        private void RadioRoadG30_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioRoadG30.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Road_G30;
            }
        }

        private void RadioRoadG104_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioRoadG104.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Road_G104;
            }
        }

        private void RadioGpsLinePath_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.RadioGpsLinePath.Checked)
            {
                this.MarkLineData.ShapeType = MarkLineShape.Gps_LinePath;
            }
        }
        //线颜色
        void PostfixColorButton_SelectedColorChanged_1(Object sender, EventArgs e)
        {
            // Reads the same PostfixColorButton as the area color handler, packing only R, G and B
            // into LineColor.
            this.MarkLineData.LineColor = WindowsAPI.GDI.RGB(this.PostfixColorButton.Color.R, this.PostfixColorButton.Color.G, this.PostfixColorButton.Color.B);
        }
        //线型
        private void lineStylePicker1_ValueChanged_1(Object sender, EventArgs e)
        {
            // Same picker and LineStyles table as the area line-style handler, so one index means
            // the same style entry for areas and lines.
            this.MarkLineData.LineStyle = HCollector.HDataClass.LineStyleArray.LineStyles[lineStylePicker1.SelectIndex];
        }
        //线宽
        void dinputLineWidth_ValueChanged_1(Object sender, EventArgs e)
        {
            // Reads the same dinputLineWidth input as the area width handler.
            this.MarkLineData.LineWidth = (double)dinputLineWidth.Value;
        }
        #endregion

        #region 点图元绘制地物属性改变
        void MarkPoint_OperationRequest(MarkOperation operation, PointXY pos)
        {
            if (this.MarkOperation != null)
            {
                // Point requests go to the same MarkOperation event as line requests, unchanged.
                MarkOperation.Invoke(operation, pos);
            }
        }
        //名称属性
        private void dinputMessageContent_TextChanged(Object sender, EventArgs e)
        {
            // WinForms also raises TextChanged when Text is set from code, so writing the point
            // name into this box in PointStyleChanged updates the new point's Message, provided
            // this handler is attached.
            this.MarkPointData.Message = dinputMessageContent.Text;
        }
        //点颜色
        private void PostfixColorButtonPointColor1_SelectedColorChanged(Object sender, EventArgs e)
        {
            Color color = this.PostfixColorButtonPointColor1.Color;
            var rgb = WindowsAPI.GDI.RGB(color.R, color.G, color.B);
            this.MarkPointData.MarkColor = rgb;
        }
        //地物类型
        private void markPickerPoint_Load(Object sender, EventArgs e)
        {
            // Gives the picker the shared point pack from the MarkSetting singleton, the same pack
            // getModifyPoint uses to turn a picker index back into a MarkType.
            this.markPickerPoint1.PointPack = MarkSetting.Instance().PointPack;
        }

        private void SelectIndexChanged(Int32 selectIndex)
        {
            // The picker's current SelectIndex drives all three assignments: it is stored as
            // ColorMark, copied into CoordinateTransparentSet, and cast to uint as the point's
            // MarkType. For example, index 5 gives ColorMark 5, control value 5 and MarkType 5.
            this.markPickerPoint1.ColorMark = this.markPickerPoint1.SelectIndex;
            this.CoordinateTransparentSet.Value = this.markPickerPoint1.ColorMark;

            this.MarkPointData.MarkType = (uint)this.markPickerPoint1.SelectIndex;
        }
        //比例值
        private void scalePoint_ValueChanged(Object sender, EventArgs e)
        {
            if (this.MarkPointData != null)
            {
                this.MarkPointData.Scale = (double)this.scalePoint.Value;
            }
        }
        //ComboBoxStyle，因为该属性读取比较麻烦，读取后的如果通过Cast强制转化就会报出异常，故将值传入tp，绘制地物
        public void PointStyleChanged(MarkType tp)
        {
            // ToUInt splits the type into the pointType, pointIndex and pointCharacter values the
            // MarkPoint constructor takes.
            var tps = tp.ToUInt();
            UInt32 pindex = (uint)this.markPickerPoint1.SelectIndex;
            // A new point replaces the current one, built from the picker index, color 0 and the
            // message now in the text box; that text is read before the next lines overwrite it
            // with the type's name.
            this.MarkPointData = new MarkPoint(pindex, 0, tps.pointType, tps.pointIndex, tps.pointCharacter, this.dinputMessageContent.Text);
            // The caption and message box both show the type's name. The color and scale set next
            // go only to controls and reach MarkPointData through those controls' change handlers.
            base.Text = tp.getPointName();
            dinputMessageContent.Text = tp.getPointName();
            //赋值
            this.ColorValue = MarkSetting.Instance().PointPack.getPointColor(this.MarkPointData.ColorType);
            //只有自定义点需要设置比例数
            if (this.MarkPointData.Character == MarkSetting.Instance().PointPack.PointCustomCharacter)
            {
                // A custom point, recognised by the pack's custom character, always starts at
                // scale 1.
                this.ScaleValue = 1;
            }
            else
            {
                // Any other point starts at the scale MarkSetting keeps for its Index.
                this.ScaleValue = MarkSetting.Instance().getScale(this.MarkPointData.Index);
            }
        }
        #endregion

        #region 初始化方法
        /// <summary>
        /// Reading returns the live edited object rather than a copy, so later edits in the form
        /// still change it. Assigning runs InitArea, and assigning null leaves a default MarkArea
        /// in place because InitArea reads back through the lazy property.
        /// </summary>
        public MarkArea Area
        {
            get
            {
                return this.MarkAreaData;
            }
            set
            {
                this.InitArea(value);
            }
        }

        /// <summary>
        /// Reading returns the live edited line; assigning runs InitLine, and null is replaced by a
        /// default MarkLine in the same way as for Area.
        /// </summary>
        public MarkLine Line
        {
            get
            {
                return this.MarkLineData;
            }
            set
            {
                this.InitLine(value);
            }
        }

        /// <summary>
        /// Reading returns the live edited point; assigning runs InitPoint with the given object.
        /// </summary>
        public MarkPoint Point
        {
            get
            {
                return this.MarkPointData;
            }
            set
            {
                this.InitPoint(value);
            }
        }
        //初始化域值
        private void InitArea(MarkArea area)
        {
            // The object is stored before any control is touched, so change handlers fired by the
            // control updates below write into this object, not the previous one.
            this.MarkAreaData = area;
            //形状属性初始化
            if (this.MarkAreaData.AreaStyle == MarkAreaStyle.MOD_BORDER)
            {
                // Only the matching button is checked; a style or shape not listed here leaves the
                // radio buttons as they were.
                this.radioButtonAreaBorder.Checked = true;
            }
            else if (this.MarkAreaData.AreaStyle == MarkAreaStyle.MOD_SHAPE)
            {
                this.radioButtonAreaBackground.Checked = true;
            }
            //域外形
            if (this.MarkAreaData.ShapeType == MarkAreaShape.Rectangle)
            {
                this.RadioRectangle.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Parallelogram)
            {
                this.RadioParallelogram.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Arrow)
            {
                this.RadioArrow.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Polygon)
            {
                this.RadioPolagon.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Straight)
            {
                this.RadioStraight.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Curve)
            {
                this.RadioCurve.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Custom)
            {
                this.RadioCustom.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Circle)
            {
                this.RadioCircular.Checked = true;
            }
            else if (this.MarkAreaData.ShapeType == MarkAreaShape.Plumb)
            {
                this.RadioPlumb.Checked = true;
            }
            //域颜色
            this.PostfixColorButton.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(this.MarkAreaData.ColorArea);
            //域线颜色
            this.PostfixColorButton1.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(this.MarkAreaData.ColorLine);
            //域线宽
            this.dinputLineWidth.Value = (decimal)this.MarkAreaData.LineWidth;
            //域线型
            this.lineStylePicker1.SelectIndex = Array.IndexOf(HCollector.HDataClass.LineStyleArray.LineStyles, this.MarkAreaData.LineStyle);
        }
        //初始化线值
        private void InitLine(MarkLine line)
        {
            // As in InitArea, the line is stored first so that handlers fired by the control
            // updates write into it.
            this.MarkLineData = line;
            //形状属性初始化
            if (this.MarkLineData.Style == MarkLine.MOD_NAME)
            {
                // Style, shape, color, line style and width come from the line, but the
                // point-catch checkbox set after this block takes SurveyPointCatchIsUse.Value
                // instead.
                this.radioButtonLineName.Checked = true;
            }
            else if (this.MarkLineData.Style == MarkLine.MOD_SHAPE)
            {
                this.radioButtonLine.Checked = true;
            }
            //自动连结
            this.checkBoxLineUsingPointCatch.Checked = this.SurveyPointCatchIsUse.Value;
            //线外形
            if (this.MarkLineData.ShapeType == MarkLineShape.Break)
            {
                this.RadioLineBreak.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Straight)
            {
                this.RadioLineStraight.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Curve)
            {
                this.RadioLineCurve.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Arrow)
            {
                // This checks the same RadioArrow button that InitArea checks for an area arrow.
                this.RadioArrow.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Road_G20)
            {
                this.RadioRoadG20.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Road_S1)
            {
                this.RadioRoadS1.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Road_G30)
            {
                this.RadioRoadG30.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Road_G104)
            {
                this.RadioRoadG104.Checked = true;
            }
            else if (this.MarkLineData.ShapeType == MarkLineShape.Gps_LinePath)
            {
                this.RadioGpsLinePath.Checked = true;

            }
            //线颜色
            this.PostfixColorButton.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(this.MarkLineData.LineColor);
            //线型
            this.lineStylePicker1.SelectIndex = Array.IndexOf(HCollector.HDataClass.LineStyleArray.LineStyles, this.MarkLineData.LineStyle);
            //线宽
            this.dinputLineWidth.Value = (decimal)this.MarkLineData.LineWidth;
        }
        //初始化点值
        private void InitPoint(MarkPoint point)
        {
            // Stored first, like the area and line, so handlers fired by the control updates write
            // into this point.
            this.MarkPointData = point;
            //名称属性初始化
            if (this.MarkPointData.MarkType != 0)
            {
                // A MarkType of 0 counts as no type: the caption falls back to a fixed label, and
                // the message box and picker keep their current contents.
                base.Text = this.MarkPointData.Type.getPointName();
                dinputMessageContent.Text = point.Message;
                // Maps the point's type to the picker position through MarkType.getMarkTypeValue.
                markPickerPoint1.SelectIndex = (int)Collector.MarkType.getMarkTypeValue(this.MarkPointData.Type);
            }
            else
            {
                base.Text = "名称属性";
            }
            //点颜色
            PostfixColorButtonPointColor1.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(this.MarkPointData.MarkColor);
            // Color and scale are loaded whether or not the point has a type.
            scalePoint.Value = (decimal)this.MarkPointData.Scale;
        }
        #endregion

        #region 检查属性
        /// <summary>
        /// Returns true for a MarkLine, MarkPoint or MarkArea instance, subclasses included; null
        /// and any other MarkData give false, because an is test on null is false.
        /// </summary>
        public Boolean checkMarkData(MarkData data)
        {
            if (data is MarkLine)
            {
                return true;
            }
            else if (data is MarkPoint)
            {
                return true;
            }
            else if (data is MarkArea)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 私有方法
        //域修改
        private MarkArea getModifyArea(MarkAreaStyle style)
        {
            // Builds a separate MarkArea from the six edited fields, so the caller can change the
            // result without touching the form's object.
            MarkArea area = new MarkArea();
            area.AreaStyle = this.MarkAreaData.AreaStyle;
            area.ShapeType = this.MarkAreaData.ShapeType;
            area.ColorArea = this.MarkAreaData.ColorArea;
            area.ColorLine = this.MarkAreaData.ColorLine;
            area.LineWidth = this.MarkAreaData.LineWidth;
            area.LineStyle = this.MarkAreaData.LineStyle;
            return area;
        }
        //线修改域
        private MarkLine getModifyLine(String style)
        {
            // Copies shape type, color, line style and width into a new MarkLine; every other
            // field keeps MarkLine's default.
            MarkLine line = new MarkLine();
            line.ShapeType = this.MarkLineData.ShapeType;
            line.LineColor = this.MarkLineData.LineColor;
            line.LineStyle = this.MarkLineData.LineStyle;
            line.LineWidth = this.MarkLineData.LineWidth;
            return line;
        }
        //点修改域
        public MarkPoint getModifyPoint()
        {
            // The type is looked up in the shared point pack by picker index, not taken from
            // MarkPointData.MarkType, so the picker's selection decides the type, while color,
            // message and scale come from the edited point.
            MarkType tp = MarkSetting.Instance().PointPack.getMarkTypeValue((uint)this.markPickerPoint1.SelectIndex);

            uint pindex = (uint)this.markPickerPoint1.SelectIndex;
            var t = tp.ToUInt();

            MarkPoint point = new MarkPoint(pindex, this.MarkPointData.MarkColor, t.pointType, t.pointIndex, t.pointCharacter, this.MarkPointData.Message);
            point.Scale = this.MarkPointData.Scale;

            return point;
        }
        #endregion

        #region 域线点信息设置
        /// <summary>
        /// Write-only: turns a packed color integer back into a Color for the point color button.
        /// </summary>
        private Int32 ColorValue
        {
            set
            {
                this.PostfixColorButtonPointColor1.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(value);
            }
        }

        /// <summary>
        /// Write-only: puts an integer scale into scalePoint.
        /// </summary>
        private Int32 ScaleValue
        {
            set
            {
                this.scalePoint.Value = value;
            }
        }
        #endregion

        #region 清除属性
        /// <summary>
        /// 清除属性列表
        /// </summary>
        public void SurveyCataClear()
        {
            // Only the form's direct children are visited, so controls inside containers keep
            // their values. Each child is reset by the first type test it matches, in the order
            // written.
            foreach (Control child in this.Controls)
            {
                if (child is RadioButton)
                {
                    ((RadioButton)child).Checked = false;
                }
                else if (child is TextBox)
                {
                    child.Text = "";
                }
                else if (child is HCollector.Controls.ColorPicker)
                {
                    ((HCollector.Controls.ColorPicker)child).Color = HCollector.FunctionClass.ConvertTools.RgbToColor(0X00ffffff);
                }
                else if (child is NumericUpDown)
                {
                    ((NumericUpDown)child).Value = 0;
                }
                else if (child is HCollector.Controls.LineStylePicker)
                {
                    ((HCollector.Controls.LineStylePicker)child).SelectIndex = 0;
                }
                else if (child is HCollector.Controls.MarkPicker)
                {
                    ((HCollector.Controls.MarkPicker)child).SelectIndex = 0;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Operation codes carried by the MarkOperation event. MarkNodeAdd is 0 and each later member
    /// counts up by one.
    /// </summary>
    public enum MarkOperation
    {
        /// <summary>
        /// 添加节点
        /// </summary>
        MarkNodeAdd = 0,
        /// <summary>
        /// 移除节点
        /// </summary>
        MarkNodeRemove,
        /// <summary>
        /// 移动节点
        /// </summary>
        MarkNodeMove,
        /// <summary>
        /// Has the implicit value 3, following MarkNodeMove at 2.
        /// </summary>
        MarkFinishOnly
    }
}
