/*
 * Reads the code/value pairs of one text entity into a DXFText, then turns its two justification
 * codes into a TextJustifyType. ParseEntities pulls pairs through ReadCodeValuePair into the
 * shared currentPair field. It branches on each code to set position, alignment, layer, content,
 * angle, scale, height and justification, and adds the text to texts only when the closing code
 * arrives. ParseJustification runs again each time either justification half changes.
 */
using Collector;
using System.Runtime.CompilerServices;

namespace DXFReader
{
    public partial class DXFDataReader
    {
        //<paragraph name="Private methods">
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseEntities()
        {
            // A new text object is made for each call, and it reaches texts only through the
            // closing-code branch below.
            DXFText text = new DXFText();
            // The color code is held back until the end because the layer name it is resolved
            // against may come after it.
            string colorCode = "";
            // Both justification halves start from the same looked-up default, so a justification
            // can be computed as soon as either half arrives. For example, if only the second code
            // appears, the value is the default first half followed by the value that was read.
            string[] lineArr = new string[] { (string)LookupString(174), (string)LookupString(174) };
            // The condition tests the value of the pair read on the previous pass, so it is
            // checked before each new read. currentPair is shared reader state and stays on the
            // last pair read after the method returns.
            while (StringNotEquals(currentPair[1], LookupString(138)))
            {
                currentPair = ReadCodeValuePair();
                string str = currentPair[0];
                if (StringEquals(str, LookupString(180)))
                {
                    colorCode = currentPair[1];
                }
                else if (StringEquals(str, LookupString(450)))
                {
                    ((PointD)GetTextPosition(text)).X = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(str, LookupString(458)))
                {
                    ((PointD)GetTextPosition(text)).Y = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(str, LookupString(466)))
                {
                    ((PointD)GetTextPosition(text)).Z = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(str, LookupString(530)))
                {
                    ((PointD)GetTextAlignment(text)).X = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(str, LookupString(538)))
                {
                    ((PointD)GetTextAlignment(text)).Y = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(str, LookupString(546)))
                {
                    ((PointD)GetTextAlignment(text)).Z = ParseDouble(currentPair[1]);
                }
                else if (StringEquals(str, LookupString(188)))
                {
                    SetLayerLineType(text, currentPair[1]);
                }
                else if (StringEquals(str, LookupString(518)))
                {
                    SetTextContent(text, currentPair[1]);
                }
                else if (StringEquals(str, LookupString(444)))
                {
                    SetLayerName(text, currentPair[1]);
                }
                else if (StringEquals(str, LookupString(498)))
                {
                    SetTextAngle(text, ParseDouble(currentPair[1]));
                }
                else if (StringEquals(str, LookupString(474)))
                {
                    SetTextXScale(text, ParseDouble(currentPair[1]));
                }
                else if (StringEquals(str, LookupString(554)))
                {
                    double height = ParseDouble(currentPair[1]);
                    // Zero or negative heights are ignored, so the text keeps whatever height it
                    // already had.
                    if (height > 0d)
                    {
                        SetTextHeight(text, height);
                    }
                }
                else if (StringEquals(str, LookupString(562)))
                {
                    // Each half rebuilds the justification from both stored halves, so the final
                    // result reflects both codes whichever order they arrive in.
                    lineArr[0] = currentPair[1];
                    string value = (string)ConcatStrings(lineArr[0], lineArr[1]);
                    SetTextJustify(text, ParseJustification(value));
                }
                else if (StringEquals(str, LookupString(570)))
                {
                    lineArr[1] = currentPair[1];
                    string value = (string)ConcatStrings(lineArr[0], lineArr[1]);
                    SetTextJustify(text, ParseJustification(value));
                }
                else if (StringEquals(str, LookupString(174)))
                {
                    // The color is resolved from the stored color code and the layer name gathered
                    // so far. The finished text is then stored, and parsing stops after this one
                    // entity.
                    SetLayerColor(text, ResolveColor(colorCode, (string)GetLayerName(text)));
                    texts.Add(text);
                    return;
                }
            }
        }

        /// <summary>
        /// Maps the two concatenated justification codes to a type. Keys are compared in order and
        /// the first match wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TextJustifyType ParseJustification(string o)
        {
            if (StringEquals(o, LookupString(450)))
            {
                return TextJustifyType.Center;
            }
            if (StringEquals(o, LookupString(530)))
            {
                return TextJustifyType.BottomCenter;
            }
            if (StringEquals(o, LookupString(610)))
            {
                return TextJustifyType.MiddleCenter;
            }
            if (StringEquals(o, LookupString(618)))
            {
                return TextJustifyType.TopCenter;
            }
            if (StringEquals(o, LookupString(602)))
            {
                return TextJustifyType.TopLeft;
            }
            if (StringEquals(o, LookupString(594)))
            {
                return TextJustifyType.MiddleLeft;
            }
            if (StringEquals(o, LookupString(586)))
            {
                return TextJustifyType.BottomLeft;
            }
            if (StringEquals(o, LookupString(578)))
            {
                return TextJustifyType.Left;
            }
            if (StringEquals(o, LookupString(498)))
            {
                return TextJustifyType.Fit;
            }
            if (StringEquals(o, LookupString(466)))
            {
                return TextJustifyType.Aligned;
            }
            if (StringEquals(o, LookupString(554)))
            {
                return TextJustifyType.Middle;
            }
            if (StringEquals(o, LookupString(538)))
            {
                return TextJustifyType.BottomRight;
            }
            if (StringEquals(o, LookupString(458)))
            {
                return TextJustifyType.Right;
            }
            if (StringEquals(o, LookupString(634)))
            {
                return TextJustifyType.TopRight;
            }
            if (StringEquals(o, LookupString(626)))
            {
                return TextJustifyType.MiddleRight;
            }
            // Any combination that matches no key, including unknown codes, falls back to Left,
            // which is the same result one explicit key gives.
            return TextJustifyType.Left;
        }
        //</paragraph>
    }
}
