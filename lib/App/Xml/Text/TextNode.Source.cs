using System.Xml;

namespace App.Xml.Text
{
    internal sealed partial class TextNode
    {
        private int sourceLine;
        private string sourceFile;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public TextNode(string text, XmlDocument document, string filename, int lineNumber) : base(text, document)
        {
            sourceLine = lineNumber;
            sourceFile = filename;
        }
    }
}
