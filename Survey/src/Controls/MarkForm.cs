/*
 * Turns the styling choices made in this form's controls into point, line and area mark settings
 * and hands them to whoever subscribes to its events. Each click handler first checks that its
 * event has a subscriber, then builds a fresh settings object from the current control values and
 * raises the event with it. The line-snapping handler passes only the checkbox state. Nothing is
 * cached between calls; the controls themselves are the only shared state, so each object reflects
 * the form at the moment of the click. Colours become Win32 COLORREF integers, numeric boxes
 * become doubles and style pickers are cast to DashStyle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using HCollector.Controls;
using SurveyLib;
using System;

namespace Survey.Controls
{
    /// <summary>
    /// 地图标记窗口
    /// </summary>
    public partial class MarkForm : Form
    {
        /// <summary>
        /// 航迹线当捕捉改变事件
        /// </summary>
        public event MarkLineStatusChangedHandler MarkLineStatusChanged;
        /// <summary>
        /// 航迹点捕捉状态当捕捉改变事件
        /// </summary>
        public event MarkLinePointCatchStatusChangedHandler MarkLinePointCatchStatusChanged;
        /// <summary>
        /// 标记区改变时事件
        /// </summary>
        public event MarkAreaStatusChangedHandler MarkAreaStatusChanged;
        /// <summary>
        /// 标点状态改变时事件
        /// </summary>
        public event MarkPointStatusChangedHandler MarkPointStatusChanged;
        /// <summary>
        /// 类型改变时事件
        /// </summary>
        public event MarkTypeChangedHandler MarkTypeChanged;
        private MarkLayer markLayer;

        #region 菜单项
        /// <summary>
        /// Designer-style container that holds the form's components, such as the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage pointTabPage;
        private MarkPicker markPicker;
        private System.Windows.Forms.Panel pointPanel;
        private System.Windows.Forms.TextBox pointTextBox;
        private ColorPicker pointColorPicker;
        private System.Windows.Forms.NumericUpDown pointSizeUpDown;
        private System.Windows.Forms.Label pointLabel1;
        private System.Windows.Forms.Label pointLabel2;
        private System.Windows.Forms.Label pointLabel3;
        private System.Windows.Forms.TabPage lineTabPage;
        private System.Windows.Forms.CheckBox lineCheckBox;
        private System.Windows.Forms.GroupBox lineGroupBox;
        private System.Windows.Forms.Label lineLabel1;
        private System.Windows.Forms.Label lineLabel2;
        private System.Windows.Forms.NumericUpDown lineWidthUpDown;
        private ColorPicker lineColorPicker;
        private LineStylePicker lineStylePicker;
        private System.Windows.Forms.GroupBox lineTypeGroupBox;
        private System.Windows.Forms.RadioButton lineTypeRadioButton1;
        private System.Windows.Forms.RadioButton lineTypeRadioButton2;
        private System.Windows.Forms.RadioButton lineTypeRadioButton3;
        private System.Windows.Forms.TabPage areaTabPage;
        private System.Windows.Forms.GroupBox fillGroupBox;
        private System.Windows.Forms.RadioButton fillRadioButton1;
        private System.Windows.Forms.RadioButton fillRadioButton2;
        private ColorPicker fillColorPicker;
        private System.Windows.Forms.RadioButton fillRadioButton3;
        private System.Windows.Forms.Label fillColorLabel;
        private System.Windows.Forms.GroupBox borderGroupBox;
        private System.Windows.Forms.NumericUpDown borderWidthUpDown;
        private System.Windows.Forms.Label borderLabel1;
        private System.Windows.Forms.Label borderLabel2;
        private ColorPicker borderColorPicker;
        private LineStylePicker borderStylePicker;
        private System.Windows.Forms.GroupBox areaTypeGroupBox;
        private System.Windows.Forms.RadioButton areaTypeRadioButton1;
        private System.Windows.Forms.RadioButton areaTypeRadioButton2;
        private System.Windows.Forms.RadioButton areaTypeRadioButton3;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ToolTip m_Tip;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        #endregion

        #region 标注
        /// <summary>
        /// 标注区改变时事件处理程序
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void BtnMarkArea_Click(object sender, EventArgs e)
        {
            // With no subscriber the area is never built, so clicking has no effect until a
            // listener is attached.
            if (MarkAreaStatusChanged != null)
            {
                MarkAreaStatusChanged(GetMarkArea());
            }
        }

        /// <summary>
        /// Builds a new MarkArea from the current control states on every call. If no radio button
        /// in a group is checked, the fill falls to pattern and the shape falls to circle.
        /// </summary>
        private MarkArea GetMarkArea()
        {
            // A new instance is made on each call, so one listener's object is not the one
            // returned by a later call.
            MarkArea m = new MarkArea();
            //标记区背景
            if (fillRadioButton1.Checked)
                m.AreaStyle = MarkAreaStyle.UnFill;
            else if (fillRadioButton2.Checked)
                m.AreaStyle = MarkAreaStyle.Solid;
            else
                m.AreaStyle = MarkAreaStyle.Patten;
            //标记样式
            if (areaTypeRadioButton1.Checked)
                m.ShapeType = MarkAreaShape.Polygon;
            else if (areaTypeRadioButton2.Checked)
                m.ShapeType = MarkAreaShape.Rectangle;
            else
                m.ShapeType = MarkAreaShape.Circle;
            // ToWin32 keeps only red, green and blue, so any alpha set in either picker is lost
            // for both the border and the fill colour.
            m.ColorLine = ColorTranslator.ToWin32(borderColorPicker.Color);
            m.ColorArea = ColorTranslator.ToWin32(fillColorPicker.Color);
            // The decimal value of the up-down control is converted to double; its allowed range
            // comes from the control's Minimum and Maximum.
            m.LineWidth = (double)borderWidthUpDown.Value;
            // The picker's integer value is read straight as a DashStyle, so its numbering must
            // match that enum (0 is Solid, 1 is Dash, up to 5 for Custom).
            m.LineStyle = (DashStyle)borderStylePicker.Value;
            return m;
        }


        /// <summary>
        /// Sends a snapshot of the line settings; later changes to the line controls reach
        /// listeners only on the next click.
        /// </summary>
        private void BtnMarkLine_Click(object sender, EventArgs e)
        {
            if (MarkLineStatusChanged != null)
            {
                MarkLineStatusChanged(GetMarkLine());
            }
        }

        /// <summary>
        /// Unlike the other handlers, this sends only the snapping checkbox's checked state, not a
        /// settings object.
        /// </summary>
        private void btnMarkLinePointCatch_Click(object sender, EventArgs e)
        {
            if (MarkLinePointCatchStatusChanged != null)
            {
                // The value is read when the click happens, so it matches the checkbox as it is
                // shown at that moment.
                MarkLinePointCatchStatusChanged(lineCheckBox.Checked);
            }
        }

        private MarkLine GetMarkLine()
        {
            // Shape comes from the radio buttons: the first gives a polyline, the second a circle,
            // and anything else a curve.
            MarkLine m = new MarkLine();
            //航迹线样式
            if (lineTypeRadioButton1.Checked)
                m.ShapeType = MarkLineShape.PolyLine;
            else if (lineTypeRadioButton2.Checked)
                m.ShapeType = MarkLineShape.Circle;
            else
                m.ShapeType = MarkLineShape.Curve;

            // Same colour and dash-style conversion as the area border, with the same loss of
            // alpha and the same match to DashStyle numbering.
            m.LineColor = ColorTranslator.ToWin32(lineColorPicker.Color);
            m.LineStyle = (DashStyle)lineStylePicker.Value;
            m.LineWidth = (double)lineWidthUpDown.Value;
            return m;
        }

        /// <summary>
        /// Builds and sends the point settings just as btnMarkPoint_Click does, so whatever raises
        /// this handler re-sends the current point style.
        /// </summary>
        private void MarkStatusChangedHandler(int type)
        {
            if (MarkPointStatusChanged != null)
            {
                MarkPointStatusChanged(GetMarkPoint());
            }
        }

        /// <summary>
        /// Gives a listener the current point style through the same path as
        /// MarkStatusChangedHandler.
        /// </summary>
        private void btnMarkPoint_Click(object sender, EventArgs e)
        {
            if (MarkPointStatusChanged != null)
            {
                MarkPointStatusChanged(GetMarkPoint());
            }
        }

        private MarkPoint GetMarkPoint()
        {
            // Each call returns a separate MarkPoint filled from the point tab's controls.
            MarkPoint mp = new MarkPoint();
            // A COLORREF of R, G and B makes the mark fully opaque, whatever alpha the picker
            // holds.
            mp.MarkColor = ColorTranslator.ToWin32(pointColorPicker.Color);
            // The picker value is remapped: values below 3 move up by 90, so 0, 1 and 2 become 90,
            // 91 and 92. Values of 3 and above move down by 3, so 3 becomes 0 and 5 becomes 2.
            mp.MarkType = ((uint)(markPicker.Value < 3 ? 90 + markPicker.Value : markPicker.Value - 3));
            // The size box's decimal is stored as a double scale factor.
            mp.Scale = (double)pointSizeUpDown.Value;
            // The text box's text is taken as it is, so an empty box gives an empty message.
            mp.Message = pointTextBox.Text;
            return mp;
        }

        #endregion
    }
}
