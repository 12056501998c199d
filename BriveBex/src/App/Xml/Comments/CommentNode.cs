/*
 * Comment node that keeps the file name and line it came from, exposes them only through
 * XmlNodeLineInfo, and copies them into every clone that is itself a CommentNode.
 */
using System.Xml;
using BriveBex.Configuration;
using System.Runtime.CompilerServices;


namespace App.Xml.Comments
{
    internal sealed partial class CommentNode : XmlComment, XmlNodeLineInfo
    {
        int XmlNodeLineInfo.LineNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sourceLine;
            }
        }

        string XmlNodeLineInfo.Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sourceFile;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override XmlNode CloneNode(bool deep)
        {
            XmlNode xmlNode = base.CloneNode(deep);
            CommentNode commentNode = xmlNode as CommentNode;
            // Only a CommentNode clone has the position fields to fill. Any clone, of whatever
            // type, is still returned below.
            if (commentNode != null)
            {
                commentNode.sourceLine = sourceLine;
                commentNode.sourceFile = sourceFile;
            }
            return xmlNode;
        }
    }
}
