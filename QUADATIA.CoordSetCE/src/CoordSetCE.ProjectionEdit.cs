/*
 * Carries user edits into the shared datumPar object and marks the control unsaved by setting
 * IsSaved to false. OnGridFileChanged reacts to the height-fix grid file choice: it loads the grid
 * header into datumPar, or clears the grid name and the height parameter list.
 * CommitProjectionEdit writes the floating text or combo editor's value into the matching
 * projection parameter and list row, then hides that editor. SaveEditors runs each sub-editor's
 * save step before reading its value back and storing a clone in datumPar.
 */
using QUADATIA.CoordLib;
using System;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        private void OnGridFileChanged(object e, EventArgs o)
        {
            int s;

            // Nothing happens unless the height type combo is at index 3.
            if (cmbHeightType.SelectedIndex == 3)
            {
                // Index 0 is treated as no grid file, so it takes the clearing path below.
                if (cmbHFixGridFile.SelectedIndex > 0)
                {
                    datumPar.sEdIns = cmbHFixGridFile.SelectedItem.ToString();
                    // sEdIns must be set first, because GetHGridHead reads the header through
                    // datumPar, which is passed by ref; UpdateHFixGridInfo then redraws from it.
                    // The return skips the clearing below.
                    DatumReader.GetHGridHead(SysPath, ref datumPar);
                    UpdateHFixGridInfo();
                    this.IsSaved = false;
                    return;
                }

                // Only the value column is emptied, so the parameter names stay in the list.
                for (s = 0; s < lvHeightPar.Items.Count; s++)
                {
                    lvHeightPar.Items[s].SubItems[1].Text = "";
                }
                datumPar.sEdIns = "";
                this.IsSaved = false;
            }
        }

        private void CommitProjectionEdit()
        {
            // If neither editor is showing there is no pending edit, so this is a no-op.
            if (!txtEditBox.Visible && !cmbEditBox.Visible)
            {
                return;
            }
            // A row index outside the list is ignored.
            if (projectionEditRow < 0 || projectionEditRow >= lvProjection.Items.Count)
            {
                return;
            }

            // The row is identified by its caption in the first column, which is then compared
            // against each caption helper.
            string name = lvProjection.Items[projectionEditRow].SubItems[0].Text;

            if (name == LoCaption())
            {
                datumPar.PPs.szLo = txtEditBox.Text;
            }
            else if (name == BoCaption())
            {
                datumPar.PPs.szBo = txtEditBox.Text;
            }
            else if (name == BcCaption())
            {
                datumPar.PPs.szBc = txtEditBox.Text;
            }
            else if (name == NFCaption())
            {
                // NF, EF, Ko and PH are stored as numbers via ParseDouble. The other text rows
                // keep the raw string.
                datumPar.PPs.NF = ParseDouble(txtEditBox.Text);
            }
            else if (name == EFCaption())
            {
                datumPar.PPs.EF = ParseDouble(txtEditBox.Text);
            }
            else if (name == KoCaption())
            {
                datumPar.PPs.Ko = ParseDouble(txtEditBox.Text);
            }
            else if (name == B1Caption())
            {
                datumPar.PPs.szB1 = txtEditBox.Text;
            }
            else if (name == B2Caption())
            {
                datumPar.PPs.szB2 = txtEditBox.Text;
            }
            else if (name == B1AltCaption())
            {
                // The alternate B1 and B2 captions write the same szB1 and szB2 fields as the main
                // ones.
                datumPar.PPs.szB1 = txtEditBox.Text;
            }
            else if (name == B2AltCaption())
            {
                datumPar.PPs.szB2 = txtEditBox.Text;
            }
            else if (name == PHCaption())
            {
                datumPar.PPs.PH = ParseDouble(txtEditBox.Text);
            }
            else if (name == AddCaption())
            {
                // Index 0 gives true. Any other index, including -1 for no selection, gives false.
                if (cmbEditBox.SelectedIndex == 0)
                {
                    datumPar.PPs.bAdd = true;
                }
                else
                {
                    datumPar.PPs.bAdd = false;
                }
            }
            else if (name == NorthCaption())
            {
                if (cmbEditBox.SelectedIndex == 0)
                {
                    datumPar.PPs.North = true;
                }
                else
                {
                    datumPar.PPs.North = false;
                }
            }
            else if (name == EathCaption())
            {
                if (cmbEditBox.SelectedIndex == 0)
                {
                    datumPar.PPs.Eath = true;
                }
                else
                {
                    datumPar.PPs.Eath = false;
                }
            }

            // For the text rows, the list shows the typed text, not the parsed number. If the
            // caption matches no case, the editors stay visible and IsSaved is unchanged.
            if (name == LoCaption()
                || name == BoCaption()
                || name == BcCaption()
                || name == NFCaption()
                || name == EFCaption()
                || name == KoCaption()
                || name == B1Caption()
                || name == B2Caption()
                || name == B1AltCaption()
                || name == B2AltCaption()
                || name == PHCaption())
            {
                lvProjection.Items[projectionEditRow].SubItems[1].Text = txtEditBox.Text;
                txtEditBox.Text = "";
                txtEditBox.Visible = false;
                this.IsSaved = false;
            }
            else if (name == AddCaption()
                || name == NorthCaption()
                || name == EathCaption())
            {
                // The combo is only hidden; its selection is not reset.
                lvProjection.Items[projectionEditRow].SubItems[1].Text = cmbEditBox.Text;
                cmbEditBox.Visible = false;
                this.IsSaved = false;
            }
        }

        private void SaveEditors()
        {
            // The save step for each editor runs before its value is read back.
            SaveSevenEditor(ctlSevenEditor);

            QUADATIADatumPar z = datumPar;
            QUADATIASevenPar e = GetSevenPar(ctlSevenEditor);
            z.SPs = e.Clone();

            SavePolyRegressionEditor(ctlPolyRegressionEditor);

            // A clone is stored, not the instance the editor returns.
            datumPar.PolyRegression = GetPolyRegression(ctlPolyRegressionEditor).Clone();
        }
    }
}
