/*
 * Nested row type for the StatusInfo dock panel that ties a grid row to a column descriptor and
 * restyles the row when that descriptor changes.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
           private class DataRowInfo:BaseRow
        {
            public DataGridViewRow row;
            public ColumnInfo column;

            public double x = 0;
            public double y = 0;
            public double h = 0;

#region implemented abstract members of BaseRow

            public override void ResetRowValue(SingleSurvey.Controls.StatusInfo.ColumnInfo column)
            {

                // A null column leaves both the stored column and the row style unchanged.
                if (column == null)
                    return;

                this.column = column;

                // The row field must be set before this call; empty columns get SpaceStyle, others
                // RowStyle.
                if (column.IsEmpty)
                    this.row.DefaultCellStyle = column.SpaceStyle;
                else
                    this.row.DefaultCellStyle = column.RowStyle;


            }

#endregion
        }
    }
}
