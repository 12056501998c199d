/*
 * Holds the outcome of looking up one XML node: either a found element or attribute with its text,
 * or a NodeNotFoundException naming the parent that was searched and the child name that was
 * missing. IsSuccess tells which side is filled, and Route reads that side so both cases give a
 * path.
 */
using System.Xml.Linq;

namespace RenreVex.CodePlus.Extensions
{
    public class FindItem
    {
        private readonly bool isSuccess; //是否成功
        private readonly XObject node; //当前结点
        private readonly string value; //值
        private readonly NodeNotFoundException exception; //异常结果
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess => isSuccess;
        /// <summary>
        /// 当前结点
        /// </summary>
        public XObject Node => node;
        /// <summary>
        /// 值
        /// </summary>
        public string Value => value;
        /// <summary>
        /// 异常结果
        /// </summary>
        public NodeNotFoundException Exception => exception;
        /// <summary>
        /// 路径
        /// </summary>
        public string Route
        {
            get
            {
                if (!IsSuccess)
                {
                    // On failure node is null, so the path is built from the parent element's
                    // route plus the missing name.
                    return exception.Element.GetRoute("/") + "/" + exception.NodeName;
                }
                return node.GetRoute("/");
            }
        }

        internal FindItem(XObject node)
        {
            //设置信息
            isSuccess = true;
            this.node = node;
            //获取值
            if (node is XElement)
            {
                value = (node as XElement).Value;
            }
            else if (node is XAttribute)
            {
                value = (node as XAttribute).Value;
            }
        }

        internal FindItem(NodeNotFoundException exception)
        {
            isSuccess = false;
            this.exception = exception;
        }
    }
}
