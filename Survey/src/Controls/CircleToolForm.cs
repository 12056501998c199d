/*
 * Sets the operation of a MarkToolForm through a small window of links, reporting every change
 * through the base OnOperationChanged so listeners can react. The move-point and set-point
 * handlers also mark which of their two links is active. The delete handler reports Delete and
 * then closes, while the reset link only closes. Opening the window and calling Reset both run the
 * move-point handler, so the window starts in that mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Survey.Controls
{
	public class CircleToolForm : MarkToolForm
	{
		private LinkLabel settingStart;
		private LinkLabel addBreak;
		private LinkLabel deleteBreak;
		private LinkLabel resetBreak;

		public CircleToolForm()
		{
			InitializeComponent();
		}

		//重置
		public override void Reset()
		{
			// Passes a placeholder sender and a new link because the handler reads neither, so
			// reset goes back to moving a point exactly as a click on the settingStart link would.
			settingStart_LinkClicked(new Object(), new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
		}

		private void settingStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			currentOperation = Operation.MovePoint;
			// Only one of the two mode links is ever marked as visited, which shows the active
			// mode.
			settingStart.LinkVisited = true;
			addBreak.LinkVisited = false;
			base.OnOperationChanged();
		}

		private void deletePoint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			currentOperation = Operation.DeletePoint;
			// With both marks cleared, no mode link appears active while points are being deleted.
			settingStart.LinkVisited = false;
			addBreak.LinkVisited = false;
			base.OnOperationChanged();
		}

		private void addBreak_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			currentOperation = Operation.SetPoint;
			settingStart.LinkVisited = false;
			addBreak.LinkVisited = true;
			base.OnOperationChanged();
		}

		private void deleteBreak_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			currentOperation = Operation.Delete;
			// Listeners must hear about Delete before Close, or the form closes without reporting
			// the deletion.
			base.OnOperationChanged();
			this.Close();
		}

		/// <summary>
		/// Closes without setting an operation or raising OnOperationChanged, so listeners keep the
		/// last reported mode.
		/// </summary>
		private void resetBreak_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.Close();
		}

		private void CancelOperation_LinkClicked(object sender, EventArgs e)
		{
			// The Load event is wired here, so opening the window also starts in move-point mode.
			settingStart_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Each link takes its text and layout from the form's resources under the same key it uses
		/// as its Name, and layout stays suspended until all links are added.
		/// </summary>
		private void InitializeComponent()
		{
			//资源
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircleToolForm));

			//实例化
			this.settingStart = new System.Windows.Forms.LinkLabel();
			this.addBreak = new System.Windows.Forms.LinkLabel();
			this.deleteBreak = new System.Windows.Forms.LinkLabel();
			this.resetBreak = new System.Windows.Forms.LinkLabel();

			this.SuspendLayout();
			//
			// settingStart
			//
            this.settingStart.AccessibleDescription = null;
            this.settingStart.AccessibleName = null;
			resources.ApplyResources(this.settingStart, "设置起始点");
            this.settingStart.Font = null;
            this.settingStart.Name = "设置起始点";
			this.settingStart.TabStop = true;
            this.settingStart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.settingStart_LinkClicked);
			//
			// addBreak
			//
            this.addBreak.AccessibleDescription = null;
            this.addBreak.AccessibleName = null;
			resources.ApplyResources(this.addBreak, "添加断点");
            this.addBreak.Font = null;
            this.addBreak.Name = "添加断点";
			this.addBreak.TabStop = true;
            this.addBreak.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addBreak_LinkClicked);
			//
			// deleteBreak
			//
            this.deleteBreak.AccessibleDescription = null;
            this.deleteBreak.AccessibleName = null;
			resources.ApplyResources(this.deleteBreak, "删除断点");
            this.deleteBreak.Font = null;
            this.deleteBreak.Name = "删除断点";
			this.deleteBreak.TabStop = true;
            this.deleteBreak.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deleteBreak_LinkClicked);
			//
			// resetBreak
			//
            this.resetBreak.AccessibleDescription = null;
            this.resetBreak.AccessibleName = null;
			resources.ApplyResources(this.resetBreak, "重置断点");
            this.resetBreak.Font = null;
            this.resetBreak.Name = "重置断点";
			this.resetBreak.TabStop = true;
            this.resetBreak.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.resetBreak_LinkClicked);
			//
			// CircleToolForm
			//
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
			this.Controls.Add(this.resetBreak);
			this.Controls.Add(this.deleteBreak);
			this.Controls.Add(this.addBreak);
			this.Controls.Add(this.settingStart);
            this.Icon = null;
			this.Name = "CircleToolForm";
            this.Load += new System.EventHandler(this.CancelOperation_LinkClicked);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
