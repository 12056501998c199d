/*
 * Hosts a ConnectForm laid over this window's client area. The window sizes itself to the inner
 * form plus the frame border, shows the inner form as an owned window once it is first shown,
 * keeps its position and visibility in step, and closes it before closing itself. DeviceTypeIndex
 * pairs an object with a type string that it uses as its text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DeviceConnect
{
  public class ConnectMainForm : HCollector.Controls.BalloonWindow
  {
    ConnectForm mConnectForm = new ConnectForm();
    bool mShowForm = false;
    private System.ComponentModel.IContainer components = null;

    public ConnectMainForm()
    {
      InitializeComponent();
      this.ClientSize = new Size(mConnectForm.Size.Width + SystemInformation.FrameBorderSize.Width, mConnectForm.Size.Height + SystemInformation.FrameBorderSize.Height);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      // mShowForm stays false until Shown fires, so visibility changes before that do not show the
      // inner form early.
      if ((mConnectForm != null) && mShowForm)
      {
        //连接窗体的显示状态与此窗体保持同步
        mConnectForm.Visible = Visible;
      }

      base.OnVisibleChanged(e);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      if (mConnectForm != null)
      {
        mConnectForm.Close();
        if (!mConnectForm.IsDisposed)
        {
          // If the inner form is still not disposed after Close, closing this window is cancelled
          // and both stay open.
          e.Cancel = true;
        }
      }

      base.OnClosing(e);
    }

    private void ConnectMainForm_Shown(object sender, EventArgs h)
    {
      if (mConnectForm != null)
      {
        mShowForm = true;
        mConnectForm.Owner = this;
        // PointToScreen(new Point()) gives the screen position of this window's client origin, so
        // the inner form sits over the client area.
        mConnectForm.Location = PointToScreen(new Point());
        mConnectForm.Show();
      }
    }

    //设备配置窗口的位置跟随此窗体
    private void ConnectMainForm_LocationChanged(object sender, EventArgs e)
    {
      if (mConnectForm == null)
      {
        return;
      }

      if (Visible)
      {
        mConnectForm.Location = PointToScreen(new Point());
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectMainForm));
      this.SuspendLayout();
      // 
      // ConnectMainForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(81)))), ((int)(((byte)(81)))));
      this.Name = "ConnectMainForm";
      this.LocationChanged += new System.EventHandler(this.ConnectMainForm_LocationChanged);
      this.Shown += new System.EventHandler(this.ConnectMainForm_Shown);
      this.ResumeLayout(false);

    }
		#endregion
	}

  public struct DeviceTypeIndex
  {
    public object Obj;
    public string Type;

    public DeviceTypeIndex(object obj, string type)
    {
      Obj = obj;
      Type = type;
    }

    /// <summary>
    /// Controls that list these values show the Type string as their text.
    /// </summary>
    public override string ToString()
    {
      return this.Type;
    }
  }
}
