/*
 * Pairs the path string that was looked up with the FindItem results of that one lookup. Both are
 * stored as passed, so a lazily built sequence is re-evaluated each time Items is enumerated.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RenreVex.CodePlus.Extensions
{
    public class FindResult
    {
        private readonly string nodePath; //节点路径集合
        private readonly IEnumerable<FindItem> items; //查找一次的结果集
        /// <summary>
        /// 节点路径集合
        /// </summary>
        public string NodePath => nodePath;
        /// <summary>
        /// 查找一次的结果集
        /// </summary>
        public IEnumerable<FindItem> Items => items;

        internal FindResult(string nodePath, IEnumerable<FindItem> items)
        {
            this.nodePath = nodePath;
            this.items = items;
        }
    }
}
