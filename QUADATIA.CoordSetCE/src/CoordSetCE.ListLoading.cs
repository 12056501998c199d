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
            // Selecting any other tab leaves the embedded form as it is; it is only rebuilt when
            // its own tab is chosen.
            if (WHJSMMUV84.SelectedTab != fm4HFc2LeV)
            {
                return;
            }
            if (MQqSxGNrqv != null)
            {
                MQqSxGNrqv.Close();
                MQqSxGNrqv = null;
            }
            // Only one embedded form is kept: the old one is closed first so its handler and
            // window are released, then the tab page is emptied before the new form goes in.
            fm4HFc2LeV.Controls.Clear();
            // A new form is built on every visit to the tab, seeded with the current chart datum
            // height, so it always shows the latest value.
            ctl.RTKTide tide = new ctl.RTKTide(ChartDatumHeight);
            tide.SendDarum += tide_SendDarum;
            // A Form must have TopLevel set to false before it can be added as a child control;
            // adding it while still top-level throws.
            tide.TopLevel = false;
            tide.Dock = DockStyle.Fill;
            tide.FormBorderStyle = FormBorderStyle.None;
            MQqSxGNrqv = tide;
            fm4HFc2LeV.Controls.Add(MQqSxGNrqv);
            MQqSxGNrqv.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tide_SendDarum(double height)
        {
            ChartDatumHeight = height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double ToDouble(string text)
        {
            try
            {
                // Parsing follows the current thread culture, so the decimal separator depends on
                // the device settings.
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
            buttonSave.Enabled = !readOnly;
            fcLS5VUBug.Enabled = !readOnly;
            hm6SyGgTdZ.Enabled = !readOnly;
            z9LSGUydxD.Enabled = !readOnly;
            XYqSctUhxP.Enabled = !readOnly;
            bPjSn0pW7P.Enabled = !readOnly;
            UqlSUPldNn.Enabled = !readOnly;
            V46SfZ5EhM.Enabled = !readOnly;
            JBPS0DX2YG.Enabled = !readOnly;
            AjUSZRSD9e.Enabled = !readOnly;
            ClZSNaMOaB.Enabled = !readOnly;
            tS1SOhhuHw.Enabled = !readOnly;
            jp0SBByASw.Enabled = !readOnly;
            EsOSR1809s.Enabled = !readOnly;
            kMfSeIGDt8.Enabled = !readOnly;
            c1YSE6AeYF.Enabled = !readOnly;
            I2KSt7jZJq.Enabled = !readOnly;
            G4bSVLcjyt.Enabled = !readOnly;
            giRSvNkFkX.Enabled = !readOnly;
            UwKSJjt1it.Enabled = !readOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadEllipsoidList()
        {
            z9LSGUydxD.BeginUpdate();
            z9LSGUydxD.Items.Clear();
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            z9LSGUydxD.Items.Add("");
            // The stored index must lie within the twelve entries added above, or setting
            // SelectedIndex throws.
            z9LSGUydxD.SelectedIndex = datumPar.ToEllipse;
            z9LSGUydxD.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadProjectionList()
        {
            XYqSctUhxP.BeginUpdate();
            XYqSctUhxP.Items.Clear();
            XYqSctUhxP.Items.Add("");
            XYqSctUhxP.Items.Add("");
            XYqSctUhxP.Items.Add("");
            XYqSctUhxP.Items.Add("");
            XYqSctUhxP.Items.Add("");
            // The stored projection number is used directly as an index into the five entries.
            XYqSctUhxP.SelectedIndex = datumPar.NoProj;
            XYqSctUhxP.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileLists()
        {
            bPjSn0pW7P.BeginUpdate();
            bPjSn0pW7P.Items.Clear();
            bPjSn0pW7P.Items.Add("");
            bPjSn0pW7P.Items.Add("");
            bPjSn0pW7P.Items.Add("");
            bPjSn0pW7P.Items.Add("");
            bPjSn0pW7P.Items.Add("");
            bPjSn0pW7P.Items.Add("");
            // The height-fit mode indexes the six entries above and must stay in that range.
            bPjSn0pW7P.SelectedIndex = datumPar.HeightFitMode;
            bPjSn0pW7P.EndUpdate();

            DirectoryInfo directory = new DirectoryInfo(SysPath);
            FileInfo[] actFiles = directory.GetFiles("*.act");
            FileInfo[] pnfFiles = directory.GetFiles("*.pnf");
            FileInfo[] gpfFiles = directory.GetFiles("*.gpf");
            FileInfo[] cofFiles = directory.GetFiles("*.cof");

            JBPS0DX2YG.BeginUpdate();
            JBPS0DX2YG.Items.Clear();
            // The leading empty entry stands for "no file" and is what index 0 selects.
            JBPS0DX2YG.Items.Add("");
            // Parameter files are listed grouped by extension in this fixed order, not sorted by
            // name across types.
            foreach (FileInfo file in pnfFiles)
            {
                JBPS0DX2YG.Items.Add(file.Name);
            }
            foreach (FileInfo file in actFiles)
            {
                JBPS0DX2YG.Items.Add(file.Name);
            }
            foreach (FileInfo file in gpfFiles)
            {
                JBPS0DX2YG.Items.Add(file.Name);
            }
            foreach (FileInfo file in cofFiles)
            {
                JBPS0DX2YG.Items.Add(file.Name);
            }
            // The list always holds at least the empty entry, so the first item is always
            // selected.
            if (JBPS0DX2YG.Items.Count > 0)
            {
                JBPS0DX2YG.SelectedIndex = 0;
            }
            JBPS0DX2YG.EndUpdate();

            LBmHYlo3RX.BeginUpdate();
            rMPHQX2KYW.BeginUpdate();
            v9kHRU43dU.BeginUpdate();
            LBmHYlo3RX.Items.Clear();
            rMPHQX2KYW.Items.Clear();
            v9kHRU43dU.Items.Clear();
            LBmHYlo3RX.Items.Add("");
            rMPHQX2KYW.Items.Add("");
            v9kHRU43dU.Items.Add("");
            // Only .cof files are offered as grid correction files for all three grids.
            foreach (FileInfo file in cofFiles)
            {
                LBmHYlo3RX.Items.Add(file.Name);
                rMPHQX2KYW.Items.Add(file.Name);
                v9kHRU43dU.Items.Add(file.Name);
            }

            // With only the empty entry there is nothing to choose, so the selection is left
            // unset.
            if (LBmHYlo3RX.Items.Count >= 2)
            {
                if (datumPar.XYGridFile2 != "")
                {
                    // If the stored name is no longer in the folder, assigning SelectedItem leaves
                    // the combo without a selection.
                    LBmHYlo3RX.SelectedItem = datumPar.XYGridFile2;
                }
                else
                {
                    LBmHYlo3RX.SelectedIndex = 0;
                }
            }
            if (rMPHQX2KYW.Items.Count >= 2)
            {
                if (datumPar.BGridFile != "")
                {
                    rMPHQX2KYW.SelectedItem = datumPar.BGridFile;
                }
                else
                {
                    rMPHQX2KYW.SelectedIndex = 0;
                }
            }
            if (v9kHRU43dU.Items.Count >= 2)
            {
                if (datumPar.LGridFile != "")
                {
                    v9kHRU43dU.SelectedItem = datumPar.LGridFile;
                }
                else
                {
                    v9kHRU43dU.SelectedIndex = 0;
                }
            }

            LBmHYlo3RX.EndUpdate();
            rMPHQX2KYW.EndUpdate();
            v9kHRU43dU.EndUpdate();
        }
    }
}
