/*
 * Lets the user pick which record attributes go into an export of the given survey files, in what
 * order, and with which delimiter. The constructor stores the file list and applies the theme
 * colours. The Load handler fills the available-attribute list and the delimiter choices, then
 * restores a saved column order and delimiter from a format file. Finally it takes every restored
 * attribute out of the available list. The add-all and remove-all buttons move items in bulk
 * between the two lists, so each attribute sits in only one of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.Controls;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : SkinForm
    {

        /// <summary>
        /// 自定义格式存放位置
        /// </summary>
        string UserFormatDirectory;
        bool isSingleMonitorIndependentlyRun;
        bool isCoverOldSurveyLines;
        string updatePointName;
        string surveyLinePath;
        DataFileType dataFileType;

        private IContainer components;
        private Label lblFilePath;
        private TextBox txtFilePath;
        private GroupBox grpFormat;
        private TextBox txtSplit;
        private ComboBox comDataFileBreak;
        private Label lblSplit;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnAddAll;
        private Button btnRemoveAll;
        /// <summary>
        /// Holds the chosen attributes in column order; lstAtt holds the ones not yet chosen.
        /// </summary>
        private ListBox lstAttIndex;
        private ListBox lstAtt;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private Button btnExport;
        private TextBox txtSavePath;
        private Label lblCurrentFile;
        private ProgressBar pbLoadBar;
        private CheckBox chkCoverOldSurveyLines;
        private CheckBox chkMonitor;
        private Label lblFormat;
        private ComboBox cboFomat;

        public SurveysExportFrm(string[] fileNames)
        {
            InitializeComponent();
            surveyLinePath = "";
            this.ThemeChanged(HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle));
            InitializeFormats();
            UserFormatDirectory = HiMaxSys.UserFormatDirectoy + "\\SurveysExport.fmt";
            // The raw array is kept in Tag; the textbox only shows a display string.
            txtFilePath.Tag = fileNames;
            ///处理初始化的文件信息
            string text = "";
            // Each name is prefixed with a comma, so files a.dat and b.dat give
            // ",<a.dat>,<b.dat>". An empty array leaves the box blank.
            foreach (var item in fileNames)
            {
                text += ",<" + item + ">";
            }
            txtFilePath.Text = text;

            this.BackColor = HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            grpFormat.BackColor = HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
            grpFormat.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // Children of the group box are themed separately, because the loop over this.Controls
            // below reaches only direct children of the form.
            foreach (Control item in grpFormat.Controls)
            {
                if (item is System.Windows.Forms.Button)
                {
                    item.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    item.BackColor = HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
                }
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }

            foreach (Control item in this.Controls)
            {
                if (item is System.Windows.Forms.Button)
                {
                    item.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    item.BackColor = HiMaxSys.GetThemeBackColor(HiMaxSys.themestyle);
                }
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
        }

        private void SurveysExportFrm_Load(object sender, EventArgs e)
        {
            #region 记录属性
            // Twenty attributes are offered, and each item carries its RecordAttr in Data. The
            // saved format is matched against these same instances, so restored items are the
            // objects that are later removed from lstAtt.
            ComboxItem[] recordAttrs = new ComboxItem[]{
                new ComboxItem(RecordAttr.code,"Code"),
                new ComboxItem(RecordAttr.GpsNum,"Satellites"),
                new ComboxItem(RecordAttr.GpsStatus,"GPS Status"),
                new ComboxItem(RecordAttr.PDOP,"PDOP"),
                new ComboxItem(RecordAttr.Time,"Time"),
                new ComboxItem(RecordAttr.North,"North"),
                new ComboxItem(RecordAttr.East,"East"),
                new ComboxItem(RecordAttr.Height,"Height"),
                new ComboxItem(RecordAttr.DepthH,"Depth H"),
                new ComboxItem(RecordAttr.DepthL,"Depth L"),
                new ComboxItem(RecordAttr.B,"B"),
                new ComboxItem(RecordAttr.L,"L"),
                new ComboxItem(RecordAttr.H,"H"),
                new ComboxItem(RecordAttr.Roll,"Roll"),
                new ComboxItem(RecordAttr.Pitch,"Pitch"),
                new ComboxItem(RecordAttr.Heave,"Heave"),
                new ComboxItem(RecordAttr.Heading,"Heading"),
                new ComboxItem(RecordAttr.Speed,"Speed"),
                new ComboxItem(RecordAttr.Other,"Other"),
                new ComboxItem(RecordAttr.DepthD,"Depth D")
            };
            #endregion
            lstAtt.Items.AddRange(recordAttrs);

            // The "Other" entry carries '\0' and means the delimiter character is taken from
            // txtSplit.
            ComboxItem[] attrsSplit = new ComboxItem[]{
                new ComboxItem(',',"Comma"),
                new ComboxItem(' ',"Space"),
                new ComboxItem('\t',"Tab"),
                new ComboxItem('\0',"Other")
            };
            comDataFileBreak.Items.AddRange(attrsSplit);
            // Comma is the default, kept when no saved format can be read.
            comDataFileBreak.SelectedIndex = 0;

            try
            {
                // The format file has two lines: comma-separated RecordAttr names in column order,
                // then a line whose first character is the delimiter.
                using (StreamReader sr = new StreamReader(UserFormatDirectory))
                {
                    string s = sr.ReadLine();
                    string[] strs = s.Split(new char[] { ',' });
                    List<ComboxItem> items = new List<ComboxItem>();
                    foreach (string str in strs)
                    {
                        // Empty pieces are skipped, such as the one before a leading comma or
                        // after a trailing comma.
                        if (str == "") continue;
                        // Enum.Parse throws on an unknown name. The catch below then drops the
                        // whole attribute list, because AddRange only runs after the loop.
                        RecordAttr attr = (RecordAttr)Enum.Parse(typeof(RecordAttr), str);
                        foreach (ComboxItem item in recordAttrs)
                        {
                            if ((RecordAttr)item.Data == attr)
                            {
                                items.Add(item);
                                break;
                            }
                        }
                    }
                    // If reading the second line fails after this point, the restored attributes
                    // stay in place and only the delimiter keeps its default.
                    lstAttIndex.Items.AddRange(items.ToArray());

                    s = sr.ReadLine();
                    if (s.Length > 0)
                    {
                        bool found = false;
                        foreach (ComboxItem item in attrsSplit)
                        {
                            if ((char)item.Data == s[0])
                            {
                                found = true;
                                comDataFileBreak.SelectedItem = item;
                                break;
                            }
                        }
                        // A character that matches none of comma, space or tab (for example ';')
                        // selects "Other" and is put into txtSplit.
                        if (!found)
                        {
                            comDataFileBreak.SelectedItem = attrsSplit[3];
                            txtSplit.Text = s.Substring(0, 1);
                        }
                    }
                }
            }
            catch
            {
            }

            // Items are matched by their display text. Iterating backwards and breaking after one
            // removal keeps the indices that are still to be visited valid.
            for (int i = lstAttIndex.Items.Count - 1; i >= 0; i--)
            {
                for (int z = lstAtt.Items.Count - 1; z >= 0; z--)
                {
                    if (lstAttIndex.Items[i].ToString() == lstAtt.Items[z].ToString())
                    {
                        lstAtt.Items.Remove(lstAtt.Items[z]);
                        break;
                    }
                }
            }
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            if (lstAtt.Items.Count > 0)
            {
                // All items are appended in their current order, so added columns follow any
                // already chosen.
                for (int i = 0; i < lstAtt.Items.Count; i++)
                {
                    lstAttIndex.Items.Add(lstAtt.Items[i]);
                }
                // The source list is emptied from the end, so removals never shift an index that
                // is still to be visited.
                for (int z = lstAtt.Items.Count - 1; z >= 0; z--)
                {
                    lstAtt.Items.Remove(lstAtt.Items[z]);
                }
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            if (lstAttIndex.Items.Count >= 0)
            {
                for (int i = 0; i < lstAttIndex.Items.Count; i++)
                {
                    // Returned items are appended to the end of lstAtt, so the list's original
                    // order is not restored.
                    lstAtt.Items.Add(lstAttIndex.Items[i]);
                }
                // Clearing runs backwards only after copying finishes, so the copy loop sees the
                // full list.
                for (int z = lstAttIndex.Items.Count - 1; z >= 0; z--)
                {
                    lstAttIndex.Items.Remove(lstAttIndex.Items[z]);
                }
            }
        }
    }
}
