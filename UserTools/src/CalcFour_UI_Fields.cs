/*
 * Field declarations for CalcFour: the point-file store it saves through, and the list view,
 * columns and buttons of its form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using static UserTools.DataStruct;
namespace UserTools
{
    public partial class CalcFour
    {
        /// <summary>
        /// Set in the constructor; SaveFourData stores the list rows in it and then writes them.
        /// </summary>
        private PointFiles pointFiles;

        private IContainer components;
        private ListView pointListView;
        private ColumnHeader nameColumn;
        private ColumnHeader sourceXColumn;
        private ColumnHeader sourceYColumn;
        private ColumnHeader targetXColumn;
        private ColumnHeader targetYColumn;
        private Button addButton;
        private Button editButton;
        private Button deleteButton;
        private Button calculateButton;
        private ColumnHeader residualColumn;
    }
}
