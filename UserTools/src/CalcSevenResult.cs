/*
 * Displays seven values from a coordinate parameter object (three shifts, three rotations and a
 * scale) together with the maximum horizontal and vertical residuals. The constructor builds the
 * controls, then writes each value into its own text box as formatted text. Captions and positions
 * come from the form's resources. The OK button closes the dialog with an OK result.
 */
namespace UserTools;

public class CalcSevenResult : HCollector.Controls.SkinForm
{
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.TextBox txt_DX;

	private System.Windows.Forms.TextBox txt_DY;

	private System.Windows.Forms.TextBox txt_DZ;

	private System.Windows.Forms.TextBox txt_WX;

	private System.Windows.Forms.TextBox txt_WY;

	private System.Windows.Forms.TextBox txt_WZ;

	private System.Windows.Forms.TextBox txt_K;

	private System.Windows.Forms.TextBox txt_maxHoriz;

	private System.Windows.Forms.TextBox txt_maxVert;

	private System.Windows.Forms.Button button_OK;

	private System.Windows.Forms.Label label_eastShift;

	private System.Windows.Forms.Label label_northShift;

	private System.Windows.Forms.Label label_upShift;

	private System.Windows.Forms.Label label_rotateX;

	private System.Windows.Forms.Label label_rotateY;

	private System.Windows.Forms.Label label_scaling;

	private System.Windows.Forms.Label label_maxHoriz;

	private System.Windows.Forms.Label label_maxVert;

	private System.Windows.Forms.Label label_rotateZ;

	public CalcSevenResult(QUADATIA.CoordLib.QUADATIASevenPar quadatiaSevenPar, double maxPaneResidual, double maxHeightResidual)
	{
		// This must run first, because the text box fields stay null until it creates them.
		InitializeComponent();
		txt_DX.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.DX, 4);
		txt_DY.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.DY, 4);
		txt_DZ.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.DZ, 4);
		txt_WX.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.sWX, 4);
		txt_WY.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.sWY, 4);
		txt_WZ.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.sWZ, 4);
		txt_K.Text = App.Formatting.NumberFormatter.FormatNumber(quadatiaSevenPar.K, 10);
		txt_maxHoriz.Text = App.Formatting.NumberFormatter.FormatNumber(maxPaneResidual, 4);
		txt_maxVert.Text = App.Formatting.NumberFormatter.FormatNumber(maxHeightResidual, 4);
	}

	private void button_OK_Click(object sender, System.EventArgs e)
	{
		// A caller using ShowDialog receives OK as its return value, and Close then ends the modal
		// loop.
		base.DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		// Components are released only on an explicit Dispose, not during finalization.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// SuspendLayout holds back layout until every control has been configured and added.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserTools.CalcSevenResult));
		this.txt_DX = new System.Windows.Forms.TextBox();
		this.txt_DY = new System.Windows.Forms.TextBox();
		this.txt_DZ = new System.Windows.Forms.TextBox();
		this.txt_WX = new System.Windows.Forms.TextBox();
		this.txt_WY = new System.Windows.Forms.TextBox();
		this.txt_WZ = new System.Windows.Forms.TextBox();
		this.txt_K = new System.Windows.Forms.TextBox();
		this.txt_maxHoriz = new System.Windows.Forms.TextBox();
		this.txt_maxVert = new System.Windows.Forms.TextBox();
		this.button_OK = new System.Windows.Forms.Button();
		this.label_eastShift = new System.Windows.Forms.Label();
		this.label_northShift = new System.Windows.Forms.Label();
		this.label_upShift = new System.Windows.Forms.Label();
		this.label_rotateX = new System.Windows.Forms.Label();
		this.label_rotateY = new System.Windows.Forms.Label();
		this.label_scaling = new System.Windows.Forms.Label();
		this.label_maxHoriz = new System.Windows.Forms.Label();
		this.label_maxVert = new System.Windows.Forms.Label();
		this.label_rotateZ = new System.Windows.Forms.Label();
		base.SuspendLayout();
		this.txt_DX.AcceptsReturn = true;
		resources.ApplyResources(this.txt_DX, "txt_DX");
		this.txt_DX.Name = "txt_DX";
		this.txt_DX.TabStop = false;
		resources.ApplyResources(this.txt_DY, "txt_DY");
		this.txt_DY.Name = "txt_DY";
		this.txt_DZ.AcceptsReturn = true;
		resources.ApplyResources(this.txt_DZ, "txt_DZ");
		this.txt_DZ.Name = "txt_DZ";
		resources.ApplyResources(this.txt_WX, "txt_WX");
		this.txt_WX.Name = "txt_WX";
		resources.ApplyResources(this.txt_WY, "txt_WY");
		this.txt_WY.Name = "txt_WY";
		resources.ApplyResources(this.txt_WZ, "txt_WZ");
		this.txt_WZ.Name = "txt_WZ";
		resources.ApplyResources(this.txt_K, "txt_K");
		this.txt_K.Name = "txt_K";
		resources.ApplyResources(this.txt_maxHoriz, "txt_maxHoriz");
		this.txt_maxHoriz.Name = "txt_maxHoriz";
		resources.ApplyResources(this.txt_maxVert, "txt_maxVert");
		this.txt_maxVert.Name = "txt_maxVert";
		resources.ApplyResources(this.button_OK, "button_OK");
		this.button_OK.ForeColor = System.Drawing.SystemColors.ControlText;
		this.button_OK.Name = "button_OK";
		this.button_OK.UseVisualStyleBackColor = true;
		this.button_OK.Click += new System.EventHandler(button_OK_Click);
		resources.ApplyResources(this.label_eastShift, "label_eastShift");
		this.label_eastShift.Name = "label_eastShift";
		resources.ApplyResources(this.label_northShift, "label_northShift");
		this.label_northShift.Name = "label_northShift";
		resources.ApplyResources(this.label_upShift, "label_upShift");
		this.label_upShift.Name = "label_upShift";
		resources.ApplyResources(this.label_rotateX, "label_rotateX");
		this.label_rotateX.Name = "label_rotateX";
		resources.ApplyResources(this.label_rotateY, "label_rotateY");
		this.label_rotateY.Name = "label_rotateY";
		resources.ApplyResources(this.label_scaling, "label_scaling");
		this.label_scaling.Name = "label_scaling";
		resources.ApplyResources(this.label_maxHoriz, "label_maxHoriz");
		this.label_maxHoriz.Name = "label_maxHoriz";
		resources.ApplyResources(this.label_maxVert, "label_maxVert");
		this.label_maxVert.Name = "label_maxVert";
		resources.ApplyResources(this.label_rotateZ, "label_rotateZ");
		this.label_rotateZ.Name = "label_rotateZ";
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.SystemColors.Control;
		base.Controls.Add(this.label_rotateZ);
		base.Controls.Add(this.label_maxVert);
		base.Controls.Add(this.label_maxHoriz);
		base.Controls.Add(this.label_scaling);
		base.Controls.Add(this.label_rotateY);
		base.Controls.Add(this.label_rotateX);
		base.Controls.Add(this.label_upShift);
		base.Controls.Add(this.label_northShift);
		base.Controls.Add(this.label_eastShift);
		base.Controls.Add(this.button_OK);
		base.Controls.Add(this.txt_maxVert);
		base.Controls.Add(this.txt_maxHoriz);
		base.Controls.Add(this.txt_K);
		base.Controls.Add(this.txt_WZ);
		base.Controls.Add(this.txt_WY);
		base.Controls.Add(this.txt_WX);
		base.Controls.Add(this.txt_DZ);
		base.Controls.Add(this.txt_DY);
		base.Controls.Add(this.txt_DX);
		this.ForeColor = System.Drawing.SystemColors.ControlText;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		this.Name = "CalcSevenResult";
		base.ShowInTaskbar = false;
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
