using System.ComponentModel;
using System.Windows.Forms;
using HCollector.Controls;

namespace UserTools;
public partial class UnitConversion : Form
{
    private IContainer components;

    private Button Calculate;

    private Label labelControl1;

    private ComboBox Type_value;

    private Label labelControl2;

    private ComboBox From_value;

    private Label labelControl3;

    private Label labelControl5;

    private ComboBox To_value;

    private Label labelControl6;

    private CoordTextBox SourceCoord;

    private CoordTextBox ResultCoord;

    private NumericUpDown SourceValue;

    private NumericUpDown ResultValue;

    private void InitializeComponent()
    {
        this.Type_value = new ComboBox();
        this.From_value = new ComboBox();
        this.To_value = new ComboBox();
        this.labelControl1 = new Label();
        this.labelControl2 = new Label();
        this.labelControl3 = new Label();
        this.labelControl5 = new Label();
        this.labelControl6 = new Label();
        this.SourceValue = new NumericUpDown();
        this.ResultValue = new NumericUpDown();
        this.SourceCoord = new CoordTextBox();
        this.ResultCoord = new CoordTextBox();
        this.Calculate = new Button();
        ((ISupportInitialize)this.SourceValue).BeginInit();
        ((ISupportInitialize)this.ResultValue).BeginInit();
        this.SuspendLayout();
        this.labelControl1.Text = "Type";
        this.labelControl1.Location = new System.Drawing.Point(12, 15);
        this.labelControl1.AutoSize = true;
        this.Type_value.DropDownStyle = ComboBoxStyle.DropDownList;
        this.Type_value.Location = new System.Drawing.Point(90, 12);
        this.Type_value.Size = new System.Drawing.Size(180, 21);
        this.Type_value.SelectedIndexChanged += new System.EventHandler(this.Type_value_SelectedIndexChanged);
        this.labelControl2.Text = "From";
        this.labelControl2.Location = new System.Drawing.Point(12, 45);
        this.labelControl2.AutoSize = true;
        this.From_value.DropDownStyle = ComboBoxStyle.DropDownList;
        this.From_value.Location = new System.Drawing.Point(90, 42);
        this.From_value.Size = new System.Drawing.Size(180, 21);
        this.From_value.SelectedIndexChanged += new System.EventHandler(this.From_value_SelectedIndexChanged);
        this.labelControl3.Text = "Value";
        this.labelControl3.Location = new System.Drawing.Point(12, 75);
        this.labelControl3.AutoSize = true;
        foreach (NumericUpDown box in new NumericUpDown[] { this.SourceValue, this.ResultValue })
        {
            box.DecimalPlaces = 6;
            box.Maximum = 1000000000000m;
            box.Minimum = -1000000000000m;
            box.Size = new System.Drawing.Size(180, 21);
        }
        this.SourceValue.Location = new System.Drawing.Point(90, 72);
        this.SourceCoord.Location = new System.Drawing.Point(90, 72);
        this.labelControl5.Text = "To";
        this.labelControl5.Location = new System.Drawing.Point(12, 105);
        this.labelControl5.AutoSize = true;
        this.To_value.DropDownStyle = ComboBoxStyle.DropDownList;
        this.To_value.Location = new System.Drawing.Point(90, 102);
        this.To_value.Size = new System.Drawing.Size(180, 21);
        this.To_value.SelectedIndexChanged += new System.EventHandler(this.To_value_SelectedIndexChanged);
        this.labelControl6.Text = "Result";
        this.labelControl6.Location = new System.Drawing.Point(12, 135);
        this.labelControl6.AutoSize = true;
        this.ResultValue.Location = new System.Drawing.Point(90, 132);
        this.ResultCoord.Location = new System.Drawing.Point(90, 132);
        foreach (CoordTextBox box in new CoordTextBox[] { this.SourceCoord, this.ResultCoord })
        {
            box.AngleType = AngleFormat.DegMinSec;
            box.UnitType = UnitFormat.DMS;
            box.DecimalPlaces = 4;
            box.Size = new System.Drawing.Size(180, 21);
            box.Visible = false;
        }
        this.Calculate.Text = "Calculate";
        this.Calculate.Location = new System.Drawing.Point(90, 165);
        this.Calculate.Click += new System.EventHandler(this.Calculate_Click);
        this.AutoScaleMode = AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(290, 200);
        this.Controls.AddRange(new Control[]
        {
            this.labelControl1, this.Type_value, this.labelControl2, this.From_value, this.labelControl3, this.SourceValue, this.SourceCoord,
            this.labelControl5, this.To_value, this.labelControl6, this.ResultValue, this.ResultCoord, this.Calculate
        });
        this.FormBorderStyle = FormBorderStyle.None;
        this.Name = "UnitConversion";
        this.ShowInTaskbar = false;
        ((ISupportInitialize)this.SourceValue).EndInit();
        ((ISupportInitialize)this.ResultValue).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
