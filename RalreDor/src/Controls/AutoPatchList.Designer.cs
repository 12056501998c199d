namespace RalreDor.Controls
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public partial class AutoPatchList : Form
  {
    private IContainer components = (IContainer) null;
    private GroupBox _groupBox;
    private DataGridView _dgvPatchList;
    private Label label2;
    private TextBox _txbRedistFiles;
    private TextBox _txbTargetDir;
    private Label label3;
    private Label label1;
    private TextBox _txbSourceDir;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this._groupBox = new GroupBox();
      this._dgvPatchList = new DataGridView();
      this.label2 = new Label();
      this._txbRedistFiles = new TextBox();
      this._txbTargetDir = new TextBox();
      this.label3 = new Label();
      this.label1 = new Label();
      this._txbSourceDir = new TextBox();
      this._groupBox.SuspendLayout();
      ((ISupportInitialize) this._dgvPatchList).BeginInit();
      this.SuspendLayout();
      this._groupBox.Controls.Add((Control) this._dgvPatchList);
      this._groupBox.Location = new Point(12, 12);
      this._groupBox.Name = "_groupBox";
      this._groupBox.Size = new Size(662, 404);
      this._groupBox.TabIndex = 0;
      this._groupBox.TabStop = false;
      this._groupBox.Text = "补丁文件列表";
      this._dgvPatchList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._dgvPatchList.Location = new Point(6, 22);
      this._dgvPatchList.Name = "_dgvPatchList";
      ((DataGridViewRow) this._dgvPatchList.RowTemplate).Height = 23;
      this._dgvPatchList.Size = new Size(650, 376);
      this._dgvPatchList.TabIndex = 0;
      this.label2.AutoSize = true;
      this.label2.Location = new Point(695, 109);
      this.label2.Name = "label2";
      this.label2.Size = new Size(68, 17);
      this.label2.TabIndex = 1;
      this.label2.Text = "附加文件：";
      this._txbRedistFiles.Location = new Point(769, 106);
      this._txbRedistFiles.Name = "_txbRedistFiles";
      this._txbRedistFiles.Size = new Size(121, 23);
      this._txbRedistFiles.TabIndex = 2;
      this._txbTargetDir.Location = new Point(769, 70);
      this._txbTargetDir.Name = "_txbTargetDir";
      this._txbTargetDir.Size = new Size(121, 23);
      this._txbTargetDir.TabIndex = 3;
      this.label3.AutoSize = true;
      this.label3.Location = new Point(695, 73);
      this.label3.Name = "label3";
      this.label3.Size = new Size(68, 17);
      this.label3.TabIndex = 4;
      this.label3.Text = "目标目录：";
      this.label1.AutoSize = true;
      this.label1.Location = new Point(695, 37);
      this.label1.Name = "label1";
      this.label1.Size = new Size(68, 17);
      this.label1.TabIndex = 5;
      this.label1.Text = "源文件夹：";
      this._txbSourceDir.Location = new Point(769, 34);
      this._txbSourceDir.Name = "_txbSourceDir";
      this._txbSourceDir.Size = new Size(121, 23);
      this._txbSourceDir.TabIndex = 6;
      this.AutoScaleDimensions = new SizeF(7f, 17f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(902, 428);
      this.Controls.Add((Control) this._txbSourceDir);
      this.Controls.Add((Control) this.label1);
      this.Controls.Add((Control) this.label3);
      this.Controls.Add((Control) this._txbTargetDir);
      this.Controls.Add((Control) this._txbRedistFiles);
      this.Controls.Add((Control) this.label2);
      this.Controls.Add((Control) this._groupBox);
      this.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Margin = new Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AutoPatchList";
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "自动生成补丁文件列表";
      this._groupBox.ResumeLayout(false);
      ((ISupportInitialize) this._dgvPatchList).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
