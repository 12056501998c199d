using System.Xml;

namespace App.Xml.Comments
{
    internal sealed partial class CommentNode
    {
        private int sourceLine;
        private string sourceFile;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public CommentNode(string comment, XmlDocument document, string filename, int lineNumber) : base(comment, document)
        {
            sourceLine = lineNumber;
            sourceFile = filename;
        }
    }
}
