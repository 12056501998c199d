/*
 * Hosts a result map form and a section profile form in a docking container sized to this window.
 * The constructor runs the designer layout first, then docks the map to fill and the section form
 * along the bottom, sharing the map's section manager. Closing this window closes the map form,
 * whose close handler disposes it and messages the owner window.
 */
#pragma warning disable CS0108
#pragma warning disable CA1050

namespace ResultView
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Crom.Controls.Docking;
	using ResultView.Controls;
	using WindowsAPI;

	public partial class ResultFormContainer : Form
	{
		private DockStateSerializer stateSerializer;
		private ResultForm resultForm;
		private SectionForm sectionForm;
		private bool cancelClosing;

		public ResultFormContainer()
		{
			this.InitializeComponent();
			this.InitializeDocking();
		}

		private void InitializeDocking()
		{
			this.resultForm = new ResultForm();
			this.resultForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			// A non-top-level form can be hosted as a child control inside the dock container.
			this.resultForm.TopLevel = false;
			this.resultForm.ShowIcon = false;
			DockableFormInfo dockableFormInfo = this.dockContainer.Add(this.resultForm, zAllowedDock.All, new Guid("00000000-0000-0000-0000-000000000001"));
			this.dockContainer.DockForm(dockableFormInfo, DockStyle.Fill, zDockMode.Inner);
			this.resultForm.FormClosed += new FormClosedEventHandler(this.ResultForm_FormClosed);
			// The section profiles dock below the map and follow the map window's sections.
			this.sectionForm = new SectionForm();
			this.sectionForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.sectionForm.ShowIcon = false;
			this.sectionForm.Height = 260;
			// Set only after resultForm is built, because its sectionManager is read here.
			this.sectionForm.SectionManager = this.resultForm.sectionManager;
			DockableFormInfo sectionFormInfo = this.dockContainer.Add(this.sectionForm, zAllowedDock.All, new Guid("00000000-0000-0000-0000-000000000002"));
			this.dockContainer.DockForm(sectionFormInfo, DockStyle.Bottom, zDockMode.Inner);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!this.resultForm.IsDisposed)
			{
				this.resultForm.Close();
			}
			if (this.cancelClosing)
			{
				e.Cancel = true;
			}
			this.cancelClosing = false;
			base.OnClosing(e);
		}

		private void ResultForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (!this.resultForm.IsDisposed)
			{
				this.resultForm.Dispose();
			}
			// Requires an Owner, since its handle receives this message.
			WinAPI.SendMessage(this.Owner.Handle, 1824U, 0, 0);
		}

		private void ResultFormContainer_SizeChanged(object sender, EventArgs e)
		{
			// The designer sets no Dock or Anchor on the container, so it is resized by hand to
			// match the client area.
			this.dockContainer.ClientSize = this.ClientSize;
		}
	}
}
