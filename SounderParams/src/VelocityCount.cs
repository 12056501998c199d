/*
 * A wizard-style dialog that shows one of three step forms at a time inside groupBox1. All three
 * step forms get the same SounderVelocity object, and the dialog exposes that object's Velocity,
 * HError and LError values. secondButton moves forward and thirdButton moves back. VELOCITYshow
 * tracks the current step, and each move closes the current child form before embedding the next
 * one as a non-top-level form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
	public class VelocityCount : SkinForm
	{
		/// <summary>
		/// Current step: 0 shows VelocityForm1, 1 shows VelocityForm2, 2 shows VelocityForm3.
		/// </summary>
		private int VELOCITYshow = 0;
		/// <summary>
		/// The single instance given to every step form, so values set in one step carry over to
		/// the next and to the three public properties.
		/// </summary>
		private SounderVelocity velocity = new SounderVelocity();
		private List<double> lHZError = new List<double>();
		private List<double> lLZError = new List<double>();
		private Form child;
		private IContainer components;
		private Button secondButton;
		private Button thirdButton;
		private Panel panel1;
		private GroupBox groupBox1;
		public double Velocity
		{
			get { return velocity.Velocity; }
		}
		public double Herror
		{
			get { return velocity.HError; }
		}
		public double Lerror
		{
			get { return velocity.LError; }
		}
		public VelocityCount()
		{
			InitializeComponent();
		}
		private void VelocityCount_Load(object sender, EventArgs e)
		{
			VELOCITYshow = 0;
			thirdButton.Enabled = false;
			VelocityForm1 form = new VelocityForm1(velocity);
			child = form;
			// A form must have TopLevel set to false before it can be added as a child control of
			// groupBox1.
			form.TopLevel = false;
			form.Size = this.groupBox1.Size;
			this.groupBox1.Controls.Add(form);     //添加控件  
			form.Show();
		}

		private void _2VelocityButton_Click(object sender, EventArgs e)
		{
			if (child != null)
				child.Close();
			// Moving from step 0 enables the back button, and moving from step 1 disables forward
			// because step 2 is the last.
			if (VELOCITYshow == 0)
			{
				thirdButton.Enabled = true;
				VELOCITYshow++;
				VelocityForm2 pForm2 = new VelocityForm2(velocity);
				child = pForm2;
				pForm2.TopLevel = false;
				pForm2.Size = this.groupBox1.Size;
				this.groupBox1.Controls.Add(pForm2);   //添加控件  
				pForm2.Show();
			}
			else
				if (VELOCITYshow == 1)
				{
					secondButton.Enabled = false;
					VELOCITYshow++;
					VelocityForm3 pForm3 = new VelocityForm3(velocity);
					child = pForm3;
					pForm3.TopLevel = false;
					pForm3.Size = this.groupBox1.Size;
					this.groupBox1.Controls.Add(pForm3);   //添加控件  
					pForm3.Show();
				}
		}

		private void thirdButton_Click(object sender, EventArgs e)
		{
			if (child != null)
				child.Close();
			// Mirrors the forward handler: going back to step 0 disables back, and leaving step 2
			// re-enables forward.
			if (VELOCITYshow == 1)
			{
				VELOCITYshow--;
				thirdButton.Enabled = false;
				VelocityForm1 pForm = new VelocityForm1(velocity);
				child = pForm;
				pForm.TopLevel = false;
				pForm.Size = this.groupBox1.Size;
				this.groupBox1.Controls.Add(pForm);   //添加控件  
				pForm.Show();
			}
			else
				if (VELOCITYshow == 2)
				{
					secondButton.Enabled = true;
					VELOCITYshow--;
					VelocityForm2 pForm2 = new VelocityForm2(velocity);
					child = pForm2;
					pForm2.TopLevel = false;
					pForm2.Size = this.groupBox1.Size;
					this.groupBox1.Controls.Add(pForm2);   //添加控件  
					pForm2.Show();
				}
		}
		private void cancleButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Maps a numeric id to a string through LocalizedText; used below for the resource keys
		/// and control names.
		/// </summary>
		private static string GetResourceString(int id)
		{
			return (string)LocalizedText.LocalizedStrings.GetString(id);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(VelocityCount));
			this.secondButton = new Button();
			this.thirdButton = new Button();
			this.panel1 = new Panel();
			this.groupBox1 = new GroupBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// secondButton
			// 
			this.secondButton.AccessibleDescription = null;
			this.secondButton.AccessibleName = null;
			resources.ApplyResources(this.secondButton, GetResourceString(3060));
			this.secondButton.BackgroundImage = null;
			this.secondButton.Name = GetResourceString(3060);
			this.secondButton.UseVisualStyleBackColor = true;
			this.secondButton.Click += new EventHandler(this._2VelocityButton_Click);
			// 
			// thirdButton
			// 
			this.thirdButton.AccessibleDescription = null;
			this.thirdButton.AccessibleName = null;
			resources.ApplyResources(this.thirdButton, GetResourceString(3078));
			this.thirdButton.BackgroundImage = null;
			this.thirdButton.Name = GetResourceString(3078);
			this.thirdButton.UseVisualStyleBackColor = true;
			this.thirdButton.Click += new EventHandler(this.thirdButton_Click);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, GetResourceString(16));
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.secondButton);
			this.panel1.Controls.Add(this.thirdButton);
			this.panel1.Font = null;
			this.panel1.Name = GetResourceString(16);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, GetResourceString(3096));
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Font = null;
			this.groupBox1.Name = GetResourceString(3096);
			this.groupBox1.TabStop = false;
			// 
			// VelocityCount
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, GetResourceString(636));
			this.BackgroundImage = null;
			this.Controls.Add(this.panel1);
			this.Icon = null;
			this.Name = GetResourceString(3118);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.VelocityCount_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
