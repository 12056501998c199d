using System;

namespace RendaTo
{
    public partial class USBPrintControl
    {
        /// <summary>
        /// Writes the first length bytes of one print row to the printer device (Print sends each queued
        /// row through it).
        /// </summary>
        public bool WriteLine(byte[] row, int length)
        {
            if (length < row.Length)
            {
                Array.Resize(ref row, length);
            }
            return Write(row);
        }

        /// <summary>
        /// Drops the rows built and not yet printed.
        /// </summary>
        public void ClearPrintDataFusion()
        {
            printDataQueue.Clear();
        }

        /// <summary>
        /// Whether rows built from the echogram wait to be printed.
        /// </summary>
        public bool DataFusionCount()
        {
            return printDataQueue.Count > 0;
        }
    }
}
