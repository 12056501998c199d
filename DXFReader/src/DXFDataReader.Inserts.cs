/*
 * Parses three kinds of entity from a stream of code/value pairs. Each reader creates one new
 * object, then repeatedly calls ReadCodeValuePair, which replaces the shared currentPair field. It
 * matches the key against LookupString results and fills the object through setter and getter
 * helpers. An object is added to its list (inserts, attribs or points) only when the key equal to
 * LookupString(174) is read. If a pair whose value equals LookupString(138) comes first, the loop
 * stops and the partly built object is dropped; keys that match no branch are read and ignored.
 */
namespace DXFReader
{
    public partial class DXFDataReader
    {
        /// <summary>
        /// The loop test checks the value of the pair already in currentPair, so if that value
        /// equals LookupString(138) on entry, nothing is read and no insert is added.
        /// </summary>
        private void ReadInsertEntity()
        {
            DataStruct.DXFInsert insert = new DataStruct.DXFInsert();
            string sKey = "";
            while (this.StringNotEquals(this.currentPair[1], this.LookupString(138)))
            {
                this.currentPair = this.ReadCodeValuePair();
                sKey = this.currentPair[0];
                if (this.StringEquals(sKey, this.LookupString(444)))
                {
                    this.SetLayerName(insert, this.currentPair[1]);
                    // Reading the layer also resets the colour to ResolveColor of an empty colour
                    // string and that layer, so a colour key read before the layer key is
                    // overwritten, while one read after it is kept.
                    this.SetLayerColor(insert, this.ResolveColor(string.Empty, (string)this.GetLayerName(insert)));
                }
                else if (this.StringEquals(sKey, this.LookupString(180)))
                {
                    // The colour is resolved against whatever layer name the insert holds when
                    // this key is read, not the layer read later.
                    this.SetLayerColor(insert, this.ResolveColor(this.currentPair[1], (string)this.GetLayerName(insert)));
                }
                else if (this.StringEquals(sKey, this.LookupString(154)))
                {
                    this.SetInsertBlockName(insert, this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(506)))
                {
                    // A value equal to LookupString(416) leaves the block content unchanged; any
                    // other value replaces it, so with repeated keys the last accepted value wins.
                    if (this.StringNotEquals(this.currentPair[1], this.LookupString(416)))
                        this.SetInsertBlockContent(insert, this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(450)))
                {
                    ((PointD)this.GetInsertPosition(insert)).X = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(458)))
                {
                    ((PointD)this.GetInsertPosition(insert)).Y = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(466)))
                {
                    ((PointD)this.GetInsertPosition(insert)).Z = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(474)))
                {
                    ((PointD)this.GetInsertScale(insert)).X = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(482)))
                {
                    ((PointD)this.GetInsertScale(insert)).Y = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(490)))
                {
                    ((PointD)this.GetInsertScale(insert)).Z = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(sKey, this.LookupString(498)))
                {
                    this.SetInsertRotate(insert, this.ParseDouble(this.currentPair[1]));
                }
                else if (this.StringEquals(sKey, this.LookupString(174)))
                {
                    // Only this key completes the insert; on return currentPair still holds this
                    // pair.
                    this.inserts.Add(insert);
                    return;
                }
            }
        }

        /// <summary>
        /// Follows the same loop and layer/colour order rules as the insert reader, with more keys:
        /// line type, alignment point, text scale, height, angle, style, value and two
        /// justification halves.
        /// </summary>
        private void ReadAttribEntity()
        {
            DataStruct.DXFAttrib dxfAttrib = new DataStruct.DXFAttrib();
            double num = 0.0;
            string justify = null;
            // Both justification halves start at the default string and are kept across the
            // loop, so each key read as its own pair keeps the half read before it.
            string[] strArray = new string[2]
            {
                (string)this.LookupString(174),
                (string)this.LookupString(174)
            };
            while (this.StringNotEquals(this.currentPair[1], this.LookupString(138)))
            {
                this.currentPair = this.ReadCodeValuePair();
                string str = this.currentPair[0];
                if (this.StringEquals(str, this.LookupString(444)))
                {
                    this.SetLayerName(dxfAttrib, this.currentPair[1]);
                    // As with inserts, a colour key read before this layer key is replaced by the
                    // layer-based colour.
                    this.SetLayerColor(dxfAttrib, this.ResolveColor(string.Empty, (string)this.GetLayerName(dxfAttrib)));
                }
                else if (this.StringEquals(str, this.LookupString(180)))
                {
                    this.SetLayerColor(dxfAttrib, this.ResolveColor(this.currentPair[1], (string)this.GetLayerName(dxfAttrib)));
                }
                else if (this.StringEquals(str, this.LookupString(188)))
                {
                    this.SetLayerLineType(dxfAttrib, this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(450)))
                {
                    ((PointD)this.GetAttribPosition(dxfAttrib)).X = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(458)))
                {
                    ((PointD)this.GetAttribPosition(dxfAttrib)).Y = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(466)))
                {
                    ((PointD)this.GetAttribPosition(dxfAttrib)).Z = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(530)))
                {
                    ((PointD)this.GetAttribTextAlignment(dxfAttrib)).X = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(538)))
                {
                    ((PointD)this.GetAttribTextAlignment(dxfAttrib)).Y = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(546)))
                {
                    ((PointD)this.GetAttribTextAlignment(dxfAttrib)).Z = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(474)))
                {
                    this.SetAttribTextScale(dxfAttrib, this.ParseDouble(this.currentPair[1]));
                }
                else if (this.StringEquals(str, this.LookupString(554)))
                {
                    // Text height only grows: with a stored height of 2.5, a value of 1.0 is
                    // ignored and 3.0 replaces it, so across several height pairs the largest one
                    // above the starting height is kept.
                    num = this.ParseDouble(this.currentPair[1]);
                    if (num > this.GetAttribTextHeight(dxfAttrib))
                        this.SetAttribTextHeight(dxfAttrib, num);
                }
                else if (this.StringEquals(str, this.LookupString(498)))
                {
                    this.SetAttribAngle(dxfAttrib, this.ParseDouble(this.currentPair[1]));
                }
                else if (this.StringEquals(str, this.LookupString(524)))
                {
                    this.SetAttribTextType(dxfAttrib, this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(518)))
                {
                    this.SetAttribValue(dxfAttrib, this.currentPair[1]);
                }
                else if (this.StringEquals(str, this.LookupString(562)))
                {
                    strArray[0] = this.currentPair[1];
                    // The combined justification is rebuilt and stored each time either half
                    // changes, so after both keys the stored value reflects both, in whichever
                    // order they arrived.
                    justify = (string)this.ConcatStrings(strArray[0], strArray[1]);
                    this.SetAttribJustify(dxfAttrib, this.ParseJustification(justify));
                }
                else if (this.StringEquals(str, this.LookupString(570)))
                {
                    // This half always goes second in the concatenation, even when its key is read
                    // before the other one.
                    strArray[1] = this.currentPair[1];
                    justify = (string)this.ConcatStrings(strArray[0], strArray[1]);
                    this.SetAttribJustify(dxfAttrib, this.ParseJustification(justify));
                }
                else if (this.StringEquals(str, this.LookupString(174)))
                {
                    // Only this key completes the attrib; one whose loop ends on LookupString(138)
                    // is never added.
                    this.attribs.Add(dxfAttrib);
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike the other two readers, this one stores the colour value and resolves it only when
        /// the point completes. The result therefore uses the final layer name, whatever order the
        /// layer and colour keys come in.
        /// </summary>
        private void ReadPointEntity()
        {
            DXFPoint geometry = new DXFPoint();
            // Starts empty, so a point with no colour key is resolved as ResolveColor with an
            // empty string and its layer, the same call the other readers make when a layer is
            // read.
            string colorNumber = "";
            string code = string.Empty;
            while (this.StringNotEquals(this.currentPair[1], this.LookupString(138)))
            {
                this.currentPair = this.ReadCodeValuePair();
                code = this.currentPair[0];
                if (this.StringEquals(code, this.LookupString(444)))
                {
                    this.SetLayerName(geometry, this.currentPair[1]);
                }
                else if (this.StringEquals(code, this.LookupString(450)))
                {
                    ((PointD)this.GetPointPosition(geometry)).X = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(code, this.LookupString(458)))
                {
                    ((PointD)this.GetPointPosition(geometry)).Y = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(code, this.LookupString(466)))
                {
                    ((PointD)this.GetPointPosition(geometry)).Z = this.ParseDouble(this.currentPair[1]);
                }
                else if (this.StringEquals(code, this.LookupString(180)))
                {
                    // Repeated colour keys overwrite each other, so only the last one reaches
                    // ResolveColor.
                    colorNumber = this.currentPair[1];
                }
                else if (this.StringEquals(code, this.LookupString(174)))
                {
                    // The colour is resolved here, after every key has been read, and before the
                    // point is added to the list.
                    this.SetLayerColor(geometry, this.ResolveColor(colorNumber, (string)this.GetLayerName(geometry)));
                    this.points.Add(geometry);
                    return;
                }
            }
        }
    }
}
