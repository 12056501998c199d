/*
 * Pushes the datum parameters held in datumPar into the control's editors, and loads them from
 * named .gef files under GeoPath. LoadDatumFile parses a file directly, while LoadDatum goes
 * through ReadDatum. Both then call ShowDatum, which reads datumPar, tempPar, TruckPoint and
 * DatumName, so those must be set first. ShowDatum fills the ellipsoid, projection,
 * transformation, plane and height combos, firing some change handlers by hand. It then sets the
 * read-only state from the file's attribute, and finally the option checkboxes, grid-file lists
 * and expansion radio buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using QUADATIA.CoordLib;
namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Returns false, after showing a message box, if any step inside the try block throws. The
        /// checkbox and grid-file steps after that block run only on success, and exceptions they
        /// raise reach the caller.
        /// </summary>
        public bool ShowDatum()
        {
            int i;
            int j;

            // The edit boxes are disabled and emptied so no value from a previous datum stays
            // editable; the truck offsets are copied from TruckPoint as they stand.
            txtHeightEdit.Enabled = false;
            txtPlaneEdit.Enabled = false;
            txtEditBox.Enabled = false;
            cmbEditBox.Enabled = false;
            txtHeightEdit.Text = "";
            txtPlaneEdit.Text = "";
            txtEditBox.Text = "";
            txtTruckDx.Text = TruckPoint.dx.ToString();
            txtTruckDy.Text = TruckPoint.dy.ToString();
            txtTruckDh.Text = TruckPoint.dh.ToString();
            try
            {
                // Ellipsoid names are handled only for format version 17 and later; older datums
                // leave both ellipsoid combos as they are.
                if (datumPar.nVersion >= 17)
                {
                    // Without stored names, the selection falls back to the saved combo indices.
                    if ((datumPar.SourceEllipsoid == null) || (datumPar.LocalEllipsoid == null))
                    {
                        cmbSourceEllipsoid.SelectedIndex = datumPar.EllipserIndex;
                        cmbLocalEllipsoid.SelectedIndex = datumPar.LocalEllipserIndex;
                    }
                    else
                    {
                        // i and j become 1 when the source or local name is already among
                        // tempPar.pEllipser.
                        i = 0; j = 0;
                        for (int ii = 0; ii < tempPar.pEllipser.Length; ii++)
                        {
                            if (tempPar.pEllipser[ii].EllipserName == datumPar.SourceEllipsoid) 
                                i = 1;
                        }
                        for (int ii = 0; ii < tempPar.pEllipser.Length; ii++)
                        {
                            if (tempPar.pEllipser[ii].EllipserName == datumPar.LocalEllipsoid)
                                j = 1;

                        }
                        // A missing source ellipsoid is appended to tempPar.pEllipser from the
                        // stored SEAxis and SEOblate values, so the array grows by one; for
                        // example, three known ellipsoids plus an unknown source give four
                        // entries.
                        if (i == 0)
                        {
                            QUADATIAEllipser ell = new QUADATIAEllipser();
                            ell.EllipserName = datumPar.SourceEllipsoid;
                            ell.EllipserAxis = datumPar.SEAxis;
                            ell.EllipserOblate = datumPar.SEOblate;
                            List<QUADATIAEllipser> list = new List<QUADATIAEllipser>();
                            for (int v = 0; v < tempPar.pEllipser.Length; v++)
                            {
                                list.Add(tempPar.pEllipser[v]);
                            }
                            list.Add(ell);
                            tempPar.pEllipser = list.ToArray();
                            cmbSourceEllipsoid.SelectedIndex = 2;
                        }
                        // The name check stops a second copy being appended when local and source
                        // share a name that was just added above.
                        if ((j == 0) && (datumPar.LocalEllipsoid != datumPar.SourceEllipsoid))
                        {
                            QUADATIAEllipser ell = new QUADATIAEllipser();
                            ell.EllipserName = datumPar.LocalEllipsoid;
                            ell.EllipserAxis = datumPar.LEAxis;
                            ell.EllipserOblate = datumPar.LEOblate;
                            List<QUADATIAEllipser> list = new List<QUADATIAEllipser>();
                            for (int v = 0; v < tempPar.pEllipser.Length; v++)
                            {
                                list.Add(tempPar.pEllipser[v]);
                            }
                            list.Add(ell);
                            tempPar.pEllipser = list.ToArray();
                            cmbLocalEllipsoid.SelectedIndex = 0;
                        }
                        // Both combos are rebuilt from the possibly grown array, which clears any
                        // index set above, and are then selected by name. The loops do not break,
                        // so with repeated names the last match wins. In the example above the
                        // source lands at index 3.
                        cmbSourceEllipsoid.Items.Clear();
                        cmbLocalEllipsoid.Items.Clear();
                        for (int ii = 0; ii < tempPar.pEllipser.Length; ii++)
                        {
                            cmbSourceEllipsoid.Items.Add(tempPar.pEllipser[ii].EllipserName);
                            cmbLocalEllipsoid.Items.Add(tempPar.pEllipser[ii].EllipserName);
                        }
                        for (int k = 0; k < cmbSourceEllipsoid.Items.Count; k++)
                        {
                            if (datumPar.SourceEllipsoid == cmbSourceEllipsoid.Items[k].ToString())
                            {
                                cmbSourceEllipsoid.SelectedIndex = k;
                            }
                        }
                        for (int k = 0; k < cmbLocalEllipsoid.Items.Count; k++)
                        {
                            if (datumPar.LocalEllipsoid == cmbLocalEllipsoid.Items[k].ToString())
                            {
                                cmbLocalEllipsoid.SelectedIndex = k;
                            }
                        }
                    }
                }
                // Assigning the same SelectedIndex raises no SelectedIndexChanged event, so the
                // handler is run directly to refresh whatever depends on the projection.
                if (cmbProjection.SelectedIndex == DatumPara2Index(datumPar))
                {
                    EventArgs e = new EventArgs();
                    comboBox5_SelectedIndexChanged(this, e);
                }
                else
                {
                    cmbProjection.SelectedIndex = DatumPara2Index(datumPar);
                }
                cmbTransMode.SelectedIndex = ApproxMethodPara2Index(datumPar);
                ApproxMethodSetVisable();
                cmbPlaneMode.SelectedIndex = ProjectionPara2Index(datumPar);
                ProjectionSetVisiable();
                // Plane mode 3 selects the grid file whose text equals the string from
                // DateTimeMethodPara2Index; with no match the first entry is chosen.
                if (cmbPlaneMode.SelectedIndex == 3)
                {
                    bool bFlag = false;
                    for (int k = 0; k < cmbXYGridFile.Items.Count; k++)
                    {
                        if (cmbXYGridFile.Items[k].ToString() == DateTimeMethodPara2Index(datumPar))
                        {
                            cmbXYGridFile.SelectedIndex = k;
                            bFlag = true;
                            break;
                        }
                    }
                    if (!bFlag) cmbXYGridFile.SelectedIndex = 0;

                }
                // comboBox7_SelectedIndexChanged is called explicitly so it runs even when the
                // height type index already held this value.
                cmbHeightType.SelectedIndex = XYPara2Index(datumPar);
                EventArgs eChange = new EventArgs();
                comboBox7_SelectedIndexChanged(this, eChange);
                cmbHFix.SelectedIndex = HeightPara2Index(datumPar);
                cmbHFix.Refresh();
                HeightSetVisiable();
                // The read-only state follows the .gef file's ReadOnly attribute: set gives
                // SetReadOnlyState(true), clear gives SetReadOnlyState(false), and a missing file
                // leaves the current state untouched.
                string ApelPath = GeoPath+ "\\" + DatumName + ".gef";
                bool blyxFlag = false;
                FileInfo fileInfo = new FileInfo(ApelPath);

                if (System.IO.File.Exists(ApelPath))
                {
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        blyxFlag = true;
                    }
                    else
                    {
                        blyxFlag = false;
                        SetReadOnlyState(blyxFlag);
                    }
                    if (blyxFlag)
                        SetReadOnlyState(blyxFlag);
                }


            }
            catch (Exception e)
            {
                // The message shows a fixed prefix followed by the full exception text, and no
                // further controls are filled.
                MessageBox.Show("显示坐标系统错误" + e.ToString());
                return false;
            }
            // From here on, each datumPar flag maps to a radio pair or checkbox: zero selects the
            // first option or unchecks, and any other value selects the second or checks.
            txtDatumName.Text = DatumName;
            if (datumPar.helmertformula == 0)
                rbHelmert0.Checked = true;
            else
                rbHelmert1.Checked = true;
            if (datumPar.e2formula == 0)
                rbE2Formula0.Checked = true;
            else
                rbE2Formula1.Checked = true;
            if (datumPar.processingmode == 0)
                chkProcessingMode.Checked = false;
            else
                chkProcessingMode.Checked = true;
            if (datumPar.IsEncrypted != 0)
                chkEncrypted.Checked = true;
            else
                chkEncrypted.Checked = false;
            if (datumPar.IsEnable2ndXYGrid != 0)
                chkXYGrid2.Checked = true;
            else
                chkXYGrid2.Checked = false;
            if (datumPar.IsEnableBGrid != 0)
                chkBGrid.Checked = true;
            else
                chkBGrid.Checked = false;
            if (datumPar.IsEnableLGrid != 0)
                chkLGrid.Checked = true;
            else
                chkLGrid.Checked = false;
            // A stored grid file name is selected only if an item compares equal to it; otherwise
            // the first item is selected. An empty name leaves the combo's selection unchanged.
            // The same pattern repeats for the B and L grid files.
            if (datumPar.XYGridFile2 != "")
            {
                bool flag = false;
                foreach (String si in cmbXYGridFile2.Items)
                {
                    if (si.CompareTo(datumPar.XYGridFile2) == 0)
                    {
                        cmbXYGridFile2.SelectedItem = datumPar.XYGridFile2;
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                    cmbXYGridFile2.SelectedIndex = 0;
            }
            if (datumPar.BGridFile != "")
            {
                bool flag = false;
                foreach (String si in cmbBGridFile.Items)
                {
                    if (si.CompareTo(datumPar.BGridFile) == 0)
                    {
                        cmbBGridFile.SelectedItem = datumPar.BGridFile;
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                    cmbBGridFile.SelectedIndex = 0;
            }
            if (datumPar.LGridFile != "")
            {
                bool flag = false;
                foreach (String si in cmbLGridFile.Items)
                {
                    if (si.CompareTo(datumPar.LGridFile) == 0)
                    {
                        cmbLGridFile.SelectedItem = datumPar.LGridFile;
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                    cmbLGridFile.SelectedIndex = 0;
            }
            // Three ExpandMethod values and the raw value -1 each pick one radio button; any other
            // value leaves the buttons as they were.
            if (datumPar.expandmethod == ExpandMethod.CEModeInternalWedgeMethod1Normal)
                rbExpandFourPara.Checked = true;
            else if (datumPar.expandmethod == ExpandMethod.CEModeInternalWedgeMethod3Normal)
                rbExpandGaussDirect.Checked = true;
            else if (datumPar.expandmethod == ExpandMethod.CEModeInternalWedgeMethod2Normal)
                rbExpandDirect.Checked = true;
            else if ((int)datumPar.expandmethod == -1)
                rbExpandNone.Checked = true;
            return true;
        }

        /// <summary>
        /// Reads szDatumName.gef from GeoPath straight into datumPar and shows it. Returns false
        /// for an illegal name or for any exception during reading or display; a false result from
        /// ShowDatum itself is not passed on.
        /// </summary>
        public bool LoadDatumFile(string szDatumName)
        {
            StreamWriter s;
            string Filename;

            if (!IsDatumNameLegal(szDatumName))
                return false;
            Filename = GeoPath + "\\" + szDatumName + ".gef";
            s = null;
            try
            {
                StreamReader sr = new StreamReader(Filename);
                datumPar.Read(s, sr, false);
                sr.Close();
                // TruckPoint is reset and DatumName set before ShowDatum, because ShowDatum
                // displays the truck offsets and uses DatumName for the name box and the .gef
                // path.
                TruckPoint = new TruckPoint();
                this.DatumName = szDatumName;
                IsSaved = false;
                ShowDatum();

            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a datum through ReadDatum rather than parsing the file here. An empty name returns
        /// false without reading, as do a false ReadDatum result and any exception; ShowDatum's own
        /// return value is ignored.
        /// </summary>
        public bool LoadDatum(string szDatumName)
        {
            bool bIsDatumFileExist = false;
            bool bFlag = false;
            try
            {
                if (szDatumName != "")
                {
                    bIsDatumFileExist = false;

                    if (ReadDatum(szDatumName))
                    {
                        ShowDatum();
                        bIsDatumFileExist = true;

                    }
                    bFlag = bIsDatumFileExist;
                }
            }
            catch
            {
                bFlag = false;
            }
            return bFlag;
        }
    }
}
