using System.Xml;
using BriveBex.Configuration;
using System.Runtime.CompilerServices;


namespace App.Xml.Text
{
    internal sealed partial class TextNode : XmlText, XmlNodeLineInfo
    {
        /// <summary>
        /// Source line this text was read from, for error reports.
        /// </summary>
        int XmlNodeLineInfo.LineNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fQ7r49auTH;
            }
        }

        string XmlNodeLineInfo.Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return yaFrqwCmvb;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override XmlNode CloneNode(bool deep)
        {
            // A clone that is not a TextNode is returned as is, without location data.
            XmlNode xmlNode = base.CloneNode(deep);
            TextNode textNode = xmlNode as TextNode;
            if (textNode != null)
            {
                textNode.fQ7r49auTH = fQ7r49auTH;
                textNode.yaFrqwCmvb = yaFrqwCmvb;
            }
            return xmlNode;
        }
    }
}
