/*
 * Whitespace node that remembers the file and line it was read from, offers them through the
 * explicitly implemented XmlNodeLineInfo members, and copies them onto clones. With this, even
 * whitespace copied into another tree can be traced back to its source position.
 */
using System.Xml;
using BriveBex.Configuration;
using System.Runtime.CompilerServices;


namespace App.Xml.Whitespace
{
    internal sealed partial class WhitespaceNode : XmlWhitespace, XmlNodeLineInfo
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
            WhitespaceNode whitespaceNode = xmlNode as WhitespaceNode;
            // The as-cast yields null for a clone of another type, which then is returned with no
            // position set.
            if (whitespaceNode != null)
            {
                whitespaceNode.sourceLine = sourceLine;
                whitespaceNode.sourceFile = sourceFile;
            }
            return xmlNode;
        }
    }
}
