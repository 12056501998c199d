using QUADATIA.CoordLib;
using System;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Runs only when the grid mode drop-down is at index 3; other modes ignore grid file
        /// changes.
        /// </summary>
        private void OnGridFileChanged(object e, EventArgs o)
        {
            int s;

            if (cmbHeightType.SelectedIndex == 3)
            {
                // Index 0 is treated as "no file": anything above it is loaded as a height-grid
                // file name.
                if (cmbHFixGridFile.SelectedIndex > 0)
                {
                    datumPar.sEdIns = cmbHFixGridFile.SelectedItem.ToString();
                    // The header is read into datumPar by ref, so the display refresh below must
                    // come after it.
                    DatumReader.GetHGridHead(SysPath, ref datumPar);
                    UvpmVeedU();
                    this.IsSaved = false;
                    return;
                }

                // With no file chosen, every value cell in the grid header list is blanked and the
                // file name emptied, so no header from an earlier file is left showing.
                for (s = 0; s < lvHeightPar.Items.Count; s++)
                {
                    lvHeightPar.Items[s].SubItems[1].Text = "";
                }
                datumPar.sEdIns = "";
                this.IsSaved = false;
            }
        }

        /// <summary>
        /// Writes the open editor's value back into datumPar and the list row, then hides that
        /// editor.
        /// </summary>
        private void CommitProjectionEdit()
        {
            if (!txtEditBox.Visible && !cmbEditBox.Visible)
            {
                return;
            }
            // Guards against a stale or unset row index, such as after the list was cleared.
            if (projectionEditRow < 0 || projectionEditRow >= lvProjection.Items.Count)
            {
                return;
            }

            // The row's caption decides which datumPar field receives the value, so captions must
            // match these name functions exactly.
            string name = lvProjection.Items[projectionEditRow].SubItems[0].Text;

            if (name == O8p6bNRKAQcDoW1IDF4())
            {
                datumPar.PPs.szLo = txtEditBox.Text;
            }
            else if (name == ktj7TnRYq4vBQrF1pT0())
            {
                datumPar.PPs.szBo = txtEditBox.Text;
            }
            else if (name == BveO9tRAgExxL8WosKZ())
            {
                datumPar.PPs.szBc = txtEditBox.Text;
            }
            else if (name == KWU9iERlIUKUV31h4A6())
            {
                datumPar.PPs.NF = bcQwyM4EJ(txtEditBox.Text);
            }
            else if (name == WxWMV9RbniRUmM3K1F0())
            {
                datumPar.PPs.EF = bcQwyM4EJ(txtEditBox.Text);
            }
            else if (name == DbFHc6R22n8QjBi896a())
            {
                datumPar.PPs.Ko = bcQwyM4EJ(txtEditBox.Text);
            }
            else if (name == cB78SFRE6PyHgPu4xvH())
            {
                datumPar.PPs.szB1 = txtEditBox.Text;
            }
            else if (name == g1qEEPRPdpjJ9fjPckL())
            {
                datumPar.PPs.szB2 = txtEditBox.Text;
            }
            else if (name == zntCSMRg28SpoYMAZct())
            {
                datumPar.PPs.szB1 = txtEditBox.Text;
            }
            else if (name == b9kDpHR59SmZOBvf7v8())
            {
                datumPar.PPs.szB2 = txtEditBox.Text;
            }
            else if (name == yVR40WRWmLiDiOnPpmN())
            {
                datumPar.PPs.PH = bcQwyM4EJ(txtEditBox.Text);
            }
            else if (name == gFyUaeRDfWBFX954OMX())
            {
                // Drop-down index 0 means yes; any other index, including none selected (-1),
                // stores false.
                if (cmbEditBox.SelectedIndex == 0)
                {
                    datumPar.PPs.bAdd = true;
                }
                else
                {
                    datumPar.PPs.bAdd = false;
                }
            }
            else if (name == TwB6itRrQOd9DTfYZ4E())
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
            else if (name == uacyTERFj1Z3hPxLdIW())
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

            // Captions handled by the text box; only these copy its text into the row and clear
            // it.
            if (name == O8p6bNRKAQcDoW1IDF4()
                || name == ktj7TnRYq4vBQrF1pT0()
                || name == BveO9tRAgExxL8WosKZ()
                || name == KWU9iERlIUKUV31h4A6()
                || name == WxWMV9RbniRUmM3K1F0()
                || name == DbFHc6R22n8QjBi896a()
                || name == cB78SFRE6PyHgPu4xvH()
                || name == g1qEEPRPdpjJ9fjPckL()
                || name == zntCSMRg28SpoYMAZct()
                || name == b9kDpHR59SmZOBvf7v8()
                || name == yVR40WRWmLiDiOnPpmN())
            {
                lvProjection.Items[projectionEditRow].SubItems[1].Text = txtEditBox.Text;
                txtEditBox.Text = "";
                txtEditBox.Visible = false;
                this.IsSaved = false;
            }
            else if (name == gFyUaeRDfWBFX954OMX()
                || name == TwB6itRrQOd9DTfYZ4E()
                || name == uacyTERFj1Z3hPxLdIW())
            {
                lvProjection.Items[projectionEditRow].SubItems[1].Text = cmbEditBox.Text;
                cmbEditBox.Visible = false;
                this.IsSaved = false;
            }
        }

        private void SaveEditors()
        {
            OFWL44RJ9NqCNLKH6VD(ctlSevenEditor);

            QUADATIADatumPar z = datumPar;
            QUADATIASevenPar e = VNPbU8aTjLCHIx6SnNH(ctlSevenEditor);
            // Clone stores an independent copy, so later edits to the grid-built object do not
            // reach datumPar.
            z.SPs = e.Clone();

            skNvk7RH085wSkuBZOO(ctlPolyRegressionEditor);

            datumPar.PolyRegression = wMjdbDaRyYPiROnmlAB(ctlPolyRegressionEditor).Clone();
        }
    }
}
