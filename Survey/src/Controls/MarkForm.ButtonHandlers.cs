/*
 * Turns the marking form's button clicks and its closing into MarkOperationChanged notifications,
 * and saves the shared markLayer to a file. Each handler raises the event only when a subscriber
 * is attached, passing an operation together with a point. Closing clears markLayer first, and
 * saving raises End before it writes.
 */
using Collector;
using HCollector.DataSturct;
using SurveyLib;
using Survey.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Survey.Controls
{
    public partial class MarkForm : Form
    {
        /// <summary>
        /// Releases the designer's components container only during explicit disposal, then hands
        /// off to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Anchors the coordinate dialog beside this button in screen coordinates. The button's
        /// offset is added to the panel's screen position, which assumes the button sits inside
        /// buttonPanel.
        /// </summary>
        private void 编辑Button_Click(object sender, EventArgs e)
        {
            Point pf = this.PointToScreen(this.buttonPanel.Location);
            pf = new Point(pf.X + button3.Location.X, pf.Y + button3.Location.Y);
            CoordInputForm cif = new CoordInputForm(new Collector.PointXY());
            // Centres the dialog's left edge on the button horizontally and aligns its top with
            // the button's top.
            cif.Location = new Point(pf.X + (int)(button3.Width / 2),pf.Y);
            if (cif.ShowDialog() == DialogResult.OK)
            {
                if (MarkOperationChanged != null)
                {
                    double B = 0.0, L = 0.0;
                    // Runs only when someone listens. cif.Y goes in as the first argument and
                    // cif.X as the second, and the resulting B and L become the point sent with
                    // InputAdd.
                    HiMaxSys.CurrentCoord.xytoBL(cif.Y, cif.X, ref B, ref L);
                    MarkOperationChanged(MarkOperation.InputAdd, new PointXY(B, L));
                }
            }
        }

        private void btn_delete_OnClick(object sender, EventArgs e)
        {
            // Delete carries an empty point, so subscribers act on the operation alone.
            if (MarkOperationChanged != null)
                MarkOperationChanged(MarkOperation.Delete, new PointXY());
        }

        private void btn_deleteAll_OnClick(object sender, EventArgs e)
        {
            if (MarkOperationChanged != null)
                MarkOperationChanged(MarkOperation.DeleteAll, new PointXY(0,0));
        }

        private void MarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Empties the layer before End is raised.
            markLayer.Clear();
            if (MarkOperationChanged != null)
                MarkOperationChanged(MarkOperation.End, new PointXY(0, 0));
        }

        private void 储存Button_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "储存标记文件";
            dlg.DefaultExt = "ini";
            dlg.Filter = "文本文件(.ini)|*.ini|所有文件(*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // End is raised before writing, and the save itself is skipped when markLayer is
                // null.
                if (MarkOperationChanged != null)
                    MarkOperationChanged(MarkOperation.End, new PointXY(0, 0));
                if(markLayer!=null)
                    savefilepath( dlg.FileName);
            }
        }
        
        private void savefilepath(string startSiteName)
        { 
            // Save's boolean result picks the success or failure message. The argument is the path
            // chosen in the save dialog.
            if (markLayer.Save(startSiteName))
                MessageBox.Show(Resources.SaveSucceeded, Resources.Prompt);
            else
                MessageBox.Show(Resources.SaveFailed, Resources.Prompt);
        }
    }
}
