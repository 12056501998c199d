/*
 * Code-behind for the CoordSetCE user control that fills its selection lists, switches its editors
 * between read-only and editable, and hosts a tide form on the tide tab. The list loaders read
 * their selected indices and file names from datumPar, and LoadFileLists also reads from the files
 * found in SysPath. The embedded tide form reports a height back through its SendDarum event, and
 * that height is stored in ChartDatumHeight. Reopening the tide tab then builds a new form seeded
 * with the stored height.
 */
namespace QUADATIA.CoordSetCE
{
    using System;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using QUADATIA.CoordLib;
    using QUADATIA.CoordSetCE.ctl;

    public partial class CoordSetCE : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The form is rebuilt only when the tide page becomes the selected tab; switching to
            // any other tab leaves the current form in place.
            if (tabControl.SelectedTab != pageTide)
            {
                return;
            }
            // The previous form is closed before the page is cleared, so only one tide form is
            // hosted at a time.
            if (tideForm != null)
            {
                tideForm.Close();
                tideForm = null;
            }
            pageTide.Controls.Clear();
            // The new form starts from the current ChartDatumHeight, so a height sent back earlier
            // carries over when the tab is reopened.
            ctl.RTKTide tide = new ctl.RTKTide(ChartDatumHeight);
            tide.SendDarum += tide_SendDarum;
            // A Form must be set to non-top-level before WinForms lets it be added to another
            // control's Controls collection.
            tide.TopLevel = false;
            tide.Dock = DockStyle.Fill;
            tide.FormBorderStyle = FormBorderStyle.None;
            tideForm = tide;
            pageTide.Controls.Add(tideForm);
            tideForm.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tide_SendDarum(double height)
        {
            // Stores the height sent by the embedded tide form, and the next RTKTide built on tab
            // selection is seeded with it.
            ChartDatumHeight = height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double ToDouble(string text)
        {
            try
            {
                return Convert.ToDouble(text);
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetReadOnly(bool readOnly)
        {
            // Each editor listed here is enabled exactly when readOnly is false; passing true
            // disables saving and all of these inputs together.
            buttonSave.Enabled = !readOnly;
            cmbSourceEllipsoid.Enabled = !readOnly;
            cmbLocalEllipsoid.Enabled = !readOnly;
            cmbProjection.Enabled = !readOnly;
            cmbTransMode.Enabled = !readOnly;
            cmbPlaneMode.Enabled = !readOnly;
            cmbHeightType.Enabled = !readOnly;
            cmbHFix.Enabled = !readOnly;
            cmbXYGridFile.Enabled = !readOnly;
            cmbHFixGridFile.Enabled = !readOnly;
            lvProjection.Enabled = !readOnly;
            lvHeightPar.Enabled = !readOnly;
            lvPlanePar.Enabled = !readOnly;
            txtLocalAxis.Enabled = !readOnly;
            txtLocalOblate.Enabled = !readOnly;
            txtSourceAxis.Enabled = !readOnly;
            txtSourceOblate.Enabled = !readOnly;
            txtHeightEdit.Enabled = !readOnly;
            txtEditBox.Enabled = !readOnly;
            txtPlaneEdit.Enabled = !readOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEllipsoidList()
        {
            // BeginUpdate and EndUpdate suspend repainting while the twelve entries are added.
            cmbProjection.BeginUpdate();
            cmbProjection.Items.Clear();
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            cmbProjection.Items.Add("");
            // datumPar.ToEllipse must be in the range 0 to 11, or setting SelectedIndex throws.
            cmbProjection.SelectedIndex = datumPar.ToEllipse;
            cmbProjection.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProjectionList()
        {
            cmbTransMode.BeginUpdate();
            cmbTransMode.Items.Clear();
            cmbTransMode.Items.Add("");
            cmbTransMode.Items.Add("");
            cmbTransMode.Items.Add("");
            cmbTransMode.Items.Add("");
            cmbTransMode.Items.Add("");
            // datumPar.NoProj must be in the range 0 to 4 to match the five entries.
            cmbTransMode.SelectedIndex = datumPar.NoProj;
            cmbTransMode.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileLists()
        {
            cmbPlaneMode.BeginUpdate();
            cmbPlaneMode.Items.Clear();
            cmbPlaneMode.Items.Add("");
            cmbPlaneMode.Items.Add("");
            cmbPlaneMode.Items.Add("");
            cmbPlaneMode.Items.Add("");
            cmbPlaneMode.Items.Add("");
            cmbPlaneMode.Items.Add("");
            // datumPar.HeightFitMode must be in the range 0 to 5 to match the six entries.
            cmbPlaneMode.SelectedIndex = datumPar.HeightFitMode;
            cmbPlaneMode.EndUpdate();

            // GetFiles throws if SysPath does not exist, and the order of the files it returns is
            // not guaranteed.
            DirectoryInfo directory = new DirectoryInfo(SysPath);
            FileInfo[] actFiles = directory.GetFiles("*.act");
            FileInfo[] pnfFiles = directory.GetFiles("*.pnf");
            FileInfo[] gpfFiles = directory.GetFiles("*.gpf");
            FileInfo[] cofFiles = directory.GetFiles("*.cof");

            cmbXYGridFile.BeginUpdate();
            cmbXYGridFile.Items.Clear();
            // The first entry is added before any file names. After it, the names are grouped by
            // extension in the order pnf, act, gpf, cof.
            cmbXYGridFile.Items.Add("");
            foreach (FileInfo file in pnfFiles)
            {
                cmbXYGridFile.Items.Add(file.Name);
            }
            foreach (FileInfo file in actFiles)
            {
                cmbXYGridFile.Items.Add(file.Name);
            }
            foreach (FileInfo file in gpfFiles)
            {
                cmbXYGridFile.Items.Add(file.Name);
            }
            foreach (FileInfo file in cofFiles)
            {
                cmbXYGridFile.Items.Add(file.Name);
            }
            if (cmbXYGridFile.Items.Count > 0)
            {
                cmbXYGridFile.SelectedIndex = 0;
            }
            cmbXYGridFile.EndUpdate();

            cmbXYGridFile2.BeginUpdate();
            cmbBGridFile.BeginUpdate();
            cmbLGridFile.BeginUpdate();
            cmbXYGridFile2.Items.Clear();
            cmbBGridFile.Items.Clear();
            cmbLGridFile.Items.Clear();
            cmbXYGridFile2.Items.Add("");
            cmbBGridFile.Items.Add("");
            cmbLGridFile.Items.Add("");
            // The XY2, B and L lists each get the same leading entry followed by only the .cof
            // files.
            foreach (FileInfo file in cofFiles)
            {
                cmbXYGridFile2.Items.Add(file.Name);
                cmbBGridFile.Items.Add(file.Name);
                cmbLGridFile.Items.Add(file.Name);
            }

            // A count of at least 2 means at least one .cof file follows the leading entry. With
            // no .cof files, these three lists are left with no selection.
            if (cmbXYGridFile2.Items.Count >= 2)
            {
                if (datumPar.XYGridFile2 != "")
                {
                    // The stored file name is selected by matching it against the listed names.
                    cmbXYGridFile2.SelectedItem = datumPar.XYGridFile2;
                }
                else
                {
                    cmbXYGridFile2.SelectedIndex = 0;
                }
            }
            if (cmbBGridFile.Items.Count >= 2)
            {
                if (datumPar.BGridFile != "")
                {
                    cmbBGridFile.SelectedItem = datumPar.BGridFile;
                }
                else
                {
                    cmbBGridFile.SelectedIndex = 0;
                }
            }
            if (cmbLGridFile.Items.Count >= 2)
            {
                if (datumPar.LGridFile != "")
                {
                    cmbLGridFile.SelectedItem = datumPar.LGridFile;
                }
                else
                {
                    cmbLGridFile.SelectedIndex = 0;
                }
            }

            cmbXYGridFile2.EndUpdate();
            cmbBGridFile.EndUpdate();
            cmbLGridFile.EndUpdate();
        }
    }
}
