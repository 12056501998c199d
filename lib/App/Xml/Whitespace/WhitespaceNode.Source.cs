using System.Xml;

namespace App.Xml.Whitespace
{
    internal sealed partial class WhitespaceNode
    {
        private int sourceLine;
        private string sourceFile;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public WhitespaceNode(string text, XmlDocument document, string filename, int lineNumber) : base(text, document)
        {
            sourceLine = lineNumber;
            sourceFile = filename;
        }
    }
}
