/*
 * Text node carrying the source file and line it was parsed from. Callers read them through
 * XmlNodeLineInfo, and CloneNode hands both on to a TextNode copy.
 */
using System.Xml;
using BriveBex.Configuration;
using System.Runtime.CompilerServices;


namespace App.Xml.Text
{
    internal sealed partial class TextNode : XmlText, XmlNodeLineInfo
    {
        /// <summary>
        /// Explicit member, so it is reached only through an XmlNodeLineInfo reference.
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
            TextNode textNode = xmlNode as TextNode;
            // The base clone knows nothing of the position fields, so they are set here; a clone
            // of another type is returned without them.
            if (textNode != null)
            {
                textNode.sourceLine = sourceLine;
                textNode.sourceFile = sourceFile;
            }
            return xmlNode;
        }
    }
}
