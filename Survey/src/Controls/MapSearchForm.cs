/*
 * Shows map query results in a balloon window as a tree of maps, their features and each feature's
 * attributes, with display names looked up in ChartViewer.dataDictionary. The constructor builds
 * the controls, applies the HiMaxSys theme colors, then fills the tree through setup. Feature
 * nodes hold their FeatureQue in Tag, so selecting one raises QueResultSelectedEvent with it. Map
 * and attribute nodes have no Tag and raise nothing. The close picture closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using EncViewer;
using System.Threading;

using System.Resources;
using Survey.Properties;

using HCollector.Controls;
using HCollector.DataSturct;
namespace Survey.Controls
{
    public class MapSearchForm:BalloonWindow
    {
        /// <summary>
        /// Raised with the FeatureQue of the selected feature node; it may have no subscribers.
        /// </summary>
        public delegate void QueResultSelectedHandle(Object sender, FeatureQue target);
        public event QueResultSelectedHandle QueResultSelectedEvent;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeResult;
        private System.Windows.Forms.PictureBox pictureClose;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ImageList imageListIcons;

        /// <summary>
        /// The result array, each MapQue's features array and each feature's attr array are walked
        /// with foreach, so none of them may be null.
        /// </summary>
        public MapSearchForm(MapQue[] result)
            : base()
        {
            InitializeComponent();

            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.treeResult.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.labelTitle.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.treeResult.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.labelTitle.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.setup(result);
        }

        private void setup(MapQue[] e)
        {
            // A culture name such as "zh-CN" selects ChineseName for features and Name for
            // attributes; any other culture uses Name and Acronym.
            bool chinese = Thread.CurrentThread.CurrentCulture.Name.StartsWith("zh");
            this.treeResult.Nodes.Clear();
            foreach (MapQue item in e)
            {
                TreeNode mnode = this.treeResult.Nodes.Add(item.mapName);
                mnode.ImageIndex = 0;
                mnode.SelectedImageIndex = 0;
                foreach (FeatureQue f in item.features)
                {
                    // A feature whose code is not in the dictionary is dropped along with its
                    // attributes, but its map node is still added even if it ends up empty.
                    FeatureObject xxObject = ChartViewer.dataDictionary.FindFeatureObject(f.Code);
                    if (xxObject == null)
                    {
                        continue;
                    }
                    TreeNode fnode;
                    if (chinese)
                    {
                        fnode = mnode.Nodes.Add(xxObject.ChineseName);
                    }
                    else
                    {
                        fnode = mnode.Nodes.Add(xxObject.Name);
                    }
                    // These indices refer to imageListIcons: 0 is a map, 1 to 3 follow the feature
                    // type, and 4 is an attribute. Any other feature type keeps the tree's default
                    // image.
                    if (f.Type == FeatureType.P)
                    {
                        fnode.ImageIndex = 1;
                        fnode.SelectedImageIndex = 1;
                    }
                    else if (f.Type == FeatureType.D)
                    {
                        fnode.ImageIndex = 2;
                        fnode.SelectedImageIndex = 2;
                    }
                    else if (f.Type == FeatureType.Atta)
                    {
                        fnode.ImageIndex = 3;
                        fnode.SelectedImageIndex = 3;
                    }
                    // treeResult_AfterSelect tests this Tag to tell feature nodes from map and
                    // attribute nodes.
                    fnode.Tag = f;
                    FeatureAttribute[] attroot = f.attr;
                    foreach (FeatureAttribute attr in attroot)
                    {
                        AttributeObject att = (AttributeObject)ChartViewer.dataDictionary.FindAttributeObject(attr.Code);
                        if (att == null)
                        {
                            continue;
                        }

                        TreeNode sub1;
                        if (chinese)
                        {
                            // For example, an attribute whose dictionary name is "Depth" and whose
                            // value is 12 shows as "Depth:12".
                            sub1 = fnode.Nodes.Add(att.Name + ":" + attr.Value);
                        }
                        else
                        {
                            sub1 = fnode.Nodes.Add(att.Acronym + ":" + attr.Value);
                        }
                        sub1.ImageIndex = 4;
                        sub1.SelectedImageIndex = 4;
                    }
                }
                mnode.Expand();
            }
            // This runs inside the constructor, so no handler can be attached yet and the
            // selection raises no event. If the first map has no features, FirstNode is null and
            // nothing is selected. The NoResult node has no Tag.
            if (this.treeResult.Nodes.Count > 0)
                this.treeResult.SelectedNode = this.treeResult.Nodes[0].FirstNode;
            else
                this.treeResult.Nodes.Add(Resources.NoResult);
            this.treeResult.EndUpdate();
        }

        /// <summary>
        /// Only feature nodes carry a Tag, so clicking a map or attribute node does nothing.
        /// </summary>
        private void treeResult_AfterSelect(object e, TreeViewEventArgs h)
        {
            if (h.Node.Tag!=null)
            {
                if (this.QueResultSelectedEvent != null)
                {
                    this.QueResultSelectedEvent(this, (FeatureQue)h.Node.Tag);
                }
            }
        }

        private void pictureClose_Click(object e, EventArgs h)
        {
            this.Close();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of imageListIcons entries fixes the image indices that setup assigns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapSearchForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.pictureClose = new System.Windows.Forms.PictureBox();
            this.treeResult = new System.Windows.Forms.TreeView();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureClose)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AccessibleDescription = null;
            this.labelTitle.AccessibleName = null;
            resources.ApplyResources(this.labelTitle, "q9XSYUI73a");
            this.labelTitle.Font = null;
            this.labelTitle.Name = "q9XSYUI73a";
            // 
            // pictureClose
            // 
            this.pictureClose.AccessibleDescription = null;
            this.pictureClose.AccessibleName = null;
            resources.ApplyResources(this.pictureClose, "REkSisi5lV");
            this.pictureClose.BackgroundImage = null;
            this.pictureClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureClose.Font = null;
            this.pictureClose.Image = global::Survey.Properties.Resources.cancel_d;
            this.pictureClose.ImageLocation = null;
            this.pictureClose.Name = "REkSisi5lV";
            this.pictureClose.TabStop = false;
            this.pictureClose.Click += new System.EventHandler(this.pictureClose_Click);
            // 
            // treeResult
            // 
            this.treeResult.AccessibleDescription = null;
            this.treeResult.AccessibleName = null;
            resources.ApplyResources(this.treeResult, "TRZSP04yIv");
            this.treeResult.BackgroundImage = null;
            this.treeResult.Font = null;
            this.treeResult.ImageList = this.imageListIcons;
            this.treeResult.Name = "TRZSP04yIv";
            this.treeResult.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeResult_AfterSelect);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SChS6FHaTR.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "document_find.png");
            this.imageListIcons.Images.SetKeyName(1, "folder_page.png");
            this.imageListIcons.Images.SetKeyName(2, "folder_table.png");
            this.imageListIcons.Images.SetKeyName(3, "folder.png");
            this.imageListIcons.Images.SetKeyName(4, "columns.png");
            // 
            // MapSearchForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureClose);
            this.Controls.Add(this.treeResult);
            this.Icon = null;
            this.Name = "MapSearchForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
