/*
 * Handles the datum-tab controls of the CoordSetCE user control. Radio-button and combo-box
 * handlers copy the chosen expansion method or grid file name into the shared datumPar and clear
 * IsSaved, which marks the settings as edited but not yet saved. Datum parameters can be loaded
 * two ways. One reads a named file under GeoPath through LoadDamFile, raises DatumLoaded and calls
 * ShowDatum. The other picks a file in a dialog and, depending on its extension, either reads the
 * parameters, a point offset and a height straight from that file, or follows a .COL file to the
 * datum file it names. Key and wheel handlers step a one-character selection through txtEditBox.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using System.IO;
using System.Runtime.CompilerServices;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EllipseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The radio buttons are tested in order, so the first checked one decides the method.
            // If none is checked, expandmethod keeps its old value, but IsSaved is still cleared.
            if (rbExpandFourPara.Checked) { datumPar.expandmethod = ExpandMethod.四参数; }
            else if (rbExpandGaussDirect.Checked) { datumPar.expandmethod = ExpandMethod.GAUSSDIRECT; }
            else if (rbExpandDirect.Checked) { datumPar.expandmethod = ExpandMethod.直接变换; }
            else if (rbExpandNone.Checked) { datumPar.expandmethod = (ExpandMethod)(-1); }
            IsSaved = false;
        }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void ExpandMethod_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        // Same mapping from radio buttons to expandmethod as the other expansion handlers. If
	        // no button is checked, the method stays unchanged while the settings are still marked
	        // unsaved.
	        if (rbExpandFourPara.Checked)
	        {
	            datumPar.expandmethod = ExpandMethod.四参数;
	        }
	        else
	        {
	            if (rbExpandGaussDirect.Checked)
	            {
	                datumPar.expandmethod = ExpandMethod.GAUSSDIRECT;
	            }
	            else
	            {
	                if (rbExpandDirect.Checked)
	                {
	                    datumPar.expandmethod = ExpandMethod.直接变换;
	                }
	                else
	                {
	                    if (rbExpandNone.Checked)
	                    {
	                        datumPar.expandmethod = (ExpandMethod)(-1);
	                    }
	                }
	            }
	        }

	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void ChartDatumSavePath_CheckedChanged(object sender, EventArgs e)
        {
	        // Uses the same first-checked-wins mapping. This keeps expandmethod in step whichever
	        // control raised the event.
	        if (rbExpandFourPara.Checked)
	        {
	            datumPar.expandmethod = ExpandMethod.四参数;
	        }
	        else
	        {
	            if (rbExpandGaussDirect.Checked)
	            {
	                datumPar.expandmethod = ExpandMethod.GAUSSDIRECT;
	            }
	            else
	            {
	                if (rbExpandDirect.Checked)
	                {
	                    datumPar.expandmethod = ExpandMethod.直接变换;
	                }
	                else
	                {
	                    if (rbExpandNone.Checked)
	                    {
	                        datumPar.expandmethod = (ExpandMethod)(-1);
	                    }
	                }
	            }
	        }

	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void EFileNameTextBox_TextChanged(object sender, EventArgs e)
        { 
        }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void Bgrids_SelectedIndexChanged(object sender, EventArgs e)
        {
	        // SelectedIndex is -1 when nothing is selected, and SelectedItem is then null. The
	        // guard skips both the copy and the IsSaved change.
	        if (cmbBGridFile.SelectedIndex != -1)
	        {
	            datumPar.BGridFile = cmbBGridFile.SelectedItem.ToString();
	            IsSaved = false;
	        }
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void Lgrids_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        // Same guard for the second grid list. Without a selection, LGridFile and IsSaved are
	        // left as they were.
	        if (cmbLGridFile.SelectedIndex != -1)
	        {
	            datumPar.LGridFile = cmbLGridFile.SelectedItem.ToString();
	            IsSaved = false;
	        }
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void ReadDatumParButton_Click(object sender, EventArgs e)
	    {
	        // The typed file name becomes both the shown datum name and pickedDatumName. The path
	        // is GeoPath joined to it with the platform separator; for example, GeoPath "Geo" and
	        // name "A" give "Geo\A" on Windows.
	        txtDatumName.Text = txtDatumFile.Text;
	        pickedDatumName = txtDatumName.Text;
	        string filePath = GeoPath + Path.DirectorySeparatorChar + pickedDatumName;

	        // On a failed load the handler returns before DatumLoaded and ShowDatum. Subscribers
	        // are not notified and the display is not refreshed.
	        if (!LoadDamFile(filePath))
	        {
	            MessageBox.Show(Properties.Resources.DamFileLoadFailed);
	            return;
	        }

	        // The null test covers the case where no handler is subscribed to DatumLoaded.
	        if (DatumLoaded != null)
	            DatumLoaded(sender, e);
	        ShowDatum();
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void ChooseColFile_Click(object sender, EventArgs e)
	    {
	        OpenFileDialog OpenColFileDialog = new OpenFileDialog();
	        OpenColFileDialog.Filter = "预报部件文件|*.COL";
	        OpenColFileDialog.InitialDirectory = GeoPath;
	        // Cancelling the dialog leaves every field as it was.
	        if (OpenColFileDialog.ShowDialog() != DialogResult.OK)
	        {
	            return;
	        }

	        string s = OpenColFileDialog.FileName;

	        // Only *.COL is offered, so the extension, not FilterIndex, tells a .COL file from a system file.
	        if (!Path.GetExtension(s).Equals(".COL", StringComparison.OrdinalIgnoreCase))
	        {
	            if (s == "")
	            {
	                return;
	            }

	            try
	            {
	                bool readOk = false;
	                string _df = OpenColFileDialog.FileName;
	                // ReadDatumPar reports success through readOk. A false result is turned into
	                // an exception so the outer catch shows the failure message, and datumPar is
	                // not replaced.
	                QUADATIADatumPar _datumPar = DatumReader.ReadDatumPar(_df, out readOk, GeoPath);

	                if (!readOk)
	                {
	                    throw new Exception();
	                }

	                // datumPar is replaced before the extra sections are parsed. If those sections
	                // fail, the parameters read here still stand unless the outer reset below
	                // runs.
	                datumPar = _datumPar;
	                TruckPoint = new TruckPoint();
	                try
	                {
	                    System.IO.StreamReader reader = null;
	                    reader = new System.IO.StreamReader(_df);
	                    try
	                    {
	                        try
	                        {
	                            while (!reader.EndOfStream)
	                            {
	                                if (reader.ReadLine() == "[船台点]")
	                                {
	                                    break;
	                                }
	                            }

	                            TruckPoint.dx = Convert.ToDouble(reader.ReadLine());
	                            TruckPoint.dy = Convert.ToDouble(reader.ReadLine());
	                            TruckPoint.dh = Convert.ToDouble(reader.ReadLine());
	                        }
	                        catch
	                        {
	                            TruckPoint = new TruckPoint();
	                        }

	                        try
	                        {
	                            // This scan continues from where the first one stopped, so the
	                            // height section is found only if it comes after the offset
	                            // section. If it is absent, ChartDatumHeight keeps its previous
	                            // value. If its value cannot be parsed, the height is set to 0.
	                            while (!reader.EndOfStream)
	                            {
	                                if (reader.ReadLine() == "[测深线高程]")
	                                {
	                                    ChartDatumHeight = Convert.ToDouble(reader.ReadLine());
	                                    break;
	                                }
	                            }
	                        }
	                        catch
	                        {
	                            ChartDatumHeight = 0.0;
	                        }
	                    }
	                    finally
	                    {
	                        // The reader is disposed whether or not the section parsing threw.
	                        reader?.Dispose();
	                    }

	                    // The datum name is the file name without its extension. For example,
	                    // "Site1.dat" gives "Site1".
	                    DatumName = Path.GetFileNameWithoutExtension(_df);
	                    IsSaved = false;
	                }
	                catch
	                {
	                    // Reached only if opening or reading the file itself throws. The
	                    // parameters, offset and height go back to fresh defaults, and the handler
	                    // still goes on to ShowDatum and the success message.
	                    datumPar = new QUADATIADatumPar();
	                    TruckPoint = new TruckPoint();
	                    ChartDatumHeight = 0.0;
	                }

	                ShowDatum();
	                MessageBox.Show(Properties.Resources.DatumReadSucceeded);
	            }
	            catch
	            {
	                MessageBox.Show(Properties.Resources.DatumReadFailed);
	            }
	        }
	        else
	        {
	            try
	            {
	                // .COL branch: the first two lines are skipped, and the third line carries a
	                // bracketed label followed by a colon and the datum file reference.
	                StreamReader sr = new StreamReader(s);
	                try
	                {
	                    sr.ReadLine();
	                    sr.ReadLine();
	                    string str = sr.ReadLine();
	                    str = str.Replace("[仪器点，船台线，边拉线，遥测点，测深线，GPS对空点，全站仪位置]", "");
	                    // Only the text between the first and second colon is used. For example,
	                    // "label:Site1.dat" yields "Site1", joined to the folder of the .COL file.
	                    // With no colon, nothing is loaded, but the success message is still
	                    // shown.
	                    string[] splitStr = str.Split(new Char[] { ':' });
	                    if (splitStr.Length > 1)
	                    {
	                        str = Path.GetFileNameWithoutExtension(splitStr[1]);
	                        str = Path.GetDirectoryName(s) + Path.DirectorySeparatorChar + str;
	                        bool readOk = false;
	                        string filePath = str;
	                        // The datum path passed here has no extension, since it is rebuilt
	                        // from the file name without one.
	                        QUADATIADatumPar _datumPar = DatumReader.ReadDatumPar(filePath, out readOk, GeoPath);
	                        if (!readOk)
	                        {
	                            throw new Exception();
	                        }

	                        // The offset is reset, and ShowDatum runs before the offset is read.
	                        // The offset boxes are then filled directly further down.
	                        datumPar = _datumPar;
	                        TruckPoint = new TruckPoint();
	                        DatumName = Path.GetFileNameWithoutExtension(filePath);
	                        IsSaved = false;
	                        ShowDatum();
	                        // Searches later lines for the first one containing the constants
	                        // label. Both outcomes inside break out, so at most one matching line
	                        // is parsed.
	                        do
	                        {
	                            string line = sr.ReadLine();
	                            if (line.Contains("[强制常数]"))
	                            {
	                                line = line.Replace("[仪器点，船台线，边拉线，遥测点，测深线，GPS对空点，全站仪位置]", "");
	                                line = line.Replace(@"[", "");
	                                // After the label and opening brackets are removed, the line
	                                // is split on commas. It needs at least 11 fields, and fields
	                                // 7, 8 and 9 (zero-based) hold dx, dy and dh.
	                                string[] _splitStr = line.Split(new Char[] { ',' });
	                                if (_splitStr.Length <= 10)
	                                {
	                                    break;
	                                }

	                                try
	                                {
	                                    // A parse failure on any of the three fields also ends the
	                                    // search. Fields assigned before the failure keep their
	                                    // values.
	                                    TruckPoint.dx = Convert.ToDouble(_splitStr[7]);
	                                    TruckPoint.dy = Convert.ToDouble(_splitStr[8]);
	                                    TruckPoint.dh = Convert.ToDouble(_splitStr[9]);
	                                    break;
	                                }
	                                catch
	                                {
	                                    break;
	                                }
	                            }
	                        }
	                        while (!sr.EndOfStream);

	                        // The boxes show the parsed offset, or the freshly created TruckPoint
	                        // if no matching line was found or parsed.
	                        txtTruckDx.Text = TruckPoint.dx.ToString("");
	                        txtTruckDy.Text = TruckPoint.dy.ToString("");
	                        txtTruckDh.Text = TruckPoint.dh.ToString("");
	                    }
	                }
	                finally
	                {
	                    sr.Dispose();
	                }

	                MessageBox.Show(Properties.Resources.DatumReadSucceeded);
	            }
	            catch
	            {
	                MessageBox.Show(Properties.Resources.DatumReadFailed);
	            }
	        }
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void TabControl1_Selected(object sender, TabControlCancelEventArgs e)
	    {
	        // The index is reset to -1 before the refresh calls run. The calls keep this order,
	        // with EndListEdits run both before and after the last two.
	        lastEditRow = -1;
	        EndProjectionEdit();
	        EndListEdits();
	        HideProjectionEditors();
	        ResetPlaneInput();
	        EndListEdits();
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void A_textBox_TextChanged(object sender, EventArgs e)
	    {
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void ESavePath_TextChanged(object sender, EventArgs e)
	    {
	        // These handlers only mark the settings as changed. Saving elsewhere is expected to
	        // set IsSaved back.
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void LReferRadioButton_CheckedChanged(object sender, EventArgs e)
	    {
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void PassID_TextChanged(object sender, EventArgs e)
	    {
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void TChartPoint_TextChanged(object sender, EventArgs e)
	    {
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void TE_Save_TextChanged(object sender, EventArgs e)
	    {
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void TN_Sava_TextChanged(object sender, EventArgs e)
	    {
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void ESaveTextBox_TextChanged(object sender, EventArgs e)
	    {
	        IsSaved = false;
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void BGrids_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsSaved = false;
        }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void LGrids_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsSaved = false;
        }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void PassIDDirectMouseWheel(object sender, MouseEventArgs e)
	    {
	        // When the caret is at or past the end, the last character is selected instead. For
	        // empty text, Math.Max keeps the start at 0.
	        if (txtEditBox.SelectionStart >= txtEditBox.Text.Length)
	        {
	            txtEditBox.SelectionStart = Math.Max(0, txtEditBox.Text.Length - 1);
	            txtEditBox.SelectionLength = 1;
	            return;
	        }

	        // Otherwise the single character at the caret is selected, so the box always shows a
	        // one-character cursor.
	        txtEditBox.SelectionLength = 1;

	        if (txtEditBox.SelectedText == "" || txtEditBox.SelectedText == "" || txtEditBox.SelectedText == "")
	        {
	            txtEditBox.SelectionStart = txtEditBox.SelectionStart + 1;
	            txtEditBox.SelectionLength = 1;
	        }
	    }
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void PassIDDirectKeyDown(object sender, KeyEventArgs e)
	    {
	        int seldex;

	        if (e.KeyCode == Keys.Left)
	        {
	            // Left moves back one position and wraps from the start to the end. For text of
	            // length 5, start 0 gives -1 + 5 = 4. For empty text, -1 stays negative and
	            // Math.Max clamps it to 0.
	            seldex = txtEditBox.SelectionStart - 1;
	            if (seldex < 0)
	            {
	                seldex += txtEditBox.Text.Length;
	            }

	            txtEditBox.SelectionStart = Math.Max(0, seldex);

	            if (txtEditBox.SelectedText == "" || txtEditBox.SelectedText == "")
	            {
	                txtEditBox.SelectionStart = Math.Max(0, txtEditBox.SelectionStart - 1);
	            }

	            // Marking the key handled stops the TextBox from also moving the caret by its
	            // default Left behaviour.
	            e.Handled = true;
	        }
	        else if (e.KeyCode == Keys.Right)
	        {
	            // Right moves forward one position and wraps past the end to the start. For length
	            // 5, start 4 gives 5, and 5 - 5 = 0.
	            seldex = txtEditBox.SelectionStart + 1;
	            if (seldex >= txtEditBox.Text.Length)
	            {
	                seldex -= txtEditBox.Text.Length;
	            }

	            txtEditBox.SelectionStart = seldex;

	            if (txtEditBox.SelectedText == "" || txtEditBox.SelectedText == "")
	            {
	                txtEditBox.SelectionStart = txtEditBox.SelectionStart + 1;
	            }

	            // Marking the key handled suppresses the default Right caret move, so only the
	            // wrapped position applies.
	            e.Handled = true;
	        }
	    }
	}
}
