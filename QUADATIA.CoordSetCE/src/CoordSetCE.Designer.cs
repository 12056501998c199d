using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
  public partial class CoordSetCE : UserControl
  {
    
    private void ShowConvertPara()
    {
      switch ((Coord.ConvertEnum) XYqSctUhxP.SelectedIndex)
      {
        case Coord.ConvertEnum.Without:
          break;
        case Coord.ConvertEnum.Bursa:
        case Coord.ConvertEnum.Molodensky:
        case Coord.ConvertEnum.FourPara:
          cJsH1Yetud.SPara7 = datumPar.SPs;
          cJsH1Yetud.Show2UI();
          break;
        case Coord.ConvertEnum.PolyRegression:
          flFHwMfdU9.PolyRegression = datumPar.PolyRegression;
          flFHwMfdU9.Show2UI();
          break;
      }
    }
    
    private void ShowPlanePara()
    {
      this.jp0SBByASw.Visible = false;
      this.AEuH58HAFm.Visible = false;
      this.ariSuIdwHA.Visible = false;
      this.JBPS0DX2YG.Visible = false;
      switch ((Coord.PaneEnum) bPjSn0pW7P.SelectedIndex)
      {
        case Coord.PaneEnum.Without:
          break;
        case Coord.PaneEnum.FourPara:
          this.jp0SBByASw.Items[0].SubItems[1].Text = this.datumPar.FPs.DX.ToString();
          this.jp0SBByASw.Items[1].SubItems[1].Text = this.datumPar.FPs.DY.ToString();
          this.jp0SBByASw.Items[2].SubItems[1].Text = this.datumPar.FPs.szT;
          this.jp0SBByASw.Items[3].SubItems[1].Text = this.datumPar.FPs.K.ToString();
          this.jp0SBByASw.Visible = true;
          break;
        case Coord.PaneEnum.TFourPara:
          this.jp0SBByASw.Items[0].SubItems[1].Text = this.datumPar.TFPs.DX.ToString();
          this.jp0SBByASw.Items[1].SubItems[1].Text = this.datumPar.TFPs.DY.ToString();
          this.jp0SBByASw.Items[2].SubItems[1].Text = this.datumPar.TFPs.szT;
          this.jp0SBByASw.Items[3].SubItems[1].Text = this.datumPar.TFPs.K.ToString();
          this.jp0SBByASw.Items[4].SubItems[1].Text = this.datumPar.TFPs.X0.ToString();
          this.jp0SBByASw.Items[5].SubItems[1].Text = this.datumPar.TFPs.Y0.ToString();
          this.jp0SBByASw.Visible = true;
          break;
        case Coord.PaneEnum.XYGrid:
          this.jp0SBByASw.Visible = true;
          this.ariSuIdwHA.Visible = true;
          this.JBPS0DX2YG.Visible = true;
          break;
        case Coord.PaneEnum.FFourPara:
          this.jp0SBByASw.Items[0].SubItems[1].Text = this.datumPar.FFPs.DX.ToString();
          this.jp0SBByASw.Items[1].SubItems[1].Text = this.datumPar.FFPs.DY.ToString();
          this.jp0SBByASw.Items[2].SubItems[1].Text = this.datumPar.FFPs.szT;
          this.jp0SBByASw.Items[3].SubItems[1].Text = this.datumPar.FFPs.K.ToString();
          this.jp0SBByASw.Items[4].SubItems[1].Text = this.datumPar.FFPs.X0.ToString();
          this.jp0SBByASw.Items[5].SubItems[1].Text = this.datumPar.FFPs.Y0.ToString();
          this.jp0SBByASw.Visible = true;
          break;
        case Coord.PaneEnum.PolyFit:
          this.AEuH58HAFm.PolyFit = this.datumPar.PolyFit;
          this.AEuH58HAFm.Show2UI();
          this.AEuH58HAFm.Visible = true;
          break;
      }
    }
    
    private void ShowHeightFixPara()
    {
      try
      {
        if (this.UqlSUPldNn.SelectedIndex != 1)
          return;
        switch ((Coord.HFixEnum) this.V46SfZ5EhM.SelectedIndex)
        {
          case Coord.HFixEnum.Constant:
            if (this.tS1SOhhuHw.Items.Count > 0)
              this.tS1SOhhuHw.Items[0].SubItems[1].Text = this.datumPar.HPs.A.ToString();
            break;
          case Coord.HFixEnum.Plane:
            if (this.tS1SOhhuHw.Items.Count > 0)
            {
              this.tS1SOhhuHw.Items[0].SubItems[1].Text = this.datumPar.HPs.A.ToString();
              this.tS1SOhhuHw.Items[1].SubItems[1].Text = this.datumPar.HPs.B.ToString();
              this.tS1SOhhuHw.Items[2].SubItems[1].Text = this.datumPar.HPs.C.ToString();
            }
            break;
          case Coord.HFixEnum.Surface:
            if (this.tS1SOhhuHw.Items.Count > 0)
            {
              this.tS1SOhhuHw.Items[0].SubItems[1].Text = this.datumPar.HPs.A.ToString();
              this.tS1SOhhuHw.Items[1].SubItems[1].Text = this.datumPar.HPs.B.ToString();
              this.tS1SOhhuHw.Items[2].SubItems[1].Text = this.datumPar.HPs.C.ToString();
              this.tS1SOhhuHw.Items[3].SubItems[1].Text = this.datumPar.HPs.D.ToString();
              this.tS1SOhhuHw.Items[4].SubItems[1].Text = this.datumPar.HPs.E.ToString();
              this.tS1SOhhuHw.Items[5].SubItems[1].Text = this.datumPar.HPs.F.ToString();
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
      this.jp0SBByASw.Items[0].SubItems[1].Text = this.datumPar.pXYGrid.XZero.ToString();
      this.jp0SBByASw.Items[1].SubItems[1].Text = this.datumPar.pXYGrid.a.ToString();
      this.jp0SBByASw.Items[2].SubItems[1].Text = this.datumPar.pXYGrid.c.ToString();
      this.jp0SBByASw.Items[3].SubItems[1].Text = this.datumPar.pXYGrid.b.ToString();
      this.jp0SBByASw.Items[4].SubItems[1].Text = this.datumPar.pXYGrid.d0.ToString();
      this.jp0SBByASw.Items[5].SubItems[1].Text = this.datumPar.pXYGrid.f.ToString();
      this.jp0SBByASw.Items[6].SubItems[1].Text = this.datumPar.pXYGrid.dXInRad.ToString();
      this.jp0SBByASw.Items[7].SubItems[1].Text = this.datumPar.pXYGrid.dDegOffset.ToString();
      this.jp0SBByASw.Items[8].SubItems[1].Text = this.datumPar.pXYGrid.dPreScale.ToString();
      this.jp0SBByASw.Refresh();
    }
    
    private void ShowHFixGridPara()
    {
      this.tS1SOhhuHw.Items[0].SubItems[1].Text = this.datumPar.pHFixGrid.XZero.ToString();
      this.tS1SOhhuHw.Items[1].SubItems[1].Text = this.datumPar.pHFixGrid.a.ToString();
      this.tS1SOhhuHw.Items[2].SubItems[1].Text = this.datumPar.pHFixGrid.c.ToString();
      this.tS1SOhhuHw.Items[3].SubItems[1].Text = this.datumPar.pHFixGrid.b.ToString();
      this.tS1SOhhuHw.Items[4].SubItems[1].Text = this.datumPar.pHFixGrid.h0.ToString();
      this.tS1SOhhuHw.Items[5].SubItems[1].Text = this.datumPar.pHFixGrid.f.ToString();
      this.tS1SOhhuHw.Items[6].SubItems[1].Text = this.datumPar.pHFixGrid.dXInRad.ToString();
      this.tS1SOhhuHw.Items[7].SubItems[1].Text = this.datumPar.pHFixGrid.dDegOffset.ToString();
      this.tS1SOhhuHw.Items[8].SubItems[1].Text = this.datumPar.pHFixGrid.dPreScale.ToString();
      this.tS1SOhhuHw.Refresh();
    }
    
    private void DatumMenuItem_Click(object e, EventArgs o)
    {
      MenuItem menuItem = e as MenuItem;
      this.pkUSdo0c7y = (string) menuItem.Tag;
      if (!this.ReadDatum(this.pkUSdo0c7y))
        return;
      this.ShowDatum();
      this.IsSaved = false;
      if (this.cQWSax5LmC == null)
        return;
      this.cQWSax5LmC(e, o);
    }
    
    private void IgnoreEvent(object e, EventArgs o)
    {
    }
    
    private void XYGridFile2_SelectedIndexChanged(object e, EventArgs o)
    {
      if (this.LBmHYlo3RX.SelectedIndex == -1)
        return;
      this.datumPar.XYGridFile2 = this.LBmHYlo3RX.SelectedItem.ToString();
      this.IsSaved = false;
    }
  }
}
