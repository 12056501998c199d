using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>The cell of a ListViewEx whose text the user changed, and its new text.</summary>
    public class SubItemChangedEventArgs : EventArgs
    {
        public int row;
        public int col;
        public string content;

        public SubItemChangedEventArgs(int row, int col, string content)
        {
            this.row = row;
            this.col = col;
            this.content = content;
        }
    }

    /// <summary>
    /// A details list whose chosen cells can be edited in place: a click on an editable cell opens a text box
    /// (AddEditableCell) or a drop-down list (AddComboBoxCell) over it; Enter or leaving the editor keeps the
    /// text, Escape drops it, and a changed text raises SubItemChanged. A row of -1 makes a whole column
    /// editable. With AddSubItem, a row with fewer sub-items than the clicked column gets empty ones, so its
    /// cell can be edited too. Scrolling (the base list's scroll events) closes the editor.
    /// </summary>
    public class ListViewEx : ControlLib.ListViewEx
    {
        public delegate void SubItemChangedHandler(object sender, SubItemChangedEventArgs e);

        public event SubItemChangedHandler SubItemChanged;

        private class EditableCell
        {
            public int Row;
            public int Col;
            public string[] Choices;
        }

        private readonly List<EditableCell> cells = new List<EditableCell>();
        private Control editor;
        private int editRow;
        private int editCol;

        public ListViewEx()
        {
            HScroll += (s, e) => EndEdit(true);
            VScroll += (s, e) => EndEdit(true);
        }

        /// <summary>Whether a row lacking the clicked column's sub-item gets empty sub-items added.</summary>
        public bool AddSubItem { get; set; }

        /// <summary>Makes the cell (row -1: the whole column) editable with a text box.</summary>
        public void AddEditableCell(int row, int col)
        {
            AddCell(row, col, null);
        }

        /// <summary>Makes the cell (row -1: the whole column) editable with a drop-down list of the items.</summary>
        public void AddComboBoxCell(int row, int col, string[] items)
        {
            AddCell(row, col, items ?? new string[0]);
        }

        private void AddCell(int row, int col, string[] choices)
        {
            cells.RemoveAll(c => c.Row == row && c.Col == col);
            cells.Add(new EditableCell { Row = row, Col = col, Choices = choices });
        }

        private EditableCell FindCell(int row, int col)
        {
            return cells.Find(c => c.Row == row && c.Col == col) ?? cells.Find(c => c.Row == -1 && c.Col == col);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || View != View.Details)
                return;
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item == null)
                return;
            int col = ColumnAt(item, e.X);
            EditableCell cell = col < 0 ? null : FindCell(item.Index, col);
            if (cell == null)
                return;
            if (item.SubItems.Count <= col)
            {
                if (!AddSubItem)
                    return;
                while (item.SubItems.Count <= col)
                    item.SubItems.Add("");
            }
            BeginEdit(item, col, cell);
        }

        /// <summary>Index of the column under client x, in display order; -1 when there is none.</summary>
        private int ColumnAt(ListViewItem item, int x)
        {
            int left = item.Bounds.Left;
            foreach (ColumnHeader header in OrderedColumns())
            {
                if (x >= left && x < left + header.Width)
                    return header.Index;
                left += header.Width;
            }
            return -1;
        }

        private List<ColumnHeader> OrderedColumns()
        {
            var ordered = new List<ColumnHeader>();
            foreach (ColumnHeader header in Columns)
                ordered.Add(header);
            ordered.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return ordered;
        }

        private Rectangle CellBounds(ListViewItem item, int col)
        {
            Rectangle row = item.Bounds;
            int left = row.Left;
            foreach (ColumnHeader header in OrderedColumns())
            {
                if (header.Index == col)
                    return new Rectangle(left, row.Top, header.Width, row.Height);
                left += header.Width;
            }
            return Rectangle.Empty;
        }

        private void BeginEdit(ListViewItem item, int col, EditableCell cell)
        {
            EndEdit(true);
            editRow = item.Index;
            editCol = col;
            string text = item.SubItems[col].Text;
            if (cell.Choices == null)
            {
                editor = new TextBox { Text = text, BorderStyle = BorderStyle.FixedSingle };
            }
            else
            {
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                combo.Items.AddRange(cell.Choices);
                combo.SelectedIndex = Array.IndexOf(cell.Choices, text);
                combo.SelectionChangeCommitted += (s, e) => EndEdit(true);
                editor = combo;
            }
            Rectangle bounds = CellBounds(item, col);
            editor.Bounds = bounds;
            editor.Font = Font;
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += (s, e) => EndEdit(true);
            Controls.Add(editor);
            editor.Focus();
            if (editor is TextBox box)
                box.SelectAll();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                EndEdit(true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                EndEdit(false);
            }
        }

        /// <summary>Closes the open editor, keeping its text (and raising SubItemChanged) when keep is set.</summary>
        private void EndEdit(bool keep)
        {
            Control closing = editor;
            if (closing == null)
                return;
            editor = null;
            string content = closing.Text;
            Controls.Remove(closing);
            closing.Dispose();
            if (!keep || editRow >= Items.Count)
                return;
            ListViewItem.ListViewSubItem subItem = Items[editRow].SubItems[editCol];
            if (subItem.Text == content)
                return;
            subItem.Text = content;
            SubItemChanged?.Invoke(this, new SubItemChangedEventArgs(editRow, editCol, content));
            Focus();
        }
    }
}
