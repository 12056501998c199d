/*
 * Shows a folder hierarchy as a tree whose folders load their contents only when first expanded.
 * Load checks the path, creates a root directory node and expands it, and the BeforeExpand handler
 * then loads subfolders and, when ShowFiles is on, files filtered by FilterExtension. Expand and
 * collapse handlers swap folder nodes between closed and open icons, and any mouse press selects
 * the node under the pointer.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ControlLib
{
    /// <summary>
    /// 文件浏览器TreeView控件
    /// </summary>
    public class FileSystemTreeView : TreeView
    {
        #region 字段

        bool showFiles = true;

        /// <summary>
        /// These indices must match the order in which InitializeComponent keys the images: 0
        /// drive, 1 closed folder, 2 open folder, 3 file.
        /// </summary>
        public static readonly int DriverImageIndex = 0;
        public static readonly int FolderImageIndex = 1;
        public static readonly int OpenFolderImageIndex = 2;
        public static readonly int FileImageIndex = 3;

        ImageList folderImages;
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Passed to LoadFiles on each first expansion, so changing it affects only folders not yet
        /// loaded.
        /// </summary>
        public Regex FilterExtension;

        #endregion

        #region 属性

        /// <summary>
        /// 显示文件
        /// </summary>
        public bool ShowFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showFiles;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.showFiles = value;
            }
        }

        #endregion

        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileSystemTreeView()
            : base()
        {
            // This must run before the next line, because folderImages is only created here.
            InitializeComponent();
            this.ImageList = folderImages;
            this.MouseDown += new MouseEventHandler(OnMouseDown);
            this.BeforeExpand += new TreeViewCancelEventHandler(OnBeforeExpand);
        }

        #endregion

        #region 方法
        
        /// <summary>
        /// 处理鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnMouseDown(Object sender, MouseEventArgs e)
        {
            TreeNode node;

            node = (TreeNode)this.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                this.SelectedNode = node;
            }
        }

        /// <summary>
        /// 展开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DirectoryNode directoryNode;

            // Any node that is not a FileNode is cast to DirectoryNode, so other node types added
            // to this tree would throw here.
            if (e.Node is FileNode)
            {
                return;
            }

            directoryNode = (DirectoryNode)e.Node;

            // Loaded keeps a folder from being read twice when it is collapsed and expanded again.
            if (directoryNode.Loaded)
            {
                return;
            }

            // The first child is removed before real contents load, so an unloaded node needs at
            // least one child or this call throws.
            directoryNode.Nodes[0].Remove();
            directoryNode.LoadDirectory();

            if (this.showFiles)
            {
                directoryNode.LoadFiles(this.FilterExtension); //加载所有文件
            }
        }

        /// <summary>
        /// 加载目录
        /// </summary>
        /// <param name="directoryPath">路径</param>
        /// <returns>加载目录是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Load(String directoryPath)
        {
            // Returns false without changing the tree when the path does not exist.
            if (!Directory.Exists(directoryPath))
            {
                return false;
            }

            DirectoryNode dn;

            dn = new DirectoryNode(this, new DirectoryInfo(directoryPath));
            // Expanding raises BeforeExpand, so OnBeforeExpand fills in the new node's contents.
            dn.Expand();

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileSystemTreeView));
            this.folderImages = new ImageList(this.components);

            this.SuspendLayout();

            // 
            // folderImages
            // 
            this.folderImages.ImageStream = ((ImageListStreamer)(resources.GetObject("folderImages.ImageStream")));
            this.folderImages.TransparentColor = System.Drawing.Color.Transparent;
            this.folderImages.Images.SetKeyName(0, "mycomp.ico");
            this.folderImages.Images.SetKeyName(1, "folder_closed.bmp");
            this.folderImages.Images.SetKeyName(2, "folder_open.bmp");
            this.folderImages.Images.SetKeyName(3, "page_white_text.png");

            // 
            // FileSystemTreeView
            // 
            this.AfterCollapse += new TreeViewEventHandler(AfterCollapse_FolderIcon);
            this.AfterExpand += new TreeViewEventHandler(AfterExpand_FolderIcon);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 设置图标状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AfterCollapse_FolderIcon(object sender, TreeViewEventArgs e)
        {
            // Only nodes showing the open-folder icon revert, so drive and file icons stay
            // unchanged.
            if (e.Node.ImageIndex == OpenFolderImageIndex)
            {
                e.Node.ImageIndex = FolderImageIndex;
                e.Node.SelectedImageIndex = FolderImageIndex;
            }
        }

        /// <summary>
        /// 设置图标状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AfterExpand_FolderIcon(object sender, TreeViewEventArgs e)
        {
            // For example, a node at index 1 becomes index 2, while a drive node at 0 keeps its
            // icon.
            if (e.Node.ImageIndex == FolderImageIndex)
            {
                e.Node.ImageIndex = OpenFolderImageIndex;
                e.Node.SelectedImageIndex = OpenFolderImageIndex;
            }
        }
        #endregion
    }
}
