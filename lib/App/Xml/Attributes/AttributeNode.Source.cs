using System.Xml;

namespace App.Xml.Attributes
{
    internal sealed partial class AttributeNode
    {
        private int sourceLine;
        private string sourceFile;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public AttributeNode(string prefix, string localName, string namespaceUri, XmlDocument document, string filename, int lineNumber) : base(prefix, localName, namespaceUri, document)
        {
            sourceLine = lineNumber;
            sourceFile = filename;
        }
    }
}
