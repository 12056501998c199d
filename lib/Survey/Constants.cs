using HCollector.FunctionClass;

namespace Survey
{
    /// <summary>Names of the window layouts (LayoutPersistor keeps &lt;settings folder&gt;\Layout\&lt;name&gt;.xml).</summary>
    public static class Constants
    {
        public const string LayoutDir = "Layout";
        public const string LayoutFolderName = "Layout";
        public const string LayoutFileExtension = ".xml";
        public const string DefaultLayoutItemName = LayoutPersistor.DefaultFilename;
    }
}
