using System.IO;

namespace DXFReader
{
    /// <summary>
    /// The line helpers of the older format's header, the hidden string table of the writer, and the parts of
    /// the 2004 format around the entities.
    /// </summary>
    public partial class DXFWritter
    {
        /// <summary>
        /// The first handle of the layer records: above the fixed records' handles and below handleSeed, where
        /// the entities' handles start.
        /// </summary>
        private const int LayerHandleSeed = 0x10000;

        /// <summary>
        /// The writer's hidden string table; it returns no text (see StringTable.BoxingHelper).
        /// </summary>
        private string ResolveToken(int index)
        {
            return StringTable.BoxingHelper.GetString(index);
        }

        private void WriteLineText(StreamWriter o, string text)
        {
            o.WriteLine(text);
        }

        private void WriteLineNumber(StreamWriter o, double value)
        {
            o.WriteLine(value);
        }

        private void WriteText(StreamWriter o, string text)
        {
            o.Write(text);
        }

        private void WriteNumber(StreamWriter o, double value)
        {
            o.Write(value);
        }

        /// <summary>
        /// Everything before the entities: the fixed sections and tables with a record for each layer of
        /// pro_LayerList, ending inside the opened entities section.
        /// </summary>
        private void WriteHeader2004(StreamWriter o)
        {
            int layersCounter = LayerHandleSeed;
            BuildinSymbols(o, this.layers, ref layersCounter);
        }

        /// <summary>
        /// Closes the entities section that the header left open and ends the file.
        /// </summary>
        private void WriteDxfSections(StreamWriter o)
        {
            WriteClosingSection(o);
        }
    }
}
