/*
 * Builds tree nodes that load a file-system tree lazily. Each node adds itself to its parent, or
 * to the tree view, in its constructor. A directory that has subdirectories, or files when the
 * view shows files, first gets one empty placeholder child so it can be expanded. Loaded stays
 * false while that placeholder is the first child. LoadDirectory and LoadFiles later create the
 * real child nodes.
 */
using System.Collections.Generic;
using System.IO;
using Collector;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Windows.Forms.Design;

namespace ControlLib
{
    public class DirectoryNode : TreeNode
    {
        // 目录数据
        private DirectoryInfo _directoryInfo;

        /// <summary>
        /// 初始化 <see cref="DirectoryNode" /> 类的实例
        /// </summary>
        /// <param name="parent">父节点</param>
        /// <param name="directoryInfo">目录</param>
        public DirectoryNode(DirectoryNode parent, DirectoryInfo directoryInfo)
            : base(directoryInfo.Name)
        {
            _directoryInfo = directoryInfo;
            ImageIndex = FileSystemTreeView.FolderImageIndex;
            SelectedImageIndex = FileSystemTreeView.FolderImageIndex;
            // The node must join the tree before LoadFakeChild runs. Until then TreeView is null,
            // reading ShowFiles throws, the catch swallows it, and the node gets no placeholder.
            parent.Nodes.Add(this);
            LoadFakeChild();
        }

        /// <summary>
        /// 初始化 <see cref="DirectoryNode" /> 类的实例
        /// </summary>
        /// <param name="treeView">树状视图控件</param>
        /// <param name="directoryInfo">目录</param>
        public DirectoryNode(FileSystemTreeView treeView, DirectoryInfo directoryInfo)
            : base(directoryInfo.Name)
        {
            _directoryInfo = directoryInfo;

            // A root compares equal to its own directory root. For "C:\" the Name is "C:\", and
            // removing the last character shows "C:".
            if (_directoryInfo.FullName == Directory.GetDirectoryRoot(_directoryInfo.FullName))
            {
                ImageIndex = FileSystemTreeView.DriverImageIndex;
                SelectedImageIndex = FileSystemTreeView.DriverImageIndex;
                Text = directoryInfo.Name.Remove(directoryInfo.Name.Length - 1);
            }
            else
            {
                ImageIndex = FileSystemTreeView.FolderImageIndex;
                SelectedImageIndex = FileSystemTreeView.FolderImageIndex;
            }

            // Attaching the node first gives LoadFakeChild a non-null TreeView, as in the other
            // constructor.
            treeView.Nodes.Add(this);
            LoadFakeChild();
        }

        /// <summary>
        /// 目录有内容时添加占位子节点
        /// </summary>
        private void LoadFakeChild()
        {
            int count = 0;
            // Any failure, such as a denied directory listing, is swallowed. The node then has no
            // placeholder and shows nothing to expand.
            try
            {
                if (TreeView.ShowFiles)
                {
                    count = _directoryInfo.GetFiles().Length;
                }
                // At most one placeholder is added, and only when the relevant count is above
                // zero. With ShowFiles off, files are not counted.
                if (count + _directoryInfo.GetDirectories().Length > 0)
                { new FakeChildNode(this); }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 加载子目录
        /// </summary>
        public void LoadDirectory()
        {
            // Exceptions from GetDirectories reach the caller here. Each new node attaches itself
            // in its constructor, so the reference is not kept.
            DirectoryInfo[] directorys = _directoryInfo.GetDirectories();
            for (int i = 0; i < directorys.Length; i++)
            {
                DirectoryInfo directoryInfo = directorys[i];
                new DirectoryNode(this, directoryInfo);
            }
        }

        /// <summary>
        /// 加载文件列表
        /// </summary>
        /// <param name="filter">文件类型的筛选器</param>
        public void LoadFiles(Regex filter)
        {
            FileInfo[] fis = _directoryInfo.GetFiles();
            for (int i = 0; i < fis.Length; i++)
            {
                FileInfo fileInfo = fis[i];
                // The extension includes the dot, and IsMatch accepts a match anywhere in it. So a
                // pattern "txt" matches ".txt" and also ".txtx". A null filter adds every file.
                if (filter != null && !filter.IsMatch(fileInfo.Extension))
                {
                    continue;
                }
                new FileNode(this, fileInfo);
            }
        }

        /// <summary>
        /// 获取是否已加载
        /// </summary>
        public bool Loaded
        {
            get
            {
                // Only the first child is checked. A node with no children counts as loaded.
                if (Nodes.Count > 0 && Nodes[0] is FakeChildNode)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 获取树状视图控件
        /// </summary>
        public new FileSystemTreeView TreeView
        {
            get
            {
                // Returns null when the node is not in a tree. The cast throws if the tree is not
                // a FileSystemTreeView.
                return (FileSystemTreeView)base.TreeView;
            }
        }
    }

    public class FileNode : TreeNode
    {
        // 文件类型
        private FileInfo _fileInfo;

        // 父节点
        private DirectoryNode _directoryNode;

        /// <summary>
        /// 初始化 <see cref="FileNode" /> 类的实例
        /// </summary>
        /// <param name="directoryNode">父节点</param>
        /// <param name="fileInfo">文件类型参数</param>
        public FileNode(DirectoryNode directoryNode, FileInfo fileInfo)
            : base(fileInfo.Name)
        {
            _directoryNode = directoryNode;
            _fileInfo = fileInfo;

            ImageIndex = FileSystemTreeView.FileImageIndex;
            SelectedImageIndex = ImageIndex;
            _directoryNode.Nodes.Add(this);
        }
    }

    public class FakeChildNode : TreeNode
    {
        /// <summary>
        /// 初始化 <see cref="FakeChildNode" /> 类的实例
        /// </summary>
        /// <param name="parent">父节点</param>
        public FakeChildNode(TreeNode parent)
        {
            // The placeholder has no text and only marks that the parent has content.
            parent.Nodes.Add(this);
        }
    }
}
