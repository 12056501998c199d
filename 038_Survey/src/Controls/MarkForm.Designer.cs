using System.Runtime.CompilerServices;
using System.Windows.Forms;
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
			markLayer.MarkSelected += new SurveyLib.MarkLayer.MarkSelectedHandler(OnMarkSelected);
			if (editMark != null)
			{
				OnMarkSelected(editMark);
			}

			panelCaption.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelCaption.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			panelPointStyle.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelPointStyle.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			panelFooter.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelFooter.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			foreach (Control control in panelPointStyle.Controls)
			{
				control.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
				control.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			}

			panelLineStyle.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelLineStyle.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			panelMarkType.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelMarkType.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			foreach (Control control in panelLineStyle.Controls)
			{
				control.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
				control.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			}
			foreach (Control control in panelMarkType.Controls)
			{
				control.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
				control.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			}

			panelAreaStyle.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelAreaStyle.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			panelAreaShape.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelAreaShape.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			panelButtons.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			panelButtons.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			foreach (Control control in panelAreaStyle.Controls)
			{
				control.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
				control.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			}
			foreach (Control control in panelAreaShape.Controls)
			{
				control.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
				control.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			}
			foreach (Control control in panelButtons.Controls)
			{
				control.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
				control.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			}

			tabPageArea.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			tabPageArea.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			tabPageLine.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			tabPageLine.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
			tabPagePoint.BackColor = ThemeManager.GetBackColor(HiMaxSys.themestyle);
			tabPagePoint.ForeColor = ThemeManager.GetForeColor(HiMaxSys.themestyle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginEdit()
		{
			panelMarkType.Enabled = false;
			panelButtons.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndEdit()
		{
			panelMarkType.Enabled = true;
			panelButtons.Enabled = true;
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
			tabMarkType.SelectedTab = tabPagePoint;
			numPointSize.Value = (decimal)e.Size;
			if (e.Rotation < 90u)
			{
				cboPointRotation.SelectedIndex = (int)e.Rotation + 3;
			}
			else
			{
				cboPointRotation.SelectedIndex = (int)e.Rotation - 90;
			}
			cboPointColor.SelectedColor = System.Drawing.Color.FromArgb(e.Color);
			pointStyleBox.SelectedStyle = e.Style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowLine(SurveyLib.MarkLine e)
		{
			tabMarkType.SelectedTab = tabPageLine;
			switch (e.Shape)
			{
				case SurveyLib.MarkLineShape.Straight:
					rdoLineStraight.Checked = true;
					break;
				case SurveyLib.MarkLineShape.Polyline:
					rdoLinePolyline.Checked = true;
					break;
				case SurveyLib.MarkLineShape.Curve:
					rdoLineCurve.Checked = true;
					break;
			}
			numLineWidth.Value = (decimal)e.Width;
			cboLineType.SelectedIndex = (int)e.LineType;
			cboLineColor.SelectedColor = System.Drawing.Color.FromArgb(e.Color);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowArea(SurveyLib.MarkArea e)
		{
			tabMarkType.SelectedTab = tabPageArea;
			switch (e.Style)
			{
				case SurveyLib.MarkAreaStyle.Hatch:
					rdoAreaHatch.Checked = true;
					break;
				case SurveyLib.MarkAreaStyle.Hollow:
					rdoAreaHollow.Checked = true;
					break;
				default:
					rdoAreaSolid.Checked = true;
					break;
			}
			switch (e.Shape)
			{
				case SurveyLib.MarkAreaShape.Rectangle:
					rdoAreaRectangle.Checked = true;
					break;
				case SurveyLib.MarkAreaShape.Circle:
					rdoAreaCircle.Checked = true;
					break;
				default:
					rdoAreaPolygon.Checked = true;
					break;
			}
			numAreaBorderWidth.Value = (decimal)e.BorderWidth;
			numAreaInterval.Value = (decimal)e.Interval;
			cboAreaColor.SelectedColor = System.Drawing.Color.FromArgb(e.Color);
			cboAreaBorderType.SelectedIndex = (int)e.BorderType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tabMarkType_SelectedIndexChanged(object e, System.EventArgs h)
		{
			if (MarkTypeChanged != null)
			{
				MarkTypeChanged((MarkType)tabMarkType.SelectedIndex);
			}
			if (tabMarkType.SelectedIndex == 0)
			{
				if (PointStyleChanged != null)
				{
					PointStyleChanged(GetPointStyle());
				}
			}
			else if (tabMarkType.SelectedIndex == 1)
			{
				if (LineStyleChanged != null)
				{
					LineStyleChanged(GetLineStyle());
				}
			}
			else
			{
				if (AreaStyleChanged != null)
				{
					AreaStyleChanged(GetAreaStyle());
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
