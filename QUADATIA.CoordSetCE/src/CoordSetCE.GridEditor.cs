/*
 * Runs an in-place editor over a two-column parameter grid, where column 0 holds an item label and
 * column 1 its value. When the selection changes, a pending edit is first written into the
 * matching field of datumPar.PPs and back into the grid, and IsSaved is cleared. Then a text box
 * or combo box is placed over the newly selected row's value cell and loaded from it. currentRow
 * carries the edited row between calls, and the editors' Visible flags tell the next call whether
 * an edit is pending.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPara_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Records whether an edit was open before both editors are hidden below; without
                // this snapshot the commit step could not tell.
                bool noEditor = false;
                if (!textBoxEdit.Visible && !comboBoxEdit.Visible)
                {
                    noEditor = true;
                }
                textBoxEdit.Visible = false;
                comboBoxEdit.Visible = false;

                // The commit runs only when currentRow is in range, the grid reports no selected
                // cells, and an editor was showing beforehand.
                if (currentRow >= 0 && currentRow < dataGridViewPara.Rows.Count
                    && dataGridViewPara.SelectedCells.Count == 0 && !noEditor)
                {
                    // An emptied text box is replaced by DefaultValueText, so the field never
                    // receives an empty string.
                    if (textBoxEdit.Text == "")
                    {
                        textBoxEdit.Text = DefaultValueText();
                    }

                    string item = dataGridViewPara.Rows[currentRow].Cells[0].Value.ToString();
                    if (item == ItemLo())
                    {
                        datumPar.PPs.szLo = textBoxEdit.Text;
                    }
                    else if (item == ItemBo())
                    {
                        datumPar.PPs.szBo = textBoxEdit.Text;
                    }
                    else if (item == ItemBc())
                    {
                        datumPar.PPs.szBc = textBoxEdit.Text;
                    }
                    else if (item == ItemNF())
                    {
                        // If parsing throws, the catch below shows InputErrorText and restores the
                        // text box from the cell, and this field keeps its old value.
                        datumPar.PPs.NF = ParseDouble(textBoxEdit.Text);
                    }
                    else if (item == ItemEF())
                    {
                        datumPar.PPs.EF = ParseDouble(textBoxEdit.Text);
                    }
                    else if (item == ItemKo())
                    {
                        datumPar.PPs.Ko = ParseDouble(textBoxEdit.Text);
                    }
                    else if (item == ItemB1())
                    {
                        datumPar.PPs.szB1 = textBoxEdit.Text;
                    }
                    else if (item == ItemB2())
                    {
                        datumPar.PPs.szB2 = textBoxEdit.Text;
                    }
                    else if (item == ItemB1Alt())
                    {
                        // The alternate labels write to the same szB1 and szB2 fields as ItemB1
                        // and ItemB2.
                        datumPar.PPs.szB1 = textBoxEdit.Text;
                    }
                    else if (item == ItemB2Alt())
                    {
                        datumPar.PPs.szB2 = textBoxEdit.Text;
                    }
                    else if (item == ItemPH())
                    {
                        datumPar.PPs.PH = ParseDouble(textBoxEdit.Text);
                    }
                    else if (item == ItemAdd())
                    {
                        // Choice items store true when the combo box's first entry (index 0) is
                        // selected and false otherwise.
                        datumPar.PPs.bAdd = comboBoxEdit.SelectedIndex == 0;
                    }
                    else if (item == ItemNorth())
                    {
                        datumPar.PPs.North = comboBoxEdit.SelectedIndex == 0;
                    }
                    else if (item == ItemEath())
                    {
                        datumPar.PPs.Eath = comboBoxEdit.SelectedIndex == 0;
                    }

                    // Writes the committed value into the grid's value cell, hides the editor and
                    // sets IsSaved to false to mark the control as modified.
                    if (IsTextItem(item))
                    {
                        dataGridViewPara.Rows[currentRow].Cells[1].Value = textBoxEdit.Text;
                        textBoxEdit.Text = "";
                        textBoxEdit.Visible = false;
                        IsSaved = false;
                    }
                    else if (IsChoiceItem(item))
                    {
                        dataGridViewPara.Rows[currentRow].Cells[1].Value = comboBoxEdit.Text;
                        comboBoxEdit.Visible = false;
                        IsSaved = false;
                    }
                }

                // With no selected cell there is nothing to open, so both editors stay hidden.
                if (dataGridViewPara.SelectedCells.Count <= 0)
                {
                    return;
                }

                // Only the first selected cell's row is used, and currentRow keeps it for the next
                // commit.
                int row = dataGridViewPara.SelectedCells[0].RowIndex;
                currentRow = row;
                selectedRow = row;

                string selectedItem = dataGridViewPara.Rows[currentRow].Cells[0].Value.ToString();
                if (IsTextItem(selectedItem))
                {
                    comboBoxEdit.Visible = false;
                    textBoxEdit.Visible = true;
                    textBoxEdit.Width = dataGridViewPara.Columns[1].Width - 5;
                    // Places the editor over column 1, offset from the grid's left by column 0's
                    // width plus 7 pixels and 4 pixels below the row's top; for example, a grid at
                    // X=10 with column 0 100 wide gives X=117.
                    textBoxEdit.Location = new Point(
                        dataGridViewPara.Location.X + dataGridViewPara.Columns[0].Width + 7,
                        dataGridViewPara.Location.Y + GetRowBounds(dataGridViewPara.Rows[row]).Location.Y + 4);
                    textBoxEdit.Text = dataGridViewPara.Rows[row].Cells[1].Value.ToString();
                    // Selecting all the text and focusing lets the user type over the existing
                    // value at once.
                    textBoxEdit.SelectAll();
                    textBoxEdit.Focus();
                }
                else if (IsChoiceItem(selectedItem))
                {
                    comboBoxEdit.Visible = true;
                    textBoxEdit.Visible = false;
                    comboBoxEdit.Width = dataGridViewPara.Columns[1].Width - 5;
                    comboBoxEdit.Location = new Point(
                        dataGridViewPara.Location.X + dataGridViewPara.Columns[0].Width + 7,
                        dataGridViewPara.Location.Y + GetRowBounds(dataGridViewPara.Rows[row]).Location.Y + 4);

                    string value = dataGridViewPara.Rows[row].Cells[1].Value.ToString();
                    // Any of the four first-option texts maps to index 0; every other value,
                    // including unrecognised text, maps to index 1.
                    if (value == FirstOptionText1() || value == FirstOptionText2()
                        || value == FirstOptionText3() || value == FirstOptionText4())
                    {
                        comboBoxEdit.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxEdit.SelectedIndex = 1;
                    }
                }
            }
            catch
            {
                MessageBox.Show(InputErrorText());
                // Convert.ToString is used here so a null cell value yields an empty string
                // instead of throwing again inside the handler.
                textBoxEdit.Text = Convert.ToString(dataGridViewPara.Rows[currentRow].Cells[1].Value);
            }
        }

        /// <summary>
        /// These labels get the text box. The list must match the commit branches above, or an
        /// edited value would show in the grid without reaching datumPar.PPs.
        /// </summary>
        private bool IsTextItem(string item)
        {
            return item == ItemLo() || item == ItemBo() || item == ItemBc()
                || item == ItemNF() || item == ItemEF() || item == ItemKo()
                || item == ItemB1() || item == ItemB2() || item == ItemB1Alt()
                || item == ItemB2Alt() || item == ItemPH();
        }

        /// <summary>
        /// These labels get the two-entry combo box, where index 0 stands for true.
        /// </summary>
        private bool IsChoiceItem(string item)
        {
            return item == ItemAdd() || item == ItemNorth() || item == ItemEath();
        }
    }
}
