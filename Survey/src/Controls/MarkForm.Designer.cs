using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;

namespace Survey.Controls
{
	public partial class MarkForm : System.Windows.Forms.Form
	{
		public event MarkOperationHandler MarkOperationChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarkForm(SurveyLib.MarkLayer layer, SurveyLib.Mark editMark)
		{
			InitializeComponent();
			markLayer = layer;
			markLayer.MarkSelected += new SurveyLib.MarkSelectedHandler(OnMarkSelected);
			if (editMark != null)
			{
				OnMarkSelected(editMark);
			}

			mainPanel.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			mainPanel.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			buttonPanel.BackColor = HiMaxSys.themestyle.Backgroudcolor;
			buttonPanel.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			foreach (Control control in buttonPanel.Controls)
			{
				control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
			}
			foreach (TabPage page in tabControl.TabPages)
			{
				page.BackColor = HiMaxSys.themestyle.Backgroudcolor;
				page.ForeColor = HiMaxSys.themestyle.Text_forecolor;
				foreach (Control control in page.Controls)
				{
					control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
					control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
				}
			}
		}

		/// <summary>The map window the marks are drawn on.</summary>
		public Form PdaWindow { get; set; }

		/// <summary>The map window ends its mark editing: the panel stops following the mark layer.</summary>
		public void PrepareDispose()
		{
			markLayer.MarkSelected -= new SurveyLib.MarkSelectedHandler(OnMarkSelected);
			EndEdit();
		}

		/// <summary>Once shown and hooked up by the map window (which hooks it after Show), the panel hands it its mark type and style.</summary>
		protected override void OnShown(System.EventArgs e)
		{
			base.OnShown(e);
			BeginInvoke(new System.EventHandler(tabMarkType_SelectedIndexChanged), this, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginEdit()
		{
			buttonPanel.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndEdit()
		{
			buttonPanel.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMarkSelected(SurveyLib.Mark e)
		{
			if (e.GetType() == typeof(SurveyLib.MarkPoint))
			{
				ShowPoint((SurveyLib.MarkPoint)e);
			}
			else if (e.GetType() == typeof(SurveyLib.MarkLine))
			{
				ShowLine((SurveyLib.MarkLine)e);
			}
			else
			{
				ShowArea((SurveyLib.MarkArea)e);
			}
			BeginEdit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPoint(SurveyLib.MarkPoint e)
		{
			tabControl.SelectedTab = pointTabPage;
			pointSizeUpDown.Value = (decimal)e.Scale;
			if (e.MarkType < 90u)
			{
				markPicker.SelectedIndex = (int)e.MarkType + 3;
			}
			else
			{
				markPicker.SelectedIndex = (int)e.MarkType - 90;
			}
			pointColorPicker.Color = ColorTranslator.FromWin32(e.MarkColor);
			pointTextBox.Text = e.Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowLine(SurveyLib.MarkLine e)
		{
			tabControl.SelectedTab = lineTabPage;
			switch (e.ShapeType)
			{
				case SurveyLib.MarkLineShape.PolyLine:
					lineTypeRadioButton1.Checked = true;
					break;
				case SurveyLib.MarkLineShape.Circle:
					lineTypeRadioButton2.Checked = true;
					break;
				case SurveyLib.MarkLineShape.Curve:
					lineTypeRadioButton3.Checked = true;
					break;
			}
			lineWidthUpDown.Value = (decimal)e.LineWidth;
			lineStylePicker.SelectedIndex = (int)e.LineStyle;
			lineColorPicker.Color = ColorTranslator.FromWin32(e.LineColor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowArea(SurveyLib.MarkArea e)
		{
			tabControl.SelectedTab = areaTabPage;
			switch (e.AreaStyle)
			{
				case SurveyLib.MarkAreaStyle.UnFill:
					fillRadioButton1.Checked = true;
					break;
				case SurveyLib.MarkAreaStyle.Solid:
					fillRadioButton2.Checked = true;
					break;
				default:
					fillRadioButton3.Checked = true;
					break;
			}
			switch (e.ShapeType)
			{
				case SurveyLib.MarkAreaShape.Rectangle:
					areaTypeRadioButton2.Checked = true;
					break;
				case SurveyLib.MarkAreaShape.Circle:
					areaTypeRadioButton3.Checked = true;
					break;
				default:
					areaTypeRadioButton1.Checked = true;
					break;
			}
			borderWidthUpDown.Value = (decimal)e.LineWidth;
			fillColorPicker.Color = ColorTranslator.FromWin32(e.ColorArea);
			borderColorPicker.Color = ColorTranslator.FromWin32(e.ColorLine);
			borderStylePicker.SelectedIndex = (int)e.LineStyle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tabMarkType_SelectedIndexChanged(object e, System.EventArgs h)
		{
			if (MarkTypeChanged != null)
			{
				MarkTypeChanged((MarkType)tabControl.SelectedIndex);
			}
			if (tabControl.SelectedIndex == 0)
			{
				if (MarkPointStatusChanged != null)
				{
					MarkPointStatusChanged(GetMarkPoint());
				}
			}
			else if (tabControl.SelectedIndex == 1)
			{
				if (MarkLineStatusChanged != null)
				{
					MarkLineStatusChanged(GetMarkLine());
				}
			}
			else
			{
				if (MarkAreaStatusChanged != null)
				{
					MarkAreaStatusChanged(GetMarkArea());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAdd_Click(object e, System.EventArgs h)
		{
			if (MarkOperationChanged != null)
			{
				MarkOperationChanged(MarkOperation.Add, default(Collector.PointXY));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnEdit_Click(object e, System.EventArgs h)
		{
			if (MarkOperationChanged != null)
			{
				MarkOperationChanged(MarkOperation.Edit, default(Collector.PointXY));
			}
		}
	}
}
