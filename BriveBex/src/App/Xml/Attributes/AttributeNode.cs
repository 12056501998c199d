/*
 * Attribute node that reports the file name and line it was read from through XmlNodeLineInfo and
 * carries both into its clones. Copied attributes therefore still point at the source position of
 * the original node.
 */
using System.Xml;
using BriveBex.Configuration;
using System.Runtime.CompilerServices;


namespace App.Xml.Attributes
{
    internal sealed partial class AttributeNode : XmlAttribute, XmlNodeLineInfo
    {
        /// <summary>
        /// Explicit implementation, so the line is readable only through an XmlNodeLineInfo
        /// reference and not as a member of AttributeNode.
        /// </summary>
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
            AttributeNode attributeNode = xmlNode as AttributeNode;
            // The base clone is a fresh node, so the position fields are copied onto it here; the
            // cast skips the copy when the document built some other node type.
            if (attributeNode != null)
            {
                attributeNode.sourceLine = sourceLine;
                attributeNode.sourceFile = sourceFile;
            }
            return attributeNode;
        }
    }
}
