namespace Collector.WebReference
{
    /// <summary>A chart of the chart update service's catalogue: its cell code and title.</summary>
    public class MapFrame
    {
        public string mapcode;
        public string mapname;
    }

    /// <summary>Which river's charts the catalogue lists; RF_NONE: all.</summary>
    public enum RiverRangeEnum
    {
        RF_NONE
    }
}
