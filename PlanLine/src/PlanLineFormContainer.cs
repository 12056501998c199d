/*
 * Hosts one PlanLineMainForm in a docking container inside a maximized window. Each constructor
 * builds the controls, then ConfigureForm turns the main form into a child tool window, docks it
 * to fill the container and hooks its FormClosed event. Closing the hosted form disposes it and
 * messages the owner window.
 */
namespace PlanLine;
using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.Windows.Forms;
using global::Crom.Controls.Docking;
using Survey;
using WindowsAPI;


public partial class PlanLineFormContainer : Form
{
	private DockContainer dockContainer;

	private DockStateSerializer dockStateSerializer;

	private PlanLineMainForm mainForm;

	private bool cancelClosing;

	private IContainer components;

	public PlanLineFormContainer()
	{
		InitializeComponent();
		// ConfigureForm uses dockContainer, so InitializeComponent must run first.
		ConfigureForm();
	}

	public PlanLineFormContainer(PlanLineMainForm planForm)
	{
		InitializeComponent();
		mainForm = planForm;
		ConfigureForm();
	}

	private void ConfigureForm()
	{
		if (mainForm == null)
		{
			mainForm = new PlanLineMainForm();
		}
		mainForm.Bounds = new Rectangle(200, 100, 500, 450);
		mainForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		// A Form must stop being top-level before it can be hosted as a child control.
		mainForm.TopLevel = false;
		mainForm.ShowIcon = false;
		DockableFormInfo dockableFormInfo = dockContainer.Add(mainForm, zAllowedDock.All, new Guid("11111111-2222-3333-4444-555555555555"));
		dockContainer.DockForm(dockableFormInfo, DockStyle.Fill, zDockMode.Inner);
		mainForm.FormClosed += new FormClosedEventHandler(OnMainFormClosed);
	}

	private void OnMainFormClosed(object sender, FormClosedEventArgs e)
	{
		if (!mainForm.IsDisposed)
		{
			mainForm.Dispose();
		}
		// Owner must be set, or reading its Handle throws.
		WinAPI.SendMessage(Owner.Handle, 1824u, 0, 0);
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		if (!mainForm.IsDisposed)
		{
			// This raises the hosted form's FormClosed, so OnMainFormClosed runs before this
			// window finishes closing.
			mainForm.Close();
		}
		if (cancelClosing)
		{
			e.Cancel = true;
		}
		cancelClosing = false;
		base.OnClosing(e);
	}

	private void OnContainerSizeChanged(object sender, EventArgs e)
	{
		// The dock container has no Dock or Anchor set, so it is resized by hand to track the
		// client area.
		dockContainer.ClientSize = ClientSize;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		dockContainer = new DockContainer();
		SuspendLayout();
		dockContainer.BackColor = Color.FromArgb(118, 118, 118);
		dockContainer.Location = new Point(0, 0);
		dockContainer.Name = "PlanLineDockContainer";
		dockContainer.Size = new Size(1317, 605);
		dockContainer.TabIndex = 0;
		AutoScaleDimensions = new SizeF(6f, 12f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(1312, 600);
		Controls.Add(dockContainer);
		Name = "DockContainerForm";
		WindowState = FormWindowState.Maximized;
		SizeChanged += new EventHandler(OnContainerSizeChanged);
		ResumeLayout(false);
	}
}
