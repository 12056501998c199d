/*
 * Lets the user choose one of three depth source formats and pick files, then converts each file
 * to point records and writes it under the project's import folder, collecting the written paths
 * in ImportFilePath. For the third format the user builds a column layout by copying attribute
 * items from lstAttributes into lstFiles in column order and picking a separator. btnDone_Click
 * turns that layout into a ColumnFormat, saves it with UpdateFormatFile, and ReadColumnFile parses
 * each file with it. DepthFormatFrm_Load reads the saved layout back and matches it against its
 * own item arrays. btnBrowse_Click stores the chosen paths in txtFile.Tag, which btnDone_Click
 * needs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace MapImport
{
    public partial class DepthFormatFrm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Path of the saved column layout; DepthFormatFrm_Load reads it and UpdateFormatFile
        /// writes it. Both paths are fixed once, in the constructor.
        /// </summary>
        string _formatFile;
        /// <summary>
        /// Folder prefix for every converted output file built in btnDone_Click.
        /// </summary>
        string _importDB;
        /// <summary>
        /// Output paths written during this dialog's lifetime, kept free of duplicates by
        /// btnDone_Click.
        /// </summary>
        List<string> _FileList=new List<string>();
        public string[] ImportFilePath
        {
            // ToArray returns a new array, so callers cannot change the internal list through it.
            get { return _FileList.ToArray(); }
        }
        /// <summary>
        /// Roles a column can play in a custom file. Other marks a column that ReadColumnFile
        /// skips.
        /// </summary>
        public enum DepthAttr
        {
            Other=0,code, North, East, Height, Depth
        };
        /// <summary>
        /// One custom layout: Attributes[i] gives the role of the i-th field after splitting a line
        /// on Separator.
        /// </summary>
        private struct ColumnFormat
        {
            public DepthAttr[] Attributes;
            public char Separator;
        }
        public DepthFormatFrm()
        {
            InitializeComponent();
            _importDB = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + GetLocalizedString(0);
            _formatFile = HiMaxSys.UserFormatDirectoy + GetLocalizedString(18);
        }

        private static string GetLocalizedString(int index)
        {
            return (string)DepthFormatStrings.Get(index);
        }

        private void DepthFormatFrm_Load(object sender, EventArgs e)
        {
            string[] values;
            bool check=false;

            cmbSource.SelectedIndex = 0;
            // This array must exist before the saved layout is loaded, because restored entries
            // are looked up in it and the same instances are added to lstFiles.
            ComboxItem[] formatArray = { new ComboxItem(DepthAttr.code, Properties.Resources.Cde_code), 
                                             new ComboxItem(DepthAttr.North,Properties.Resources.Cde_cord_North),
                                             new ComboxItem(DepthAttr.East,Properties.Resources.Cde_cord_East),
                                             new ComboxItem(DepthAttr.Height,Properties.Resources.Cde_cord_Height),
                                             new ComboxItem(DepthAttr.Depth,Properties.Resources.Cde_cord_Depth),
                                             new ComboxItem(DepthAttr.Other,Properties.Resources.Cde_other)};
            lstAttributes.Items.AddRange(formatArray);
            // The '\0' entry at index 3 means a user-typed separator;
            // cmbSymble_SelectedIndexChanged shows txtSymble only for that index.
            ComboxItem[] symbleArray = { new ComboxItem(',',Properties.Resources.Cde_symble_comma), 
                                             new ComboxItem(' ',Properties.Resources.Cde_symble_space),
                                             new ComboxItem('\t',GetLocalizedString(50)),
                                             new ComboxItem('\0',Properties.Resources.Cde_other) };
            cmbSymble.Items.AddRange(symbleArray);
            cmbSymble.SelectedIndex = 0;

            // Any failure here, such as a missing layout file or an unknown name for Enum.Parse,
            // is swallowed and leaves the defaults set above. lstFiles gets nothing from the first
            // line in that case, since items are only added after the whole line parses.
            try
            {
                using (StreamReader reader = new StreamReader(_formatFile))
                {
                    string strLine = reader.ReadLine();
                    // The first saved line holds attribute names. Splitting on commas can produce
                    // empty entries, such as a trailing one, which are skipped.
                    values = strLine.Split(',');
                    List<ComboxItem> items = new List<ComboxItem>();
                    foreach (string value in values)
                    {
                        if (value == "") continue;
                        DepthAttr attr = (DepthAttr)Enum.Parse(typeof(DepthAttr), value);
                        foreach (ComboxItem item in formatArray)
                        {
                            if ((DepthAttr)item.Data == attr)
                            {
                                items.Add(item);
                                break;
                            }
                        }
                    }
                    lstFiles.Items.AddRange(items.ToArray());

                    // The second saved line holds the separator as its first character.
                    strLine = reader.ReadLine();
                    if (strLine.Length > 0)
                    {
                        foreach (ComboxItem item in symbleArray)
                        {
                            if ((char)item.Data == strLine[0])
                            {
                                check = true;
                                cmbSymble.SelectedItem = item;
                                break;
                            }
                        }
                        // A separator that is not in the list is restored as the "other" choice,
                        // with that character put into txtSymble.
                        if (!check)
                        {
                            cmbSymble.SelectedItem = symbleArray[3];
                            txtSymble.Text = strLine.Substring(0, 1);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the third source, the custom column format, needs the layout controls. Changing
            // the source also clears any earlier file choice, so btnDone_Click stops until the
            // user browses again.
            if (cmbSource.SelectedIndex == 2)
            {
                grpFormat.Enabled = true;
            }
            else
            {
                grpFormat.Enabled = false;
            }
            txtFile.Text = "";
            txtFile.Tag = null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstAttributes.SelectedItem != null)
            {
                lstFiles.Items.Add(lstAttributes.SelectedItem);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstFiles.SelectedIndex >= 0)
            {
                lstFiles.Items.RemoveAt(lstFiles.SelectedIndex);
            }
        }

        /// <summary>
        /// Moves the selected item up by copying the item above to just below the selection and
        /// then removing the original. Example: [A,B,C] with B selected gives [A,B,A,C], then
        /// [B,A,C]. When the selection is last, Add is used because Insert at Count+1 would be out
        /// of range.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            int index = lstFiles.SelectedIndex;
            if (index > 0)
            {
                if (index == lstFiles.Items.Count - 1)
                {
                    lstFiles.Items.Add(lstFiles.Items[index - 1]);
                }
                else
                {
                    lstFiles.Items.Insert(index + 1, lstFiles.Items[index - 1]);
                }
                lstFiles.Items.RemoveAt(index - 1);
            }

        }

        /// <summary>
        /// Copies the item below to the selected position and removes the original, which is now
        /// two slots further down. Example: [A,B,C] with A selected gives [B,A,B,C], then [B,A,C].
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int index = lstFiles.SelectedIndex;
            if (index >= 0 && index < lstFiles.Items.Count - 1)
            {
                lstFiles.Items.Insert(index, lstFiles.Items[index + 1]);
                lstFiles.Items.RemoveAt(index + 2);
            }

        }

        private void cmbSymble_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSymble.SelectedIndex == 3)
            {
                txtSymble.Visible = true;
            }
            else
            {
                txtSymble.Visible = false;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string targetFile;
            string[] files;

            OpenFileDialog OpenFile = new OpenFileDialog();
            // The file filter follows the source index, using the same three cases that
            // btnDone_Click uses to pick a reader.
            switch (cmbSource.SelectedIndex)
            {
                case 0:
                    OpenFile.Filter = GetLocalizedString(60);
                    break;
                case 1:
                    OpenFile.Filter = GetLocalizedString(98);
                    break;
                default:
                    OpenFile.Filter = GetLocalizedString(140);
                    break;

            }
            OpenFile.Multiselect = true;
            if (OpenFile.ShowDialog()==DialogResult.OK)
            {
                files=OpenFile.FileNames;
                if (files == null) return;

                // The text box only shows file names, each wrapped in the localized strings. Tag
                // keeps the full paths that btnDone_Click reads.
                targetFile = "";
                for (int i = 0; i < files.Length;i++ )
                {
                    targetFile = targetFile + GetLocalizedString(178) + Path.GetFileName(files[i]) + GetLocalizedString(184);
                }
                txtFile.Text = targetFile;
                txtFile.Tag = files;
            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            if (txtFile.Tag == null) return;

            string[] files;
            PointNED[] loopInfo;
            ColumnFormat lpFormat = default(ColumnFormat);

            if (cmbSource.SelectedIndex == 2)
            {
                lpFormat.Separator = '\0';
                List<DepthAttr> formatArray = new List<DepthAttr>();
                // Bit flags for the required roles: North sets 1, East sets 2, Height or Depth
                // sets 4. Only the value 7 passes the check. For example, the layout code, North,
                // East, Depth gives 1|2|4 = 7, while a layout missing East gives 5 and is
                // rejected.
                byte mark = 0;
                foreach (ComboxItem item in lstFiles.Items)
                {
                    DepthAttr attr = (DepthAttr)item.Data;
                    switch (attr)
                    {
                        case DepthAttr.North:
                            mark |= 1;
                            break;
                        case DepthAttr.East:
                            mark |= 2;
                            break;
                        case DepthAttr.Height:
                        case DepthAttr.Depth:
                            mark |= 4;
                            break;
                    }
                    formatArray.Add(attr);
                }
                lpFormat.Attributes = formatArray.ToArray();

                if (mark != 7)
                {
                    MessageBox.Show(Properties.Resources.Cde_mustAddPick);
                    return;
                }

                char symble = (char)((ComboxItem)cmbSymble.SelectedItem).Data;
                // '\0' is the "other" entry, so the separator is taken from the first character
                // typed in txtSymble.
                if (symble == '\0')
                {
                    string text = txtSymble.Text;
                    if (text.Length <= 0)
                    {
                        MessageBox.Show(Properties.Resources.Cde_fileOverNumb);
                        return;
                    }
                    lpFormat.Separator = text[0];
                }
                else
                {
                    lpFormat.Separator = symble;
                }
                // The layout is saved before any file is read, so it is kept even if a later
                // conversion fails.
                UpdateFormatFile(lpFormat);
            }

            files = (string[])txtFile.Tag;
            foreach (string str in files)
            {
                string targetFile = _importDB + GetLocalizedString(192) + Path.GetFileNameWithoutExtension(str) + GetLocalizedString(198);
                string fileName = Path.GetFileName(str);

                // Answering No skips only this file; the rest are still processed.
                if (File.Exists(targetFile))
                {
                    if (MessageBox.Show(fileName + Properties.Resources.Cde_replitFile, Properties.Resources.Cde_cover, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        continue;
                    }
                }

                switch (cmbSource.SelectedIndex)
                {
                    case 0:
                        loopInfo = ProjectMapFile.ReadDatFile(str);
                        break;
                    case 1:
                        loopInfo = ProjectMapFile.ReadXyzFile(str);
                        break;
                    case 2:
                        // Parse errors or too few fields in a custom file become a null result,
                        // which leads to the failure message below.
                        try
                        {
                            loopInfo = ReadColumnFile(str, lpFormat);
                        }
                        catch (Exception)
                        {
                            loopInfo = null;
                        }
                        break;
                    default:
                        loopInfo = null;
                        break;
                }

                bool saved = false;
                if (loopInfo != null)
                {
                    saved = ProjectMapFile.WriteDepFile(targetFile, loopInfo);
                }
                // The first failure stops the loop and leaves the dialog open. Output paths saved
                // earlier in this click stay in _FileList.
                if (!saved)
                {
                    MessageBox.Show(Properties.Resources.Cde_import + GetLocalizedString(178) + fileName + GetLocalizedString(178));
                    return;
                }

                if (_FileList.FindIndex(item => item == targetFile) == -1)
                {
                    _FileList.Add(targetFile);
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private PointNED[] ReadColumnFile(string file, ColumnFormat format)
        {
            List<PointNED> points = new List<PointNED>();
            using (StreamReader reader = new StreamReader(file))
            {
                // Counts physical lines, blank ones included, so the default Code is the line
                // number in the file unless a code column overrides it.
                int line = 0;
                while (!reader.EndOfStream)
                {
                    line++;
                    PointNED point = new PointNED();
                    point.Code = line;
                    string strLine = reader.ReadLine();
                    if (strLine == "") continue;

                    // Fields are matched to Attributes by position. Extra fields are ignored, and
                    // missing ones throw IndexOutOfRangeException to the caller.
                    string[] values = strLine.Split(new char[] { format.Separator });
                    for (int i = 0; i < format.Attributes.Length; i++)
                    {
                        switch (format.Attributes[i])
                        {
                            case DepthAttr.code:
                                point.Code = int.Parse(values[i]);
                                break;
                            case DepthAttr.North:
                                point.X = double.Parse(values[i]);
                                break;
                            case DepthAttr.East:
                                point.Y = double.Parse(values[i]);
                                break;
                            case DepthAttr.Height:
                                // Height is stored negated, so a height of 3.5 becomes Depth -3.5.
                                // Depth columns are stored as read.
                                point.Depth = -double.Parse(values[i]);
                                break;
                            case DepthAttr.Depth:
                                point.Depth = double.Parse(values[i]);
                                break;
                        }
                    }
                    points.Add(point);
                }
            }
            return points.ToArray();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the two-line layout that DepthFormatFrm_Load reads: the attribute names, each
        /// followed by the localized string, then the separator character. Write errors are
        /// ignored.
        /// </summary>
        private void UpdateFormatFile(ColumnFormat format)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(_formatFile))
                {
                    string text = "";
                    foreach (DepthAttr formatItem in format.Attributes)
                    {
                        text = text + formatItem.ToString() + GetLocalizedString(210);
                    }
                    sw.WriteLine(text);
                    sw.WriteLine(format.Separator);
                }
            }
            catch (Exception)
            {
            }

        }
    }
}
