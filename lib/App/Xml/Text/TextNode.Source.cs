using System.Xml;

namespace App.Xml.Text
{
    internal sealed partial class TextNode
    {
        private int fQ7r49auTH;
        private string yaFrqwCmvb;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public TextNode(string text, XmlDocument document, string filename, int lineNumber) : base(text, document)
        {
            fQ7r49auTH = lineNumber;
            yaFrqwCmvb = filename;
        }
    }
}
