using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TideCorrect.FunctionClass;
using TideCorrect.Properties;

namespace TideCorrect.Controls
{
    /// <summary>
    /// The tide area dialog: name, model and the stations the model uses (in the order checked).
    /// TideArea is a copy of the area given (its outline kept), or a new area, with the choices made.
    /// </summary>
    public class EditAreaFrm : Form
    {
        private static readonly AreaModel[] Models = { AreaModel.OneStation, AreaModel.TwoStation, AreaModel.ThreeStation, AreaModel.TwoStationCJ, AreaModel.MultiStation };
        private readonly TextBox nameBox = new TextBox();
        private readonly ComboBox modelBox = new ComboBox();
        private readonly CheckedListBox stationList = new CheckedListBox();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly List<TideFile> checkedFiles = new List<TideFile>();
        private readonly TideArea area;

        public EditAreaFrm(TideFile[] tideFiles, TideArea tideArea)
        {
            area = tideArea == null ? new TideArea() : tideArea.Clone();
            Text = "Tide area";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 300);
            AddLabel("Name", 13);
            nameBox.SetBounds(85, 10, 205, 21);
            nameBox.Text = area.Name;
            AddLabel("Model", 43);
            modelBox.SetBounds(85, 40, 205, 21);
            modelBox.DropDownStyle = ComboBoxStyle.DropDownList;
            modelBox.Items.AddRange(new object[] { Resources.OneStation, Resources.TwoStation, Resources.ThreeStation, Resources.TwoStationCJ, Resources.MultiStation });
            modelBox.SelectedIndex = Array.IndexOf(Models, area.Model);
            AddLabel("Stations", 73);
            stationList.SetBounds(85, 70, 205, 186);
            stationList.CheckOnClick = true;
            foreach (TideFile file in tideFiles)
            {
                stationList.Items.Add(file, Array.IndexOf(area.TideFiles, file) >= 0);
            }
            checkedFiles.AddRange(area.TideFiles);
            stationList.ItemCheck += StationList_ItemCheck;
            okButton.Text = "OK";
            okButton.SetBounds(134, 266, 75, 25);
            okButton.Click += OkButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(215, 266, 75, 25);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { nameBox, modelBox, stationList, okButton, cancelButton });
            CancelButton = cancelButton;
        }

        public TideArea TideArea
        {
            get { return area; }
        }

        private void AddLabel(string caption, int y)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, y, 70, 20);
            Controls.Add(label);
        }

        private void StationList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            TideFile file = (TideFile)stationList.Items[e.Index];
            checkedFiles.Remove(file);
            if (e.NewValue == CheckState.Checked)
            {
                checkedFiles.Add(file);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (nameBox.Text.Trim() == "")
            {
                MessageBox.Show("The area needs a name.", Text);
                return;
            }
            area.Name = nameBox.Text.Trim();
            area.Model = Models[modelBox.SelectedIndex];
            area.TideFiles = checkedFiles.ToArray();
            DialogResult = DialogResult.OK;
        }
    }
}
