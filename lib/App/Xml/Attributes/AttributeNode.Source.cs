using System.Xml;

namespace App.Xml.Attributes
{
    internal sealed partial class AttributeNode
    {
        private int EBuJkLDnSs;
        private string hVtJyZ5iNt;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public AttributeNode(string prefix, string localName, string namespaceUri, XmlDocument document, string filename, int lineNumber) : base(prefix, localName, namespaceUri, document)
        {
            EBuJkLDnSs = lineNumber;
            hVtJyZ5iNt = filename;
        }
    }
}
