using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
  public partial class CoordSetCE : UserControl
  {
    
    private void ShowConvertPara()
    {
      switch ((Coord.ConvertEnum) cmbTransMode.SelectedIndex)
      {
        case Coord.ConvertEnum.Without:
          break;
        case Coord.ConvertEnum.Bursa:
        case Coord.ConvertEnum.Molodensky:
        case Coord.ConvertEnum.FourPara:
          ctlSevenEditor.SPara7 = datumPar.SPs;
          ctlSevenEditor.Show2UI();
          break;
        case Coord.ConvertEnum.PolyRegression:
          ctlPolyRegressionEditor.PolyRegression = datumPar.PolyRegression;
          ctlPolyRegressionEditor.Show2UI();
          break;
      }
    }
    
    private void ShowPlanePara()
    {
      this.lvPlanePar.Visible = false;
      this.ctlPolyFitEditor.Visible = false;
      this.lblXYGrid.Visible = false;
      this.cmbXYGridFile.Visible = false;
      switch ((Coord.PaneEnum) cmbPlaneMode.SelectedIndex)
      {
        case Coord.PaneEnum.Without:
          break;
        case Coord.PaneEnum.FourPara:
          this.lvPlanePar.Items[0].SubItems[1].Text = this.datumPar.FPs.DX.ToString();
          this.lvPlanePar.Items[1].SubItems[1].Text = this.datumPar.FPs.DY.ToString();
          this.lvPlanePar.Items[2].SubItems[1].Text = this.datumPar.FPs.szT;
          this.lvPlanePar.Items[3].SubItems[1].Text = this.datumPar.FPs.K.ToString();
          this.lvPlanePar.Visible = true;
          break;
        case Coord.PaneEnum.TFourPara:
          this.lvPlanePar.Items[0].SubItems[1].Text = this.datumPar.TFPs.DX.ToString();
          this.lvPlanePar.Items[1].SubItems[1].Text = this.datumPar.TFPs.DY.ToString();
          this.lvPlanePar.Items[2].SubItems[1].Text = this.datumPar.TFPs.szT;
          this.lvPlanePar.Items[3].SubItems[1].Text = this.datumPar.TFPs.K.ToString();
          this.lvPlanePar.Items[4].SubItems[1].Text = this.datumPar.TFPs.X0.ToString();
          this.lvPlanePar.Items[5].SubItems[1].Text = this.datumPar.TFPs.Y0.ToString();
          this.lvPlanePar.Visible = true;
          break;
        case Coord.PaneEnum.XYGrid:
          this.lvPlanePar.Visible = true;
          this.lblXYGrid.Visible = true;
          this.cmbXYGridFile.Visible = true;
          break;
        case Coord.PaneEnum.FFourPara:
          this.lvPlanePar.Items[0].SubItems[1].Text = this.datumPar.FFPs.DX.ToString();
          this.lvPlanePar.Items[1].SubItems[1].Text = this.datumPar.FFPs.DY.ToString();
          this.lvPlanePar.Items[2].SubItems[1].Text = this.datumPar.FFPs.szT;
          this.lvPlanePar.Items[3].SubItems[1].Text = this.datumPar.FFPs.K.ToString();
          this.lvPlanePar.Items[4].SubItems[1].Text = this.datumPar.FFPs.X0.ToString();
          this.lvPlanePar.Items[5].SubItems[1].Text = this.datumPar.FFPs.Y0.ToString();
          this.lvPlanePar.Visible = true;
          break;
        case Coord.PaneEnum.PolyFit:
          this.ctlPolyFitEditor.PolyFit = this.datumPar.PolyFit;
          this.ctlPolyFitEditor.Show2UI();
          this.ctlPolyFitEditor.Visible = true;
          break;
      }
    }
    
    private void ShowHeightFixPara()
    {
      try
      {
        if (this.cmbHeightType.SelectedIndex != 1)
          return;
        switch ((Coord.HFixEnum) this.cmbHFix.SelectedIndex)
        {
          case Coord.HFixEnum.Constant:
            if (this.lvHeightPar.Items.Count > 0)
              this.lvHeightPar.Items[0].SubItems[1].Text = this.datumPar.HPs.A.ToString();
            break;
          case Coord.HFixEnum.Plane:
            if (this.lvHeightPar.Items.Count > 0)
            {
              this.lvHeightPar.Items[0].SubItems[1].Text = this.datumPar.HPs.A.ToString();
              this.lvHeightPar.Items[1].SubItems[1].Text = this.datumPar.HPs.B.ToString();
              this.lvHeightPar.Items[2].SubItems[1].Text = this.datumPar.HPs.C.ToString();
            }
            break;
          case Coord.HFixEnum.Surface:
            if (this.lvHeightPar.Items.Count > 0)
            {
              this.lvHeightPar.Items[0].SubItems[1].Text = this.datumPar.HPs.A.ToString();
              this.lvHeightPar.Items[1].SubItems[1].Text = this.datumPar.HPs.B.ToString();
              this.lvHeightPar.Items[2].SubItems[1].Text = this.datumPar.HPs.C.ToString();
              this.lvHeightPar.Items[3].SubItems[1].Text = this.datumPar.HPs.D.ToString();
              this.lvHeightPar.Items[4].SubItems[1].Text = this.datumPar.HPs.E.ToString();
              this.lvHeightPar.Items[5].SubItems[1].Text = this.datumPar.HPs.F.ToString();
            }
            break;
        }
      }
      catch
      {
      }
    }
    
    private void ShowXYGridPara()
    {
      this.lvPlanePar.Items[0].SubItems[1].Text = this.datumPar.pXYGrid.XZero.ToString();
      this.lvPlanePar.Items[1].SubItems[1].Text = this.datumPar.pXYGrid.a.ToString();
      this.lvPlanePar.Items[2].SubItems[1].Text = this.datumPar.pXYGrid.c.ToString();
      this.lvPlanePar.Items[3].SubItems[1].Text = this.datumPar.pXYGrid.b.ToString();
      this.lvPlanePar.Items[4].SubItems[1].Text = this.datumPar.pXYGrid.d0.ToString();
      this.lvPlanePar.Items[5].SubItems[1].Text = this.datumPar.pXYGrid.f.ToString();
      this.lvPlanePar.Items[6].SubItems[1].Text = this.datumPar.pXYGrid.dXInRad.ToString();
      this.lvPlanePar.Items[7].SubItems[1].Text = this.datumPar.pXYGrid.dDegOffset.ToString();
      this.lvPlanePar.Items[8].SubItems[1].Text = this.datumPar.pXYGrid.dPreScale.ToString();
      this.lvPlanePar.Refresh();
    }
    
    private void ShowHFixGridPara()
    {
      this.lvHeightPar.Items[0].SubItems[1].Text = this.datumPar.pHFixGrid.XZero.ToString();
      this.lvHeightPar.Items[1].SubItems[1].Text = this.datumPar.pHFixGrid.a.ToString();
      this.lvHeightPar.Items[2].SubItems[1].Text = this.datumPar.pHFixGrid.c.ToString();
      this.lvHeightPar.Items[3].SubItems[1].Text = this.datumPar.pHFixGrid.b.ToString();
      this.lvHeightPar.Items[4].SubItems[1].Text = this.datumPar.pHFixGrid.h0.ToString();
      this.lvHeightPar.Items[5].SubItems[1].Text = this.datumPar.pHFixGrid.f.ToString();
      this.lvHeightPar.Items[6].SubItems[1].Text = this.datumPar.pHFixGrid.dXInRad.ToString();
      this.lvHeightPar.Items[7].SubItems[1].Text = this.datumPar.pHFixGrid.dDegOffset.ToString();
      this.lvHeightPar.Items[8].SubItems[1].Text = this.datumPar.pHFixGrid.dPreScale.ToString();
      this.lvHeightPar.Refresh();
    }
    
    private void DatumMenuItem_Click(object e, EventArgs o)
    {
      MenuItem menuItem = e as MenuItem;
      this.pickedDatumName = (string) menuItem.Tag;
      if (!this.ReadDatum(this.pickedDatumName))
        return;
      this.ShowDatum();
      this.IsSaved = false;
      if (this.DatumLoaded == null)
        return;
      this.DatumLoaded(e, o);
    }
    
    private void IgnoreEvent(object e, EventArgs o)
    {
    }
    
    private void XYGridFile2_SelectedIndexChanged(object e, EventArgs o)
    {
      if (this.cmbXYGridFile2.SelectedIndex == -1)
        return;
      this.datumPar.XYGridFile2 = this.cmbXYGridFile2.SelectedItem.ToString();
      this.IsSaved = false;
    }
  }
}
