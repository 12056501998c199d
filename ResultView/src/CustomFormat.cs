/*
 * Holds a named custom output format: a separator string plus lists of ComboxItem and
 * OutPutDepthAttr entries.
 */
using System.Collections.Generic;
using HCollector.DataSturct;

namespace ResultView
{
    public class CustomFormat
    {
        public string CustomName;
        public string Separator;
        public List<ComboxItem> CustomElement;
        public List<OutPutDepthAttr> FormatList;
        /// <summary>
        /// Sets every field to empty rather than null, so callers can append to both lists
        /// directly.
        /// </summary>
        public CustomFormat()
        {
            CustomName = "";
            Separator = "";
            CustomElement = new List<ComboxItem>();
            FormatList = new List<OutPutDepthAttr>();
        
        }
    }
}
