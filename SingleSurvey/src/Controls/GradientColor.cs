/*
 * Lets the user set a minimum and maximum depth in two numeric boxes, keeps the current pair in
 * fields read through MinDepth and MaxDepth, and raises ValueChanged when either bound really
 * changes. The constructor seeds both boxes from the given range and applies the theme colors.
 */
using System;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    public partial class GradientColor : Form
    {
        private double dMin;
        private double dMax;

        public event EventHandler ValueChanged;
        public double MinDepth
        {
            get { return dMin; }
        }
        public double MaxDepth
        {
            get { return dMax; }
        }
        public GradientColor(double min, double max)
        {
            InitializeComponent();
            this.dMin = min;
            dMax = max; 
            // The fields are set before the boxes, so if seeding fires a handler with the same
            // value, no event is raised.
            NGhjs.Text = max.ToString();
            NDepth.Text = min.ToString();
            cbcolor.SelectedIndex = 0;
            panelcolors.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            panelcolors.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            // Only the panel's direct children get the theme colors.
            foreach (Control item in panelcolors.Controls)
            {
                item.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                item.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            }
        }
        private void NDepth_ValueChanged(object sender, EventArgs e)
        {
            // A box reporting the stored bound, such as 5 when dMin is already 5, raises no event.
            if (dMin != (double)NDepth.Value)
            {
                dMin = (double)NDepth.Value;
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
          
        }

        private void NGhjs_ValueChanged(object sender, EventArgs e)
        {
            if (dMax != (double)NGhjs.Value)
            {
                dMax = (double)NGhjs.Value;
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
        }
    }
}
