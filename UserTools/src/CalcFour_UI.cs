/*
 * Runs the point dialog's list of coordinate pairs. Each row's Tag holds its CalcFourPoint, and
 * cells 0 to 5 show the name, the source X/Y, the target X/Y and a residual. Add, edit and delete
 * change the rows and then write the whole list through SaveFourData. Calculate fits parameters to
 * the ticked pairs, fills the residual cell for every row, and applies the parameters only when
 * the result dialog is confirmed. Load builds the rows from the stored points, and closing saves
 * them again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using System.Collections.Generic;
using HCollector.DataSturct;
using static UserTools.DataStruct;
using App.Formatting;
namespace UserTools
{
    public partial class CalcFour
    {
        private void AddButton_Click(object sender, EventArgs e)
        {
            CalcFourInput calcFourInput = new CalcFourInput();
            // PointToScreen turns the list's client position into screen coordinates, so the input
            // dialog's left edge lines up with the list and its bottom edge sits on the list's
            // bottom.
            calcFourInput.Location = this.PointToScreen(new System.Drawing.Point(this.pointListView.Left, this.pointListView.Bottom - calcFourInput.Height));
            if (calcFourInput.ShowDialog() == DialogResult.OK)
            {
                // The empty text plus six more sub-items gives seven cells, enough for the six
                // columns indexed 0 to 5.
                ListViewItem listViewItem = new ListViewItem("");
                listViewItem.SubItems.AddRange(new string[6]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                // The cells are display copies rounded to four decimals; the calculation and
                // saving read the full values from the Tag.
                listViewItem.SubItems[0].Text = calcFourInput.CalcFour.Name;
                listViewItem.SubItems[1].Text = calcFourInput.CalcFour.CalusFour.SX.ToString("0.0000");
                listViewItem.SubItems[2].Text = calcFourInput.CalcFour.CalusFour.SY.ToString("0.0000");
                listViewItem.SubItems[3].Text = calcFourInput.CalcFour.CalusFour.DX.ToString("0.0000");
                listViewItem.SubItems[4].Text = calcFourInput.CalcFour.CalusFour.DY.ToString("0.0000");
                listViewItem.Tag = calcFourInput.CalcFour;
                // New points start ticked, so they take part in the next calculation.
                listViewItem.Checked = true;
                this.pointListView.Items.Add(listViewItem);
                // Saving right away writes the new point to the store before the dialog closes.
                this.SaveFourData();
            }
        }
        private void EditButton_Click(object sender, EventArgs e)
        {
            if (this.pointListView.SelectedItems.Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoSelectionMessage);
                return;
            }
            // Only the first selected row is edited.
            int selectedIndex = this.pointListView.SelectedIndices[0];
            // The input dialog opens prefilled with the row's name text and its current coordinate
            // pair.
            CalcFourInput calcFourInput = new CalcFourInput(this.pointListView.Items[selectedIndex].SubItems[0].Text, ((CalcFourPoint)this.pointListView.Items[selectedIndex].Tag).CalusFour);
            calcFourInput.Location = this.PointToScreen(new System.Drawing.Point(this.pointListView.Left, this.pointListView.Bottom - calcFourInput.Height));
            // On cancel the row and the store stay unchanged.
            if (calcFourInput.ShowDialog() == DialogResult.OK)
            {
                // A fresh row replaces the old one instead of being edited in place, so its
                // residual cell is empty until the next calculation.
                ListViewItem item = new ListViewItem("");
                item.SubItems.AddRange(new string[6]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                item.SubItems[0].Text = calcFourInput.CalcFour.Name;
                item.SubItems[1].Text = calcFourInput.CalcFour.CalusFour.SX.ToString("0.0000");
                item.SubItems[2].Text = calcFourInput.CalcFour.CalusFour.SY.ToString("0.0000");
                item.SubItems[3].Text = calcFourInput.CalcFour.CalusFour.DX.ToString("0.0000");
                item.SubItems[4].Text = calcFourInput.CalcFour.CalusFour.DY.ToString("0.0000");
                // The new point object becomes the Tag, and the old one is dropped along with the
                // old row.
                item.Tag = calcFourInput.CalcFour;
                // An edited point is ticked again whatever its earlier state.
                item.Checked = true;
                // Inserting before removing keeps the row at the same index; the old row shifts to
                // selectedIndex + 1 and is dropped there.
                this.pointListView.Items.Insert(selectedIndex, item);
                this.pointListView.Items.RemoveAt(selectedIndex + 1);
                this.SaveFourData();
            }
        }
        /// <summary>
        /// Deleting removes the row only; the remaining rows keep their order, and the save
        /// rewrites the store without it.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (this.pointListView.SelectedItems.Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoSelectionMessage);
                return;
            }
            // Only the first selected row is removed.
            this.pointListView.Items.Remove(this.pointListView.SelectedItems[0]);
            this.SaveFourData();
        }
        private void CalculateButton_Click(object sender, EventArgs e)
        {
            // list gathers only the ticked pairs to fit the parameters.
            List<QUADATIACalusFour> list = new List<QUADATIACalusFour>();
            List<CalcFourPoint> list2 = new List<CalcFourPoint>();
            // Starts as the default value and is filled by GetFourPar through ref.
            QUADATIAFourPar params1 = default(QUADATIAFourPar);
            for (int i = 0; i < this.pointListView.Items.Count; i++)
            {
                // list2 holds every row, ticked or not, in list order, so index j below matches
                // row j and every row gets a residual.
                list2.Add((CalcFourPoint)this.pointListView.Items[i].Tag);
                if (this.pointListView.Items[i].Checked)
                {
                    list.Add(((CalcFourPoint)this.pointListView.Items[i].Tag).CalusFour);
                }
            }
            // At least two ticked pairs are required before the parameters are computed.
            if (list.Count < 2)
            {
                MessageBox.Show(Properties.Resources.TooFewPointsMessage);
                return;
            }
            // Gets the array and its count; the fitted offsets, T and K come back in params1.
            Coord.GetFourPar(list.ToArray(), list.Count, ref params1);
            // Tracks the largest residual across all rows, unticked ones included, and is shown
            // with the parameters.
            double num = 0.0;
            for (int j = 0; j < this.pointListView.Items.Count; j++)
            {
                double DX = list2[j].CalusFour.SX;
                double DY = list2[j].CalusFour.SY;
                // Maps the source coordinates through the new parameters, overwriting DX and DY
                // with the transformed values.
                Coord.xtox(params1, ref DX, ref DY);
                // Offsets of the transformed source from the stored target along each axis.
                double num2 = DX - list2[j].CalusFour.DX;
                double num3 = DY - list2[j].CalusFour.DY;
                // Residual is the plane distance between transformed source and target, e.g.
                // offsets 0.003 and 0.004 give 0.005.
                double num4 = Math.Pow(Math.Pow(num2, 2.0) + Math.Pow(num3, 2.0), 0.5);
                // The residual is written into cell 5, which only this method fills.
                this.pointListView.Items[j].SubItems[5].Text = NumberFormatter.FormatNumber(num4, 4);
                // Residuals are never negative, so starting at zero leaves num as the largest one.
                // At least two rows exist here, so the loop always runs.
                if (num < num4)
                {
                    num = num4;
                }
            }
            // The result dialog shows the parameters together with the largest residual.
            CalcFourResult calcFourResult = new CalcFourResult(params1, num);
            // With this form as owner, CenterParent places the result dialog over it.
            calcFourResult.Owner = this;
            calcFourResult.StartPosition = FormStartPosition.CenterParent;
            if (calcFourResult.ShowDialog() == DialogResult.OK)
            {
                // The parameters reach the current coordinate system only if the result dialog is
                // confirmed with OK.
                HiMaxSys.CurrentCoord.SetFourParams(params1.DX, params1.DY, params1.T, params1.K);
            }
        }
        /// <summary>
        /// The residual cells start empty because residuals are not stored with the points.
        /// </summary>
        private void CalcFour_Load(object sender, EventArgs e)
        {
            // Rows are built in stored order, keeping each point's ticked state.
            CalcFourPoint[] calcFourPoints = this.pointFiles.FourPointList;
            for (int i = 0; i < calcFourPoints.Length; i++)
            {
                ListViewItem listViewItem = new ListViewItem("");
                listViewItem.SubItems.AddRange(new string[6]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                listViewItem.SubItems[1].Text = calcFourPoints[i].CalusFour.SX.ToString("0.0000");
                listViewItem.SubItems[2].Text = calcFourPoints[i].CalusFour.SY.ToString("0.0000");
                listViewItem.SubItems[3].Text = calcFourPoints[i].CalusFour.DX.ToString("0.0000");
                listViewItem.SubItems[4].Text = calcFourPoints[i].CalusFour.DY.ToString("0.0000");
                listViewItem.SubItems[0].Text = calcFourPoints[i].Name;
                listViewItem.Tag = calcFourPoints[i];
                // Restores the saved tick, so unticked points stay out of the next calculation.
                listViewItem.Checked = calcFourPoints[i].IsChecked;
                this.pointListView.Items.Add(listViewItem);
            }
        }
        private void CalcFour_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving on close keeps tick changes, which are not saved when made.
            this.SaveFourData();
        }
        /// <summary>
        /// Frees the designer components only on an explicit dispose, then lets Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls from the resource file; the keys such as listView1 and button1 must
        /// match the entries there, or the text and layout are not applied. The list shows check
        /// boxes in details view, and its six columns are added in the order that cells 0 to 5 use.
        /// The Load and FormClosing handlers that fill and save the list are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcFour));
            this.pointListView = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.sourceXColumn = new System.Windows.Forms.ColumnHeader();
            this.sourceYColumn = new System.Windows.Forms.ColumnHeader();
            this.targetXColumn = new System.Windows.Forms.ColumnHeader();
            this.targetYColumn = new System.Windows.Forms.ColumnHeader();
            this.residualColumn = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.calculateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pointListView
            // 
            resources.ApplyResources(this.pointListView, "listView1");
            this.pointListView.CheckBoxes = true;
            this.pointListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.sourceXColumn,
            this.sourceYColumn,
            this.targetXColumn,
            this.targetYColumn,
            this.residualColumn});
            this.pointListView.FullRowSelect = true;
            this.pointListView.GridLines = true;
            this.pointListView.Name = "listView1";
            this.pointListView.ShowItemToolTips = true;
            this.pointListView.UseCompatibleStateImageBehavior = false;
            this.pointListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, "ColumnHeader1");
            // 
            // sourceXColumn
            // 
            resources.ApplyResources(this.sourceXColumn, "ColumnHeader5");
            // 
            // sourceYColumn
            // 
            resources.ApplyResources(this.sourceYColumn, "ColumnHeader2");
            // 
            // targetXColumn
            // 
            resources.ApplyResources(this.targetXColumn, "ColumnHeader6");
            // 
            // targetYColumn
            // 
            resources.ApplyResources(this.targetYColumn, "ColumnHeader3");
            // 
            // residualColumn
            // 
            resources.ApplyResources(this.residualColumn, "ColumnHeader4");
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "button1");
            this.addButton.Name = "button1";
            this.addButton.TabStop = false;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "Button4");
            this.editButton.Name = "Button4";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "Button2");
            this.deleteButton.Name = "Button2";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // calculateButton
            // 
            resources.ApplyResources(this.calculateButton, "Button3");
            this.calculateButton.Name = "Button3";
            this.calculateButton.UseVisualStyleBackColor = true;
            this.calculateButton.Click += new System.EventHandler(this.CalculateButton_Click);
            // 
            // CalcFour
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.calculateButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.pointListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CalcFour";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalcFour_FormClosing);
            this.Load += new System.EventHandler(this.CalcFour_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }  
}
