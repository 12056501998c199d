/*
 * Lets the user pick one of three line-editing tools through link labels, or finish or close the
 * tool window. Each tool handler stores an Operation in the inherited currentOperation field,
 * marks only its own link as visited so the active tool is shown, then calls the inherited
 * OnOperationChanged. Loading the form selects the MovePoint tool first.
 */
using System;
using System.Windows.Forms;

namespace Survey.Controls
{
    /// <summary>
    /// 闭合符号标注窗口
    /// </summary>
    public partial class MarkLineToolForm : MarkToolForm
    {
        public MarkLineToolForm()
        {
            InitializeComponent();
        }

        #region UI事件

        /// <summary>
        /// 窗口加载时默认选择选点工具
        /// </summary>
        private void MarkLineToolForm_Load(object sender, EventArgs e)
        {
            // The handler ignores its arguments, so a blank link is enough to reuse it here.
            this.OnChangeToSet(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        /// <summary>
        /// 选点工具
        /// </summary>
        private void OnChangeToSet(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.currentOperation = Operation.MovePoint;
            // Only these three links take part in the visited marking; the finish and close links
            // are never marked.
            this.lLinePickUp.LinkVisited = true;
            this.lLineDelNode.LinkVisited = false;
            this.lLineAddNode.LinkVisited = false;
            this.OnOperationChanged();
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        private void OnChangeToSetPoint(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.currentOperation = Operation.SetPoint;
            this.lLinePickUp.LinkVisited = false;
            this.lLineDelNode.LinkVisited = false;
            this.lLineAddNode.LinkVisited = true;
            this.OnOperationChanged();
        }
        /// <summary>
        /// 删除节点
        /// </summary>
        private void OnChangeToDeletePoint(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.currentOperation = Operation.DeletePoint;
            this.lLinePickUp.LinkVisited = false;
            this.lLineDelNode.LinkVisited = true;
            this.lLineAddNode.LinkVisited = false;
            this.OnOperationChanged();
        }

        /// <summary>
        /// 删除按钮事件
        /// </summary>
        private void OnChangeToDelete(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes without changing currentOperation or calling OnOperationChanged.
            this.Close();
        }

        /// <summary>
        /// 完成操作测绘按钮
        /// </summary>
        private void OnChangeToCompletedOperation(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.currentOperation = Operation.Delete;

            // OnOperationChanged runs before Close, so the Delete setting is passed on while the
            // form is still open.
            this.OnOperationChanged();
            this.Close();

        }


        #endregion
    }
}
