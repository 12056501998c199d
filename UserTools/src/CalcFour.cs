/*
 * Saves the point rows shown in the form's list back through the PointFiles object passed to the
 * constructor. Each row's Tag point takes the row's checkbox state, then the whole set is stored
 * and written.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using static UserTools.DataStruct;
using QUADATIA.CoordLib;
using HCollector.DataSturct;
namespace UserTools
{
    public partial class CalcFour : Form
    {
        public CalcFour(PointFiles pf)
        {
            this.InitializeComponent();
            this.pointFiles = pf;
        }
        private void SaveFourData()
        {
            List<CalcFourPoint> data = new List<CalcFourPoint>();
            for (int i = 0; i < this.pointListView.Items.Count; i++)
            {
                // Each row's Tag must hold a CalcFourPoint, or this cast throws.
                CalcFourPoint point = (CalcFourPoint)this.pointListView.Items[i].Tag;
                point.IsChecked = this.pointListView.Items[i].Checked;
                data.Add(point);
            }
            // The array is stored before writing, so the write uses the rows just collected.
            this.pointFiles.SetFourData(data.ToArray());
            this.pointFiles.WriteFourData();
        }
    }
}
