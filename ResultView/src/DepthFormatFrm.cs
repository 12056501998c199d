/*
 * Runs a dialog in which the user picks a depth export format, a target file or folder, and high
 * or low data; callers read the results from the read-only properties after the dialog closes with
 * OK. Load fills the attribute and separator lists, then reads saved custom formats from a config
 * file into data and into comboFormat, inserting each one just before the last entry, which stands
 * for a new custom format. Choosing a format refills the selected-attribute list and the
 * separator, and turns the custom group, the delete button and the save check box on or off by
 * index: the first seven entries are fixed formats. OK builds userFormat for custom formats and,
 * when saving is on, appends the format to data and rewrites the whole config file. Delete also
 * rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ResultView
{
    public partial class DepthFormatFrm : HCollector.Controls.SkinForm
    {
		/// <summary>
		/// Custom formats read from configPath at Load; OK appends to it, delete removes from it,
		/// and each change is followed by writing the whole list back to the file.
		/// </summary>
		private List<CustomFormat> data=null;
        /// <summary>
        /// Mirrors checkSaveFormat and is kept in step by its CheckedChanged handler; it decides
        /// whether OK persists the new custom format and whether duplicate-name warnings fire.
        /// </summary>
        private bool saveFormat;
        /// <summary>
        /// Name of the saved custom format currently selected, or empty when a fixed format or the
        /// new-format entry is selected; buttonDelete does nothing while it is empty.
        /// </summary>
        private string selectedCustomName;
        /// <summary>
        /// Set in the constructor from the application startup folder; both the reader in Load and
        /// SaveCustomFormats use this one path.
        /// </summary>
        private string configPath;
        private string filePath;
        /// <summary>
        /// Holds comboFormat's selected index at the moment a path was browsed, not the index of a
        /// dialog filter.
        /// </summary>
        private int filterIndex;
        private OutPutCustomFormat userFormat;
        /// <summary>
        /// Starts true to match checkCombine, which the designer creates checked.
        /// </summary>
        private bool combine;
        /// <summary>
        /// Starts true to match radioHigh, which the designer creates checked.
        /// </summary>
        private bool isHighData;

        public string FilePath
        {
            get { return this.filePath; }
        }
        
        public int FilterIndex
        {
            get { return this.filterIndex; }
        }

        /// <summary>
        /// Filled only when a custom format is confirmed with OK; for the first seven formats it
        /// stays at its default value.
        /// </summary>
        public OutPutCustomFormat UserFormat
        {
            get { return this.userFormat; }
        }

        /// <summary>
        /// True when the output goes to one file chosen in a save dialog, false when it goes to a
        /// folder.
        /// </summary>
        public bool BCombine
        {
            get { return this.combine; }
        }

        public bool IsHighData
        {
            // Updated by radioHigh's CheckedChanged, which also fires when radioHigh is cleared
            // because radioLow was picked, so this value follows both buttons.
            get {return this.isHighData;}
        }
        
        public DepthFormatFrm()
        {
            // These fields are set before InitializeComponent so that they already hold values
            // when it wires the event handlers.
            this.data = new List<CustomFormat>();
            this.selectedCustomName = "";
            this.combine = true;
            this.isHighData = true;
            InitializeComponent();
            this.configPath = Application.StartupPath + DepthFormatStrings.Get(0);
        }
		
        private void DepthFormatFrm_Load(object sender, System.EventArgs e)
        {
            // Takes the designer's initial check state, because the CheckedChanged handler has not
            // fired yet.
            this.saveFormat = this.checkSaveFormat.Checked;
            this.comboFormat.SelectedIndex = 0;

            //load the default elements
            HCollector.DataSturct.ComboxItem[] elements;
            // These items are the only ComboxItem instances for each attribute; custom formats
            // read below reuse the same instances, so the list Contains and Remove calls match
            // them by reference.
            elements = new HCollector.DataSturct.ComboxItem[]{
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.code, ResultView.Properties.Resources.VfECEe3usV()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.RecNum, ResultView.Properties.Resources.oLHQVlFLIM()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.Time, ResultView.Properties.Resources.rcIQjCBW0O()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.North, ResultView.Properties.Resources.ngtQ5gT1Ho()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.East, ResultView.Properties.Resources.l7vCjgIQjn()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.B, ResultView.Properties.Resources.i5yCihZBRh()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.L, ResultView.Properties.Resources.BCdC6wAorG()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.BottomHighLocal, ResultView.Properties.Resources.GryCsrdPNA()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.BottomLowLocal, ResultView.Properties.Resources.pGGC46dRtn()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.DepthHigh, ResultView.Properties.Resources.MM3Ce83Um6()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.DepthLow, ResultView.Properties.Resources.w9tC8F1doR()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.WaterHeightWGS84, ResultView.Properties.Resources.GnfQRMj2KM()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.WaterHeightLocal, ResultView.Properties.Resources.JHVQB7Ze0v()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.RelativeHeight, ResultView.Properties.Resources.n2LQ2nfSyT()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.RelativeHeightLow, ResultView.Properties.Resources.E7RQWkPydP()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.DepthDiff, ResultView.Properties.Resources.N4FCX1vSWo()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.BottomHighWGS84, ResultView.Properties.Resources.EJYChG6gMc()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.BottomLowWGS84, ResultView.Properties.Resources.nKKCJF0FLW()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.Status, ResultView.Properties.Resources.GfCQXCRG1Z()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.LineName, ResultView.Properties.Resources.JAhCUTlkv1()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.OriginSampleH, ResultView.Properties.Resources.gPZQsUNlHa()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.OriginSampleL, ResultView.Properties.Resources.MmbQhQtdTY()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.OriginHeightWGS84, ResultView.Properties.Resources.sWHQibWmOM()),
                new HCollector.DataSturct.ComboxItem(OutPutDepthAttr.OriginHeightLocal, ResultView.Properties.Resources.urWQlExUmD())
            };
            this.listAvailable.Items.AddRange(elements);

            HCollector.DataSturct.ComboxItem[] separators;
            // The '\0' entry at index 3 stands for a separator the user types into textSeparator;
            // other code uses both '\0' and index 3 to recognise it.
            separators = new HCollector.DataSturct.ComboxItem[]{
                new HCollector.DataSturct.ComboxItem(',', ResultView.Properties.Resources.DILCLRK5He()),
                new HCollector.DataSturct.ComboxItem(' ', ResultView.Properties.Resources.XMnQvoN6i9()),
                new HCollector.DataSturct.ComboxItem('\t', DepthFormatStrings.Get(44)),
                new HCollector.DataSturct.ComboxItem('\0', ResultView.Properties.Resources.C24Q4KmmMo())
            };
            this.comboSeparator.Items.AddRange(separators);
            this.comboSeparator.SelectedIndex = 0;
			//add user format to coboboxList
            try
            {
                CustomFormat format = null;
                // The file is read as repeated three-line records: a name line that starts with
                // the Get(54) marker, an attribute line, and a separator line that ends with the
                // same marker.
                using (StreamReader reader = new StreamReader(this.configPath))
                {
                    //read all format
                    string buf = reader.ReadLine();
                    while (buf != null)
                    {
                        // The marker test comes first, so a line that both starts and ends with
                        // the marker is taken as a name line.
                        if (buf.StartsWith(DepthFormatStrings.Get(54)))
                        {
                            format = new CustomFormat();
                            // Drops the first character and keeps the rest as the name.
                            format.CustomName = buf.Substring(1, (buf.Length - 1));
                        }
                        else if (buf.EndsWith(DepthFormatStrings.Get(54)))
                        {
                            // Drops the last character, leaving the separator text; a record whose
                            // name is empty is read but never added to data.
                            format.Separator = buf.Remove(buf.Length - 1);
                            if (format.CustomName != "")
                            {
                                this.data.Add(format);
                            }
                        }
                        else
                        {
                            // Empty pieces are skipped. Enum.Parse throws on an unknown attribute
                            // name, and an attribute line that comes before any name line leaves
                            // format null; either one ends reading in the catch below.
                            string[] strs = buf.Split(new char[] { ',' });
                            for (int i = 0; i < strs.Length; i++)
                            {
                                if (strs[i] == "")
                                    continue;
                                OutPutDepthAttr attr = (OutPutDepthAttr)Enum.Parse(typeof(OutPutDepthAttr), strs[i]);
                                format.FormatList.Add(attr);
                                for (int j = 0; j < elements.Length; j++)
                                {
                                    if ((OutPutDepthAttr)elements[j].Data != attr)
                                        continue;
                                    // Stores the shared element instance so that the selected list
                                    // later holds the same objects that listAvailable holds.
                                    format.CustomElement.Add(elements[j]);
                                    break;
                                }
                            }
                        }
                        buf = reader.ReadLine();
                    }
                }
				// Runs only when the whole file was read without an exception. Each saved name
				// goes in just before the last entry, so the new-format entry stays at Count - 1.
				foreach (CustomFormat custom in this.data)
				{
				    this.comboFormat.Items.Insert(this.comboFormat.Items.Count - 1, new HCollector.DataSturct.ComboxItem(DepthFormatStrings.Get(60), custom.CustomName));
				}
            }
            catch {}
        }

        /// <summary>
        /// Also fires during Load and after a delete resets the selection to 0, so every selection
        /// change goes through this reset of lists, separator and controls.
        /// </summary>
        private void comboFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool found = false;
            char separator;
            // Returns every currently selected attribute to the available list first, skipping
            // ones it already holds, so that no attribute is lost when the selected list is
            // replaced.
            foreach (object item in this.listSelected.Items)
            {
                if (!this.listAvailable.Items.Contains(item))
                    this.listAvailable.Items.Add(item);
            }
            this.listSelected.Items.Clear();
            // Fixed formats and the new-format entry match no saved name, so this loads an empty
            // list for them.
            this.listSelected.Items.AddRange(this.GetCustomElements(this.comboFormat.Text));
            // For a name with no saved format this yields ','; for example, picking a fixed format
            // selects the first separator entry.
            separator = this.GetCustomSeparator(this.comboFormat.Text);
            foreach (HCollector.DataSturct.ComboxItem item in this.comboSeparator.Items)
            {
                if (item.Data.Equals(separator))
                {
                    this.comboSeparator.SelectedItem = item;
                    found = true;
                    break;
                }
            }
            // A saved separator that is not in the list, such as ';', selects the last entry,
            // which is index 3, and shows the character in textSeparator.
            if (!found)
            {
                this.comboSeparator.SelectedIndex = this.comboSeparator.Items.Count - 1;
                this.textSeparator.Text = separator.ToString();
            }

            //the last item defines a new custom format
            if (this.comboFormat.SelectedIndex == this.comboFormat.Items.Count - 1)
            {
                this.checkSaveFormat.Checked = false;
                this.checkSaveFormat.Enabled = true;
                // An editable combo box lets the user type the name for the new custom format;
                // every other entry switches back to a fixed list.
                this.comboFormat.DropDownStyle = ComboBoxStyle.DropDown;
                this.groupCustom.Enabled = true;
            }
            else
            {
                this.checkSaveFormat.Checked = false;
                this.checkSaveFormat.Enabled = false;
                this.comboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
                this.groupCustom.Enabled = false;
            }

            // Indices 0 to 6 and the last entry cannot be deleted; any entry in between is a saved
            // custom format and gets the delete button instead of the save option.
            if (this.comboFormat.SelectedIndex <= 6 || this.comboFormat.SelectedIndex == this.comboFormat.Items.Count - 1)
            {
                this.buttonDelete.Visible = false;
                this.buttonDelete.Enabled = false;
                this.checkSaveFormat.Visible = true;
                this.selectedCustomName = "";
            }
            else
            {
                this.buttonDelete.Visible = true;
                this.buttonDelete.Enabled = true;
                this.checkSaveFormat.Visible = false;
                this.selectedCustomName = this.comboFormat.SelectedItem.ToString();
            }
            // Clearing the Tag means OK will do nothing until a new path is browsed for this
            // format.
            this.textPath.Text = "";
            this.textPath.Tag = null;

            switch (this.comboFormat.SelectedIndex)
            {
                case 0:
                    this.textDescription.Text = ResultView.Properties.Resources.UoBCW9E6xp();
                    break;
                case 1:
                    this.textDescription.Text = ResultView.Properties.Resources.s32CM73Vq6();
                    break;
                case 2:
                    this.textDescription.Text = ResultView.Properties.Resources.rSICypiH6k();
                    break;
                case 3:
                    this.textDescription.Text = ResultView.Properties.Resources.FKuCBgaMS0();
                    break;
                case 4:
                    this.textDescription.Text = ResultView.Properties.Resources.KAtCIlDXVe();
                    break;
                case 5:
                    this.textDescription.Text = ResultView.Properties.Resources.OPhCcAVhw8();
                    break;
                case 6:
                    this.textDescription.Text = ResultView.Properties.Resources.W6XC9LRbNL();
                    break;
                default:
                    this.textDescription.Text = "";
                    break;
            }
        }

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            int i, j;
            if (this.listAvailable.SelectedItems.Count <= 0)
                return;
            // Copies the items first and then removes them from the end backward, because each
            // removal also shrinks SelectedItems.
            for (i = 0; i < this.listAvailable.SelectedItems.Count; i++)
            {
                this.listSelected.Items.Add(this.listAvailable.SelectedItems[i]);
            }
            j = this.listAvailable.SelectedItems.Count - 1;
            while (j >= 0)
            {
                this.listAvailable.Items.Remove(this.listAvailable.SelectedItems[j]);
                j--;
            }
        }

        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            int i, j;
            // Has no guard for an empty selection; both loops simply do no work when nothing is
            // selected.
            for (i = 0; i < this.listSelected.SelectedItems.Count; i++)
            {
                this.listAvailable.Items.Add(this.listSelected.SelectedItems[i]);
            }
            j = this.listSelected.SelectedItems.Count - 1;
            while (j >= 0)
            {
                this.listSelected.Items.Remove(this.listSelected.SelectedItems[j]);
                j--;
            }
        }

        /// <summary>
        /// Moves the selected item up by copying the item above it to just below the selected item
        /// and then removing the original. Example: [A,B,C,D] with C at i=2 gives [A,B,C,B,D] after
        /// Insert(3,B), then [A,C,B,D] after RemoveAt(1).
        /// </summary>
        private void buttonUp_Click(object sender, System.EventArgs e)
        {
            int i = this.listSelected.SelectedIndex;
            if (i <= 0)
                return;
            if (i != this.listSelected.Items.Count - 1)
            {
                this.listSelected.Items.Insert(i + 1, this.listSelected.Items[i - 1]);
            }
            else
            {
                // At the last index there is no i + 1 slot to insert at, so the item above is
                // appended; [A,B,C,D] with i=3 becomes [A,B,D,C].
                this.listSelected.Items.Add(this.listSelected.Items[i - 1]);
            }
            this.listSelected.Items.RemoveAt(i - 1);
        }

        private void buttonDown_Click(object sender, System.EventArgs e)
        {
            // Does nothing when nothing is selected or the last item is selected.
            int i = this.listSelected.SelectedIndex;
            if (i < 0 || i >= this.listSelected.Items.Count - 1)
                return;
            // Example: [A,B,C,D] with B at i=1 becomes [A,C,B,C,D] after the insert, then
            // [A,C,B,D] after RemoveAt(3).
            this.listSelected.Items.Insert(i, this.listSelected.Items[i + 1]);
            this.listSelected.Items.RemoveAt(i + 2);
        }

        private void comboSeparator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //the custom separator is typed into the text box
            if (this.comboSeparator.SelectedIndex == 3)
            {
                this.textSeparator.Visible = true;
            }
            else
            {
                this.textSeparator.Visible = false;
            }
        }

        private void buttonBrowse_Click(object sender, System.EventArgs e)
        {
            // Combined output asks for one file, with a dialog filter chosen by format index;
            // otherwise the user picks a folder.
            if (this.checkCombine.Checked)
            {
                System.Windows.Forms.SaveFileDialog Dlg = new System.Windows.Forms.SaveFileDialog();
                switch (this.comboFormat.SelectedIndex)
                {
                    case 0:
                        Dlg.Filter = DepthFormatStrings.Get(88);
                        break;
                    case 1:
                        Dlg.Filter = DepthFormatStrings.Get(126);
                        break;
                    case 2:
                        Dlg.Filter = DepthFormatStrings.Get(168);
                        break;
                    case 3:
                        Dlg.Filter = DepthFormatStrings.Get(206);
                        break;
                    case 4:
                        Dlg.Filter = DepthFormatStrings.Get(244);
                        break;
                    case 5:
                        Dlg.Filter = DepthFormatStrings.Get(282);
                        break;
                    case 6:
                        Dlg.Filter = DepthFormatStrings.Get(320);
                        break;
                    default:
                        // Every saved custom format and the new-format entry share this filter.
                        Dlg.Filter = DepthFormatStrings.Get(382);
                        break;
                }
                if (Dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.filePath = Dlg.FileName;
                    this.filterIndex = (this.comboFormat.SelectedIndex);
                    this.combine = true;
                    this.textPath.Text = this.filePath;
                    // The Tag is the marker that buttonOK checks; the Text is only for display.
                    this.textPath.Tag = this.filePath;
                }
            }
            else
            {
                FolderBrowserDialog Dlg = new FolderBrowserDialog();
                if (Dlg.ShowDialog() == DialogResult.OK)
                {
                    this.filePath = Dlg.SelectedPath;
                    this.filterIndex = this.comboFormat.SelectedIndex;
                    this.combine = false;
                    this.textPath.Text = Dlg.SelectedPath;
                    this.textPath.Tag = Dlg.SelectedPath;
                }
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            List<OutPutDepthAttr> enumsTemp;
            char Separator;
            CustomFormat format;
            // Without a browsed path, OK does nothing and the dialog stays open.
            if (this.textPath.Tag == null)
                return;
            this.userFormat = default(OutPutCustomFormat);
            // Index -1 occurs while the user has typed a name into the editable combo box, so it
            // is handled like the new-format entry.
            if (this.comboFormat.SelectedIndex >= 7 || this.comboFormat.SelectedIndex == -1)
            {
                // An empty attribute list blocks OK without any message.
                if (this.listSelected.Items.Count == 0)
                    return;
                this.userFormat.Separator = '\0';
                enumsTemp = new List<OutPutDepthAttr>();
                foreach (HCollector.DataSturct.ComboxItem item in this.listSelected.Items)
                {
                    enumsTemp.Add((OutPutDepthAttr)item.Data);
                }
                this.userFormat.data = enumsTemp.ToArray();
                Separator = (char)((HCollector.DataSturct.ComboxItem)this.comboSeparator.SelectedItem).Data;
                // A '\0' choice means the separator comes from textSeparator, and only its first
                // character is used; an empty box shows a message and keeps the dialog open.
                if (Separator != '\0')
                {
                    this.userFormat.Separator = Separator;
                }
                else
                {
                    if (this.textSeparator.Text.Length <= 0)
                    {
                        MessageBox.Show(ResultView.Properties.Resources.qkyC3k75c1());
                        return;
                    }
                    this.userFormat.Separator = this.textSeparator.Text[0];
                }
                //add the custom format to output
                if (this.saveFormat)
                {
                    format = new CustomFormat();
                    format.Separator = this.userFormat.Separator.ToString();
                    // The typed text becomes the name. comboFormat_Leave warns about a name that
                    // already exists but does not stop the format being added here.
                    format.CustomName = this.comboFormat.Text;
                    format.FormatList = new List<OutPutDepthAttr>(this.userFormat.data);
                    foreach (HCollector.DataSturct.ComboxItem item in this.listSelected.Items)
                    {
                        format.CustomElement.Add(item);
                    }
                    this.data.Add(format);
                    // Rewrites the whole file from data rather than appending one record.
                    this.SaveCustomFormats(this.data, this.configPath);
                }
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void SaveCustomFormats(List<CustomFormat> formats, string path)
        {
            // Tests the form's list rather than the formats argument; when it is empty the file is
            // replaced with a single empty line, and this write sits outside the try.
            if (this.data.Count == 0)
            {
                using (StreamWriter SW = new StreamWriter(path, false))
                {
                    SW.WriteLine("");
                }
                return;
            }
            try
            {
                using (StreamWriter SW = new StreamWriter(path, false))
                {
                    foreach (CustomFormat format in formats)
                    {
                        SW.WriteLine(DepthFormatStrings.Get(54) + format.CustomName);
                        string buf = "";
                        foreach (OutPutDepthAttr attr in format.FormatList)
                        {
                            // Each attribute name is followed by the Get(420) text; the reader
                            // skips the empty pieces this can leave.
                            buf = buf + attr.ToString() + DepthFormatStrings.Get(420);
                        }
                        SW.WriteLine(buf);
                        // Only the first character of the separator is written, followed by the
                        // marker; an empty Separator string would throw here and be reported by
                        // the catch.
                        SW.WriteLine(format.Separator.ToCharArray()[0].ToString() + DepthFormatStrings.Get(54));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// When several saved formats share the name, the last one wins; when none does, an empty
        /// array is returned. ToArray copies the list, so later edits to listSelected do not change
        /// the stored format.
        /// </summary>
        private HCollector.DataSturct.ComboxItem[] GetCustomElements(string name)
        {
            List<HCollector.DataSturct.ComboxItem> customFormat = new List<HCollector.DataSturct.ComboxItem>();
            foreach (CustomFormat format in this.data)
            {
                if (format.CustomName == name)
                {
                    customFormat = format.CustomElement;
                }
            }
            return customFormat.ToArray();
        }
		
        private char GetCustomSeparator(string name)
        {
            // ',' is the fallback for fixed formats and the new-format entry; when names repeat,
            // the last match wins, as in GetCustomElements.
            char character = ',';
            foreach (CustomFormat format in this.data)
            {
                if (format.CustomName == name)
                {
                    character = format.Separator.ToCharArray()[0];
                }
            }
			return character;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        
        private void checkCombine_CheckedChanged(object sender, System.EventArgs e)
        {
            // Changing between file and folder output throws away the chosen path, because the
            // path kind no longer fits.
            this.textPath.Text = "";
            this.textPath.Tag = null;
            this.combine = this.checkCombine.Checked;
        }

        private void comboFormat_Leave(object sender, System.EventArgs e)
        {
			// Warns when save is on, the typed name equals an existing custom name, and the
			// new-format entry or typed text is active; the box offers only OK, so focus always
			// returns to the combo box after the first match.
			foreach (CustomFormat format in this.data)
            {
                //a name that is already used can't be saved again
                if (this.comboFormat.Text != format.CustomName || !this.saveFormat)
                    continue;
                if (this.comboFormat.SelectedIndex != -1 && this.comboFormat.SelectedIndex != this.comboFormat.Items.Count - 1)
                    continue;
                if (MessageBox.Show(ResultView.Properties.Resources.RUjQxNFqKb(), ResultView.Properties.Resources.wcYQI19och(), MessageBoxButtons.OK) != DialogResult.OK)
                    continue;
                this.comboFormat.Focus();
                break;
            }
            // Also warns when the new-format entry is still selected and its text equals a
            // particular resource text.
            if (this.comboFormat.SelectedIndex == this.comboFormat.Items.Count - 1 && this.saveFormat)
            {
                if (this.comboFormat.Text == ResultView.Properties.Resources.mvSCxWlk4A())
                {
                    if (MessageBox.Show(ResultView.Properties.Resources.RUjQxNFqKb(), ResultView.Properties.Resources.wcYQI19och(), MessageBoxButtons.OK) == DialogResult.OK)
                    {
                        this.comboFormat.Focus();
                    }
                }
            }
        }

        private void checkSaveFormat_CheckedChanged(object sender, System.EventArgs e)
        {
            this.saveFormat = this.checkSaveFormat.Checked;
            if (this.saveFormat)
            {
                // Runs the name checks as soon as saving is switched on, not only when the combo
                // box loses focus.
                this.comboFormat_Leave(sender, e);
            }
        }
		
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            int value;
            // Stays empty unless a saved custom format is selected, so a click in any other state
            // has no effect.
            if (this.selectedCustomName != "")
            {
                foreach (CustomFormat format in this.data)
                {
                    if (format.CustomName == this.selectedCustomName)
                    {
                        // The loop stops right after the removal, so the list is not iterated
                        // again after it changes.
                        this.data.Remove(format);
                        //resave the user format file
                        this.SaveCustomFormats(this.data, this.configPath);
                        break;
                    }
                }
                for (value = 0; value < this.comboFormat.Items.Count; value++)
                {
                    if (this.comboFormat.Items[value].ToString() == this.selectedCustomName)
                    {
                        this.comboFormat.Items.RemoveAt(value);
                        // Selecting index 0 fires comboFormat_SelectedIndexChanged, which hides
                        // the delete button and clears selectedCustomName.
                        this.comboFormat.SelectedIndex = 0;
                        break;
                    }
                }
            }
        }

        private void listAvailable_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking an entry in either list does the same as the matching add or remove
            // button.
            this.buttonAdd.PerformClick();
        }

        private void listSelected_DoubleClick(object sender, System.EventArgs e)
        {
            this.buttonRemove.PerformClick();
        }

        private void radioHigh_CheckedChanged(object sender, System.EventArgs e)
        {
            this.isHighData = this.radioHigh.Checked;
        }
    }
}
