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
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private ColorPicker colorPickerPoint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxPointText;
        private System.Windows.Forms.NumericUpDown numericUpDownPointSize;
        private MarkPicker markPointPicker;
        private System.Windows.Forms.RadioButton radioButtonCatchPoint;
        private System.Windows.Forms.RadioButton radioButtonMarkPoint;
        private System.Windows.Forms.Label label6;
        private LineStylePicker lineStylePickerLine;
        private System.Windows.Forms.GroupBox groupBoxLAreaShape;
        private System.Windows.Forms.GroupBox groupBoxLAreaStyle;
        private System.Windows.Forms.RadioButton radioButtonRectangle;
        private System.Windows.Forms.RadioButton radioButtonEllipse;
        private System.Windows.Forms.RadioButton radioButtonPolygon;
        private System.Windows.Forms.GroupBox groupBoxLDir;
        private LineStylePicker lineStylePickerDir;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownLArea;
        private ColorPicker colorPickerLColor;
        private ColorPicker colorPickerAColor;
        private System.Windows.Forms.RadioButton radioButtonPureColor;
        private System.Windows.Forms.RadioButton radioButtonPicture;
        private System.Windows.Forms.RadioButton radioButtonTransparent;
        private System.Windows.Forms.Panel pageAreaPanel;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownLine;
        private ColorPicker colorPickerLineColor;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnRemoveAllMarks;
        private System.Windows.Forms.Button btnOutputAreaMarks;
        private System.Windows.Forms.Button btnImportAreaMarks;
        private System.Windows.Forms.Button btnOutputAllMarks;
        private System.Windows.Forms.Button btnImportAllMarks;
        private System.Windows.Forms.Button btnOutputLineMarks;
        private System.Windows.Forms.Button btnImportLineMarks;
        private System.Windows.Forms.Button btnOutputPointMarks;
        private System.Windows.Forms.Button btnImportPointMarks;
        private System.Windows.Forms.RadioButton radioButtonLine;
        private System.Windows.Forms.Button btnOutput;

        private System.Windows.Forms.CheckBox checkBoxSelected;
        private System.Windows.Forms.Panel panel2;
        #endregion

        #region 标注
        /// <summary>
        /// 标注区改变时事件处理程序
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void BtnMarkArea_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing, and no MarkArea is built.
            if (MarkAreaStatusChanged != null)
            {
                MarkAreaStatusChanged(GetMarkArea());
            }
        }

        /// <summary>
        /// Builds a new MarkArea from the current control states on every call. If no radio button
        /// in a group is checked, the background falls to picture and the shape falls to ellipse.
        /// </summary>
        private MarkArea GetMarkArea()
        {
            MarkArea m = new MarkArea();
            //标记区背景
            if (radioButtonPureColor.Checked)
                m.markAreaStyle = MarkAreaStyle.MarkAreaStyleWithColor;
            else if (radioButtonTransparent.Checked)
                m.markAreaStyle = MarkAreaStyle.MarkAreaStyleTransparent;
            else
                m.markAreaStyle = MarkAreaStyle.MarkAreaStyleWithPicture;
            //标记样式
            if (radioButtonRectangle.Checked)
                m.markAreaShape = MarkAreaShape.MarkAreaShapeRectangle;
            else if (radioButtonPolygon.Checked)
                m.markAreaShape = MarkAreaShape.MarkAreaShapePolygon;
            else
                m.markAreaShape = MarkAreaShape.MarkAreaShapeEllipse;
            // Only the RGB parts are copied, so the outline and fill are always opaque.
            m.lineColor = Color.FromArgb(colorPickerLColor.Color.R, colorPickerLColor.Color.G, colorPickerLColor.Color.B);
            m.areaColor = Color.FromArgb(colorPickerAColor.Color.R, colorPickerAColor.Color.G, colorPickerAColor.Color.B);
            // The decimal-to-int cast drops any fraction, so 2.7 becomes a pen width of 2.
            m.penWidth = (int)numericUpDownLArea.Value;
            // The picker value is cast straight to DashStyle, so it must be a defined DashStyle
            // member.
            m.dashStyle = (DashStyle)lineStylePickerDir.Value;
            return m;
        }


        private void BtnMarkLine_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing, and GetMarkLine is not called.
            if (MarkLineStatusChanged != null)
            {
                MarkLineStatusChanged(GetMarkLine());
            }
        }

        private void btnMarkLinePointCatch_Click(object sender, EventArgs e)
        {
            if (MarkLinePointCatchStatusChanged != null)
            {
                // Sends only the checkbox state, not any of the style settings.
                MarkLinePointCatchStatusChanged(checkBoxSelected.Checked);
            }
        }

        private MarkLine GetMarkLine()
        {
            // Shape comes from the radio buttons: radioButtonMarkPoint gives an arrow,
            // radioButtonCatchPoint a line, and anything else a dotted line.
            MarkLine m = new MarkLine();
            //航迹线样式
            if (radioButtonMarkPoint.Checked)
                m.markLineShape = MarkLineShape.MarkLineShapeArrow;
            else if (radioButtonCatchPoint.Checked)
                m.markLineShape = MarkLineShape.MarkLineShapeLine;
            else
                m.markLineShape = MarkLineShape.MarkLineShapeDotted;

            // Alpha is dropped, so the line colour is always opaque.
            m.lineColor = Color.FromArgb(colorPickerLineColor.Color.R, colorPickerLineColor.Color.G, colorPickerLineColor.Color.B);
            // The picker value is cast straight to DashStyle, so it must be a defined DashStyle
            // member.
            m.dashStyle = (DashStyle)lineStylePickerLine.Value;
            // The decimal-to-int cast drops any fraction, so a width of 1.5 becomes 1.
            m.penWidth = (int)numericUpDownLine.Value;
            return m;
        }

        /// <summary>
        /// The type argument is not read, so this raises the same point event with the same
        /// settings as the point button.
        /// </summary>
        private void MarkStatusChangedHandler(int type)
        {
            if (MarkPointStatusChanged != null)
            {
                MarkPointStatusChanged(GetMarkPoint());
            }
        }

        private void btnMarkPoint_Click(object sender, EventArgs e)
        {
            if (MarkPointStatusChanged != null)
            {
                MarkPointStatusChanged(GetMarkPoint());
            }
        }

        /// <summary>
        /// Builds a new MarkPoint on every call, so later edits in the panel do not change marks
        /// already handed out.
        /// </summary>
        private MarkPoint GetMarkPoint()
        {
            MarkPoint mp = new MarkPoint();
            // FromArgb with only R, G and B makes the mark fully opaque, whatever alpha the picker
            // holds.
            mp.markColor = Color.FromArgb(colorPickerPoint.Color.R, colorPickerPoint.Color.G, colorPickerPoint.Color.B);
            // Picker indices below 3 map to shape codes 90 to 92, and the rest shift down by 3.
            // For example, 0 gives 90, 2 gives 92, 3 gives 0 and 7 gives 4.
            mp.markShape = ((uint)(markPointPicker.Value < 3 ? 90 + markPointPicker.Value : markPointPicker.Value - 3));
            mp.size = (int)numericUpDownPointSize.Value;
            // The text is taken as typed, so an empty box gives an empty label.
            mp.text = textBoxPointText.Text;
            return mp;
        }

        #endregion
    }
}
