using System.Xml;

namespace App.Xml.Comments
{
    internal sealed partial class CommentNode
    {
        private int mpWGzloW1L;
        private string c4ANiV5C65;

        /// <summary>
        /// A node read from line lineNumber of the file filename.
        /// </summary>
        public CommentNode(string comment, XmlDocument document, string filename, int lineNumber) : base(comment, document)
        {
            mpWGzloW1L = lineNumber;
            c4ANiV5C65 = filename;
        }
    }
}
