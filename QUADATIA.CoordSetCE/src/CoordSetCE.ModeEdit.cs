/*
 * Commits the inline edit box's text to the plane-parameter list view and to the matching field of
 * datumPar. The mode combo's selected index picks the target set: 1 writes FPs, 2 writes TFPs and
 * 4 writes FFPs, while any other index changes nothing. planeEditRow names the edited row, and
 * that row's first-column caption decides which field receives the value.
 */
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
  public partial class CoordSetCE : UserControl
  {
    private void ApplyEditedValue()
    {
      // A hidden or empty editor leaves the model, the view and IsSaved unchanged.
      if (!this.txtPlaneEdit.Visible)
        return;
      if (this.txtPlaneEdit.Text == "")
        return;

      if (this.cmbPlaneMode.SelectedIndex == 1)
      {
        this.txtPlaneEdit.Visible = false;
        // In mode 1 an out-of-range row skips the write but still clears IsSaved below. Modes 2
        // and 4 instead return before touching IsSaved.
        if (this.planeEditRow >= 0 && this.planeEditRow < this.lvPlanePar.Items.Count)
        {
          ListViewItem item = this.lvPlanePar.Items[this.planeEditRow];
          string label = item.SubItems[0].Text;
          // Mode 1 matches the FPs-specific captions and has no X0 or Y0 rows, unlike the other
          // two modes, which share the generic captions.
          if (label == FPsDXCaption())
            this.datumPar.FPs.DX = ParseDouble(this.txtPlaneEdit.Text);
          else if (label == FPsDYCaption())
            this.datumPar.FPs.DY = ParseDouble(this.txtPlaneEdit.Text);
          else if (label == FPsKCaption())
            this.datumPar.FPs.K = ParseDouble(this.txtPlaneEdit.Text);
          else if (label == FPsSzTCaption())
            this.datumPar.FPs.szT = this.txtPlaneEdit.Text;
          // The cell always shows the raw text, so a row whose caption matches no branch changes
          // only in the view.
          item.SubItems[1].Text = this.txtPlaneEdit.Text;
          this.txtPlaneEdit.Visible = false;
        }
        this.IsSaved = false;
      }
      else if (this.cmbPlaneMode.SelectedIndex == 2)
      {
        this.txtPlaneEdit.Visible = false;
        if (this.planeEditRow < 0 || this.planeEditRow >= this.lvPlanePar.Items.Count)
          return;
        ListViewItem item = this.lvPlanePar.Items[this.planeEditRow];
        string label = item.SubItems[0].Text;
        if (label == DXCaption())
          this.datumPar.TFPs.DX = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == DYCaption())
          this.datumPar.TFPs.DY = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == KCaption())
          this.datumPar.TFPs.K = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == SzTCaption())
        {
          // The assignment below does not depend on ValidateInput's return value.
          ValidateInput(1, this.txtPlaneEdit.Text, true);
          this.datumPar.TFPs.szT = this.txtPlaneEdit.Text;
        }
        else if (label == X0Caption())
          this.datumPar.TFPs.X0 = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == Y0Caption())
          this.datumPar.TFPs.Y0 = ParseDouble(this.txtPlaneEdit.Text);
        item.SubItems[1].Text = this.txtPlaneEdit.Text;
        this.txtPlaneEdit.Visible = false;
        // In mode 2, IsSaved is cleared only once a valid row has been written.
        this.IsSaved = false;
      }
      else if (this.cmbPlaneMode.SelectedIndex == 4)
      {
        this.txtPlaneEdit.Visible = false;
        if (this.planeEditRow < 0 || this.planeEditRow >= this.lvPlanePar.Items.Count)
          return;
        ListViewItem item = this.lvPlanePar.Items[this.planeEditRow];
        string label = item.SubItems[0].Text;
        if (label == DXCaption())
          this.datumPar.FFPs.DX = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == DYCaption())
          this.datumPar.FFPs.DY = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == KCaption())
          this.datumPar.FFPs.K = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == SzTCaption())
        {
          // The FFPs szT edit passes the same validation call as TFPs.
          ValidateInput(1, this.txtPlaneEdit.Text, true);
          this.datumPar.FFPs.szT = this.txtPlaneEdit.Text;
        }
        else if (label == X0Caption())
          this.datumPar.FFPs.X0 = ParseDouble(this.txtPlaneEdit.Text);
        else if (label == Y0Caption())
          this.datumPar.FFPs.Y0 = ParseDouble(this.txtPlaneEdit.Text);
        item.SubItems[1].Text = this.txtPlaneEdit.Text;
        this.txtPlaneEdit.Visible = false;
        this.IsSaved = false;
      }
    }
  }
}
