using System.Xml;
using BriveBex.Configuration;
using System.Runtime.CompilerServices;


namespace App.Xml.Comments
{
    internal sealed partial class CommentNode : XmlComment, XmlNodeLineInfo
    {
        /// <summary>
        /// Source line this comment was read from, for error reports.
        /// </summary>
        int XmlNodeLineInfo.LineNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mpWGzloW1L;
            }
        }

        string XmlNodeLineInfo.Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return c4ANiV5C65;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override XmlNode CloneNode(bool deep)
        {
            // The copy keeps the source line and file, and a clone of another type is returned
            // without them.
            XmlNode xmlNode = base.CloneNode(deep);
            CommentNode commentNode = xmlNode as CommentNode;
            if (commentNode != null)
            {
                commentNode.mpWGzloW1L = mpWGzloW1L;
                commentNode.c4ANiV5C65 = c4ANiV5C65;
            }
            return xmlNode;
        }
    }
}
