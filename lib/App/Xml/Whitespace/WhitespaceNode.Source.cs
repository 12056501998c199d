using System.Xml;

namespace App.Xml.Whitespace
{
    internal sealed partial class WhitespaceNode
    {
        private int XOtuicRXc;
        private string KXEL6jJf9;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public WhitespaceNode(string text, XmlDocument document, string filename, int lineNumber) : base(text, document)
        {
            XOtuicRXc = lineNumber;
            KXEL6jJf9 = filename;
        }
    }
}
