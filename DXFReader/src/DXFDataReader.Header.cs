/*
 * Resolves an entity color from its layer or a color table, skips header pairs until a marker
 * value or code appears, and picks a text encoding from a stream's first two bytes. ResolveColor
 * reads the shared layers list and colorTable; ReadHeader advances the shared currentPair.
 */
using System.IO;
using System.Text;
using DXFReader.DataStruct;
using Collector;
using System.Drawing;
namespace DXFReader
{
    public partial class DXFDataReader
    {
        /// <summary>
        /// 根据图层颜色返回系统颜色
        /// </summary>
        /// <param name="colorNumber"></param>
        /// <returns></returns>
        private Color ResolveColor(string colorNumber, string layer)
        {
            // TryParse leaves n at 0 on failure, so non-numeric text keeps the default blue.
            int n = -1;
            int.TryParse(colorNumber, out n);
            Color color = Color.FromArgb(255, 0, 0, 255);
            if (colorNumber == "" || colorNumber == "256")//ByLayer
            {
                // The loop never breaks, so if several layers share the name the last one wins; no
                // match keeps blue.
                for (int i = 0; i < layers.Count; i++)
                {
                    DXFLayer read = layers[i];
                    if (layer != read.LayerName)
                    {
                        continue;
                    }
                    color = read.LayerColor;
                }
            }
            else if (n > 0 && n < 256)
            {
                // Only numbers 1 to 255 reach the table; 0 and negatives keep the default.
                color = colorTable[colorNumber];
            }
            return color;
        }

        private void ReadHeader()
        {
            while (currentPair[1] != "STRING_138")
            {
                currentPair = ReadCodeValuePair();
                if (currentPair[0] == "STRING_174")
                {
                    return;
                }
            }
        }

        private Encoding DetectEncoding(Stream stream)
        {
            // Reading consumes two bytes, so the stream position moves on by two.
            byte[] bytes = new BinaryReader(stream).ReadBytes(2);
            if (bytes.Length < 2)
            {
                return Encoding.Default;
            }
            // A first byte below 239 cannot start any mark tested below.
            if (bytes[0] < 239)
            {
                return Encoding.Default;
            }
            // Only the first two UTF-8 mark bytes are compared; the third is not checked.
            if (bytes[0] == 239 && bytes[1] == 187)
            {
                return Encoding.UTF8;
            }
            if (bytes[0] == 254 && bytes[1] == 255)
            {
                return Encoding.BigEndianUnicode;
            }
            if (bytes[0] == 255 && bytes[1] == 254)
            {
                return Encoding.Unicode;
            }
            return Encoding.Default;
        }
    }
}
