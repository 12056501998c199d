/*
 * A dialog that collects two survey line names from drop-down lists and four coordinates from text
 * boxes. Each combo box's SelectedIndexChanged handler copies the selected text into goLine or
 * inputBackLine, so those fields follow the current choices. The OK handler requires the two lines
 * to differ and no box to read exactly "0". It then parses the boxes into start and end points,
 * raises SelectLine and closes the form. Cancel closes the form without raising the event.
 */
namespace DataCorrect.DelayCorrect
{
    using HCollector;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that picks an outbound and a return survey line plus start and end points, and
    /// reports them through SelectLine.
    /// </summary>
    public class OpenFileForm : Form
    {
        // Fields
        private string goLine;
        private IContainer components;
        private string inputBackLine;
        private ComboBox inputBackLineComboBox;
        private PointF inputEndPoint;
        private PointF inputStartPoint;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox lineSelectComboBox;
        private GroupBox lineSelectGroupBox;
        private TextBox lineSelectOCoorTextBox;
        private TextBox lineSelectXCoorTextBox;
        private TextBox lineSelectYCoorTextBox;
        private TextBox lineSelectYLineTextBox;
        private Label label22;
        private GroupBox SelectLineBoxGroupBox;
        private Button button1;
        private Button button2;
        private Label label9;
        private Label label12;
        private Label label13;
        private Label label17;
        /// <summary>
        /// Raised at most once per successful OK, with the outbound line, return line, start point
        /// and end point in that order.
        /// </summary>
        public event SelectLineEventHandler SelectLine;

        // Methods
        public OpenFileForm()
        {
            this.InitializeComponent();
            // With this constructor the combo boxes stay empty, so both fields remain "" and
            // equal, and OK never gets past its inequality check.
            this.goLine = "";
            this.inputBackLine = "";
        }

        public OpenFileForm(string[] surveyLines)
        {
            goLine = "";
            inputBackLine = "";
            // Must run before AddRange, because it creates the combo boxes and wires the
            // SelectedIndexChanged handlers that the SelectedIndex assignments below rely on.
            InitializeComponent();
            this.lineSelectComboBox.Items.AddRange(surveyLines);
            // Setting SelectedIndex raises SelectedIndexChanged, which overwrites goLine and
            // inputBackLine with the first item. Both lines therefore start equal, and OK does
            // nothing until one choice changes. An empty surveyLines array makes this assignment
            // throw.
            lineSelectComboBox.SelectedIndex = 0;
            inputBackLineComboBox.Items.AddRange(surveyLines);
            inputBackLineComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The components container is disposed only on explicit disposal; the base call then
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources through ApplyResources. Only
        /// drop-down style, event wiring and which controls sit in which group box are set in code.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenFileForm));
            this.lineSelectComboBox = new ComboBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.inputBackLineComboBox = new ComboBox();
            this.lineSelectGroupBox = new GroupBox();
            this.label9 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label17 = new Label();
            this.lineSelectOCoorTextBox = new TextBox();
            this.lineSelectYCoorTextBox = new TextBox();
            this.lineSelectYLineTextBox = new TextBox();
            this.lineSelectXCoorTextBox = new TextBox();
            this.label22 = new Label();
            this.SelectLineBoxGroupBox = new GroupBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.lineSelectGroupBox.SuspendLayout();
            this.SelectLineBoxGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lineSelectComboBox
            // 
            this.lineSelectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lineSelectComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.lineSelectComboBox, "lineSelectComboBox");
            this.lineSelectComboBox.Name = "lineSelectComboBox";
            this.lineSelectComboBox.SelectedIndexChanged += new EventHandler(this.lineSelectComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // inputBackLineComboBox
            // 
            this.inputBackLineComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inputBackLineComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.inputBackLineComboBox, "inputBackLineComboBox");
            this.inputBackLineComboBox.Name = "inputBackLineComboBox";
            this.inputBackLineComboBox.SelectedIndexChanged += new EventHandler(this.inputBackLineComboBox_SelectedIndexChanged);
            // 
            // lineSelectGroupBox
            // 
            this.lineSelectGroupBox.Controls.Add(this.label9);
            this.lineSelectGroupBox.Controls.Add(this.label12);
            this.lineSelectGroupBox.Controls.Add(this.label13);
            this.lineSelectGroupBox.Controls.Add(this.label17);
            this.lineSelectGroupBox.Controls.Add(this.lineSelectOCoorTextBox);
            this.lineSelectGroupBox.Controls.Add(this.lineSelectYCoorTextBox);
            this.lineSelectGroupBox.Controls.Add(this.lineSelectYLineTextBox);
            this.lineSelectGroupBox.Controls.Add(this.lineSelectXCoorTextBox);
            this.lineSelectGroupBox.Controls.Add(this.label22);
            this.lineSelectGroupBox.Controls.Add(this.label3);
            resources.ApplyResources(this.lineSelectGroupBox, "lineSelectGroupBox");
            this.lineSelectGroupBox.Name = "lineSelectGroupBox";
            this.lineSelectGroupBox.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // lineSelectOCoorTextBox
            // 
            resources.ApplyResources(this.lineSelectOCoorTextBox, "lineSelectOCoorTextBox");
            this.lineSelectOCoorTextBox.Name = "lineSelectOCoorTextBox";
            // 
            // lineSelectYCoorTextBox
            // 
            resources.ApplyResources(this.lineSelectYCoorTextBox, "lineSelectYCoorTextBox");
            this.lineSelectYCoorTextBox.Name = "lineSelectYCoorTextBox";
            // 
            // lineSelectYLineTextBox
            // 
            resources.ApplyResources(this.lineSelectYLineTextBox, "lineSelectYLineTextBox");
            this.lineSelectYLineTextBox.Name = "lineSelectYLineTextBox";
            // 
            // lineSelectXCoorTextBox
            // 
            resources.ApplyResources(this.lineSelectXCoorTextBox, "lineSelectXCoorTextBox");
            this.lineSelectXCoorTextBox.Name = "lineSelectXCoorTextBox";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // SelectLineBoxGroupBox
            // 
            this.SelectLineBoxGroupBox.Controls.Add(this.inputBackLineComboBox);
            this.SelectLineBoxGroupBox.Controls.Add(this.lineSelectComboBox);
            this.SelectLineBoxGroupBox.Controls.Add(this.label1);
            this.SelectLineBoxGroupBox.Controls.Add(this.label2);
            resources.ApplyResources(this.SelectLineBoxGroupBox, "SelectLineBoxGroupBox");
            this.SelectLineBoxGroupBox.Name = "SelectLineBoxGroupBox";
            this.SelectLineBoxGroupBox.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // OpenFileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.SelectLineBoxGroupBox);
            this.Controls.Add(this.lineSelectGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "OpenFileForm";
            this.lineSelectGroupBox.ResumeLayout(false);
            this.lineSelectGroupBox.PerformLayout();
            this.SelectLineBoxGroupBox.ResumeLayout(false);
            this.SelectLineBoxGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        // Handlers
        private void button1_Click(object sender, EventArgs e)
        {
            // Outbound and return lines must differ; an equal choice leaves the dialog open.
            if (goLine != inputBackLine)
            {
                // A parse failure here, or an exception thrown by a SelectLine handler, lands in
                // the empty catch below, so the dialog simply stays open with no message.
                try
                {
                    // Only text that is exactly "0" is rejected, so "0.0" or "00" passes. Empty
                    // text also passes this test, then makes float.Parse throw.
                    if ((lineSelectXCoorTextBox.Text == "0" || lineSelectYCoorTextBox.Text == "0") || (lineSelectYLineTextBox.Text == "0" || lineSelectOCoorTextBox.Text == "0"))
                    {
                        return;
                    }
                    // End point takes X from the YLine box and Y from the OCoor box; float.Parse
                    // follows the current culture, so "1,5" or "1.5" depends on regional settings.
                    inputEndPoint = new PointF(float.Parse(lineSelectYLineTextBox.Text), float.Parse(lineSelectOCoorTextBox.Text));
                    inputStartPoint = new PointF(float.Parse(lineSelectXCoorTextBox.Text), float.Parse(lineSelectYCoorTextBox.Text));
                    // Raised before Close, so handlers run while the form is still open and see
                    // the chosen values.
                    SelectLine(goLine, inputBackLine, inputStartPoint, inputEndPoint);
                    base.Close();
                }
                catch
                {
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closing here skips SelectLine entirely, so subscribers get no callback on cancel.
            base.Close();
        }

        private void inputBackLineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also runs during the constructor's SelectedIndex assignment, so the field
            // already holds the first item before the form is shown.
            this.inputBackLine = this.inputBackLineComboBox.SelectedItem.ToString();
        }

        private void lineSelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text, not its index, is what gets passed on to SelectLine.
            this.goLine = this.lineSelectComboBox.SelectedItem.ToString();
        }

        // Nested Types
        public delegate void SelectLineEventHandler(string goLine, string backLine, PointF startPoint, PointF endPoint);
    }
}
