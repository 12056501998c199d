using System;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// What the text export's pieces use and none declares: the controls its InitializeComponent
    /// (SurveysExportFrm.Designer.cs) creates beyond the field piece's (browse, cancel, one file, marked points
    /// only), the export state, and the helpers the export thread (SurveysExportFrm.ExportThread.cs) calls.
    /// </summary>
    public partial class SurveysExportFrm
    {
        private Button btnFile;
        private Button btnCancel;
        private CheckBox chkOneFile;
        private CheckBox chkOnlyMark;

        /// <summary>The folder the files go to when each line gets its own file.</summary>
        private string saveFolder;

        /// <summary>An export runs (a close is refused, the export button asks it to stop).</summary>
        private bool isExporting;

        /// <summary>The running export is to stop after the record it is on.</summary>
        private bool cancelExport;

        /// <summary>The columns and the separator of the export.</summary>
        private RecordOrder exportConfig;

        /// <summary>The extension of the files written when each line gets its own file (the save format chosen).</summary>
        private string fileExtension = string.Empty;

        /// <summary>The kinds of file the save formats write.</summary>
        private enum DataFileType
        {
            Text,
            Table,
            Other
        }

        /// <summary>The first save format is chosen (its extension is the file extension).</summary>
        private void InitializeFormats()
        {
            if (cboFomat.Items.Count > 0)
                cboFomat.SelectedIndex = 0;
        }

        /// <summary>
        /// Read on the window's thread before the export: the lines to export (the names the window was
        /// opened with), whether only marked points are written, and the file or folder chosen.
        /// </summary>
        private void GetExportOptions(out string[] files, out bool onlyMark, out string saveFile)
        {
            files = (string[])txtFilePath.Tag;
            onlyMark = chkOnlyMark.Checked;
            saveFile = txtSavePath.Text;
            pbLoadBar.Minimum = 0;
            pbLoadBar.Maximum = files.Length;
            pbLoadBar.Value = 0;
        }

        /// <summary>The folder the survey lines are recorded in (the project's Data folder, as the line manager keeps it).</summary>
        private string GetDataFolder()
        {
            string project = HiMaxSys.CurrentProjectPath;
            string folder = string.IsNullOrEmpty(project) ? HiMaxSys.Config.Path : Path.GetDirectoryName(project);
            return Path.Combine(folder, "Data");
        }

        private string FormatTime(DateTime time)
        {
            return Units.ToDateTime(time);
        }

        private string FormatAngle(double degrees, CoordUnits unit, bool isLat)
        {
            return Units.ToFormatCoord(degrees, unit, isLat);
        }

        /// <summary>One more line is written.</summary>
        private void ReportProgress(int index)
        {
            pbLoadBar.Value = Math.Min(pbLoadBar.Maximum, index + 1);
            string[] files = (string[])txtFilePath.Tag;
            if (index >= 0 && index < files.Length)
                lblCurrentFile.Text = files[index];
        }

        private void ShowExportResult(bool succeeded)
        {
            MessageBox.Show(this, succeeded ? "Export finished." : "Export failed.");
        }

        /// <summary>The export ended: the window can be closed again.</summary>
        private void ExportFinished()
        {
            lblCurrentFile.Text = string.Empty;
        }
    }
}
