/*
 * Exception recording the parent element that was searched and the child name not found in it,
 * which FindItem.Route joins into a path.
 */
using System;
using System.Xml.Linq;

namespace RenreVex.CodePlus.Extensions
{
    public class NodeNotFoundException : Exception
    {
        private readonly XElement element; //父节点
        private readonly string nodeName; //匹配节点
        public XElement Element => element;
        public string NodeName => nodeName;

        public NodeNotFoundException(XElement element, string nodeName)
        {
            this.element = element;
            this.nodeName = nodeName;
        }
    }
}
