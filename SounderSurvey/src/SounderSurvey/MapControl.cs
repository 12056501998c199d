/*
 * Extends the GMap.NET map control with import and export of the library's shared tile cache as a
 * .gmdb database file. Each operation asks for a path with a modal file dialog, passes it to the
 * process-wide GMaps.Instance, reports the outcome in a message box and returns it as a bool. The
 * dialog is disposed in a finally block whatever the outcome. A successful import reloads the map.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SounderSurvey
{
    public class MapControl : GMapControl
    {
        /// <summary>
        /// Designer container; the InitializeComponent shown never assigns it, so it can stay null,
        /// which Dispose checks for.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public MapControl()
        {
            // Sets font-based auto scaling and the control name; it must run before the control is
            // laid out.
            InitializeComponent();
        }


        /// <summary>
        /// 导出地图
        /// </summary>
        public bool ExportMap()
        {
            // Created before the try so the finally block can always dispose it, even if a
            // property setter or ShowDialog throws.
            FileDialog DataInputDialog = new SaveFileDialog();
            try
            {
                DataInputDialog.CheckPathExists = true;
                DataInputDialog.AddExtension = true;
                DataInputDialog.Filter = "数据库文件(*.gmdb)|*.gmdb";
                DataInputDialog.DefaultExt = "gmdb";
                // Off so the user can type the name of a file that does not exist yet.
                DataInputDialog.CheckFileExists = false;
                DataInputDialog.ValidateNames = true;
                DataInputDialog.Title = "导出文件名";
                DataInputDialog.FileName = "Survey1";
                DataInputDialog.FilterIndex = 1;
                DataInputDialog.RestoreDirectory = true;
                // Any result other than OK skips the export, shows no message and falls through to
                // return false.
                if (DataInputDialog.ShowDialog() == DialogResult.OK)
                {
                    // GMaps.Instance is shared, so this writes the tile cache used by every map
                    // control in the process, not only this one's tiles.
                    if (GMaps.Instance.ExportToGMDB(DataInputDialog.FileName))
                    {
                        MessageBox.Show("导出成功！", "导出地图", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("导出失败！", "导出地图", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            finally
            {
                if (DataInputDialog != null)
                    DataInputDialog.Dispose();
            }
            return false;
        }


        /// <summary>
        /// 导入地图
        /// </summary>
        public bool ImportMap()
        {
            FileDialog DataInputDialog = new OpenFileDialog();
            try
            {
                DataInputDialog.CheckPathExists = true;
                DataInputDialog.AddExtension = true;
                DataInputDialog.Filter = "数据库文件(*.gmdb)|*.gmdb";
                DataInputDialog.DefaultExt = "gmdb";
                // With this off, a missing file is not rejected by the dialog; ImportFromGMDB
                // receives it and its false result takes the else branch.
                DataInputDialog.CheckFileExists = false;
                DataInputDialog.ValidateNames = true;
                DataInputDialog.Title = "导入文件名";
                DataInputDialog.FilterIndex = 1;
                DataInputDialog.RestoreDirectory = true;
                if (DataInputDialog.ShowDialog() == DialogResult.OK)
                {
                    if (GMaps.Instance.ImportFromGMDB(DataInputDialog.FileName))
                    {
                        MessageBox.Show("导出成功！", "导出地图", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Reloads so tiles just merged into the cache are drawn at once.
                        ReloadMap();
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("导入失败！", "导出地图", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            finally
            {
                if (DataInputDialog != null)
                    DataInputDialog.Dispose();
            }
            return false;
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer;
            // base.Dispose still runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MapControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
