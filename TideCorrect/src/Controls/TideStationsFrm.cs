/*
 * Shows tide stations as a checkable list in which checking one row clears the other checks and
 * the check mark follows the row selection. The constructor adds one row per station and stores
 * the station object in that row's Tag. The two event handlers keep checks and selection in step,
 * and SelectedTideStations reads the checked rows back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TideCorrect.Controls
{
    public partial class TideStationsFrm : Form
    {
        /// <summary>
        /// Walks the rows in list order and casts each checked row's Tag back to its station, so it
        /// returns an empty array when nothing is checked.
        /// </summary>
        public TideCorrect.FunctionClass.TideFile[] SelectedTideStations
        {
            get
            {
                List<TideCorrect.FunctionClass.TideFile> list = new List<TideCorrect.FunctionClass.TideFile>();
                foreach (ListViewItem listViewItem in this.listViewTideFile.Items)
                {
                    if (listViewItem.Checked)
                    {
                        list.Add((TideCorrect.FunctionClass.TideFile)listViewItem.Tag);
                    }
                }
                return list.ToArray();
            }
        }

        public TideStationsFrm(TideCorrect.FunctionClass.TideFile[] stations)
        {
            this.InitializeComponent();
            for (int i = 0; i < stations.Length; i++)
            {
                TideCorrect.FunctionClass.TideFile tideFile = stations[i];
                // The row text is the station name, and X then Y follow as subitems, in the order
                // of the three column headers.
                ListViewItem listViewItem = new ListViewItem(tideFile.StationName);
                listViewItem.SubItems.Add(tideFile.X.ToString());
                listViewItem.SubItems.Add(tideFile.Y.ToString());
                listViewItem.Tag = tideFile;
                this.listViewTideFile.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// ItemCheck is raised before the state changes, so a CurrentValue of Unchecked means this
        /// row is being checked; unchecking a row returns at once and leaves the other rows
        /// untouched.
        /// </summary>
        private void listViewTide_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue != CheckState.Unchecked)
            {
                return;
            }
            foreach (ListViewItem listViewItem in this.listViewTideFile.Items)
            {
                if (listViewItem.Checked)
                {
                    listViewItem.Checked = false;
                    listViewItem.Selected = false;
                }
            }
            // Selects the row being checked after the other rows have been unchecked and
            // deselected.
            this.listViewTideFile.Items[e.Index].Selected = true;
        }

        /// <summary>
        /// Checks every selected row and unchecks other checked rows only while some row is
        /// selected, so clearing the selection keeps the existing check.
        /// </summary>
        private void listViewTide_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in this.listViewTideFile.Items)
            {
                if (listViewItem.Selected)
                {
                    listViewItem.Checked = true;
                }
                else if (this.listViewTideFile.SelectedIndices.Count > 0 && listViewItem.Checked)
                {
                    listViewItem.Checked = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
