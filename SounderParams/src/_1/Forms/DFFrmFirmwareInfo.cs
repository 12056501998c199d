/*
 * Shows a borderless themed dialog with six caption and value label pairs and one button. The
 * constructor builds the controls and recolours them from the global theme. Load fills every value
 * label with one localized text, and clicking the button overwrites all six with another.
 */
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using System;
using System.Windows.Forms;

namespace SounderParams._1.Forms
{
	public partial class DFFrmFirmwareInfo : SkinForm
	{
		public DFFrmFirmwareInfo()
		{
			this.InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
			// Read after InitializeComponent so it holds the size produced by the designer layout.
			this.defaultSize = this.Size;
			// Only direct children of the group box are recoloured here; the button and group box
			// itself are set separately below.
			foreach (Control control in this.groupBox1.Controls)
			{
				control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			}
			this.okay_button.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.okay_button.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			this.groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			this.groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
		}

		/// <summary>
		/// Only rewrites the value labels; nothing here closes the dialog.
		/// </summary>
		private void okay_button_Click(object sender, EventArgs e)
		{
			this.labelComPortShow.Text = GetLocalizedText(10354);
			this.labelSNShow.Text = GetLocalizedText(10354);
			this.labelTestVersionShow.Text = GetLocalizedText(10354);
			this.labelFirmwareVersionShow.Text = GetLocalizedText(10354);
			this.labelDriverVersionShow.Text = GetLocalizedText(10354);
			this.labelTestTimeShow.Text = GetLocalizedText(10354);
		}

		private void DFFrmharewareInfo_Load(object sender, EventArgs e)
		{
			this.labelComPortShow.Text = GetLocalizedText(10362);
			this.labelSNShow.Text = GetLocalizedText(10362);
			this.labelTestVersionShow.Text = GetLocalizedText(10362);
			this.labelFirmwareVersionShow.Text = GetLocalizedText(10362);
			this.labelDriverVersionShow.Text = GetLocalizedText(10362);
			this.labelTestTimeShow.Text = GetLocalizedText(10362);
		}

		/// <summary>
		/// Shared by the designer code and both handlers to look up display text by numeric id.
		/// </summary>
		internal static string GetLocalizedText(int id)
		{
			return LocalizedText.LocalizedStrings.GetText(id);
		}
	}
}
