using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
  public partial class CoordSetCE : UserControl
  {
    /// <summary>
    /// Commits the inline edit box into the parameter set chosen in the drop-down; only drop-down
    /// indexes 1, 2 and 4 are handled, any other index leaves the edit box open and the settings
    /// unchanged.
    /// </summary>
    private void ApplyEditedValue()
    {
      if (!this.txtPlaneEdit.Visible)
        return;
      // An empty box is not committed: the box stays visible, the row keeps its old value and the
      // settings are not marked unsaved.
      if (this.txtPlaneEdit.Text == "")
        return;

      if (this.cmbPlaneMode.SelectedIndex == 1)
      {
        this.txtPlaneEdit.Visible = false;
        // For index 1 the unsaved flag is set even when the row index is out of range and nothing
        // was written, unlike indexes 2 and 4, which return first.
        if (this.planeEditRow >= 0 && this.planeEditRow < this.lvPlanePar.Items.Count)
        {
          ListViewItem item = this.lvPlanePar.Items[this.planeEditRow];
          string label = item.SubItems[0].Text;
          if (label == MG6iwaRUkQdNV6GaG6w())
            this.datumPar.FPs.DX = bcQwyM4EJ(this.txtPlaneEdit.Text);
          else if (label == RTMq8dRjS4M2ARLWx3m())
            this.datumPar.FPs.DY = bcQwyM4EJ(this.txtPlaneEdit.Text);
          else if (label == l0XyPhR9mCrV2sy5Vha())
            this.datumPar.FPs.K = bcQwyM4EJ(this.txtPlaneEdit.Text);
          else if (label == xWRkQIR3WPQWSYf4LFy())
            this.datumPar.FPs.szT = this.txtPlaneEdit.Text;
          // The row shows the raw typed text, not the converted value, and is updated even when
          // the label matches no parameter.
          item.SubItems[1].Text = this.txtPlaneEdit.Text;
          this.txtPlaneEdit.Visible = false;
        }
        this.IsSaved = false;
      }
      else if (this.cmbPlaneMode.SelectedIndex == 2)
      {
        this.txtPlaneEdit.Visible = false;
        // The box is hidden before this check, so an out-of-range row still closes the edit but
        // marks nothing unsaved.
        if (this.planeEditRow < 0 || this.planeEditRow >= this.lvPlanePar.Items.Count)
          return;
        ListViewItem item = this.lvPlanePar.Items[this.planeEditRow];
        string label = item.SubItems[0].Text;
        if (label == IFkHMpRzInBRPFtckUZ())
          this.datumPar.TFPs.DX = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == wTx0mMGTfX6H66G3PYA())
          this.datumPar.TFPs.DY = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == T7PnEFGRCyhotlRVb0L())
          this.datumPar.TFPs.K = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == Ecb7i5GG7TLeVUK71MF())
        {
          // Runs before szT is assigned, so it sees the new text while the parameter set still
          // holds the old value.
          beEvA0aGQqM7Eoug44w(1, this.txtPlaneEdit.Text, true);
          this.datumPar.TFPs.szT = this.txtPlaneEdit.Text;
        }
        else if (label == AsH2FGGaGAAQQwFNH29())
          this.datumPar.TFPs.X0 = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == wBB5TJGCOXI0I8yFpDH())
          this.datumPar.TFPs.Y0 = bcQwyM4EJ(this.txtPlaneEdit.Text);
        item.SubItems[1].Text = this.txtPlaneEdit.Text;
        this.txtPlaneEdit.Visible = false;
        this.IsSaved = false;
      }
      else if (this.cmbPlaneMode.SelectedIndex == 4)
      {
        this.txtPlaneEdit.Visible = false;
        if (this.planeEditRow < 0 || this.planeEditRow >= this.lvPlanePar.Items.Count)
          return;
        ListViewItem item = this.lvPlanePar.Items[this.planeEditRow];
        string label = item.SubItems[0].Text;
        if (label == IFkHMpRzInBRPFtckUZ())
          this.datumPar.FFPs.DX = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == wTx0mMGTfX6H66G3PYA())
          this.datumPar.FFPs.DY = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == T7PnEFGRCyhotlRVb0L())
          this.datumPar.FFPs.K = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == Ecb7i5GG7TLeVUK71MF())
        {
          beEvA0aGQqM7Eoug44w(1, this.txtPlaneEdit.Text, true);
          this.datumPar.FFPs.szT = this.txtPlaneEdit.Text;
        }
        else if (label == AsH2FGGaGAAQQwFNH29())
          this.datumPar.FFPs.X0 = bcQwyM4EJ(this.txtPlaneEdit.Text);
        else if (label == wBB5TJGCOXI0I8yFpDH())
          this.datumPar.FFPs.Y0 = bcQwyM4EJ(this.txtPlaneEdit.Text);
        item.SubItems[1].Text = this.txtPlaneEdit.Text;
        this.txtPlaneEdit.Visible = false;
        this.IsSaved = false;
      }
    }
  }
}
