namespace RendaTo
{
    /// <summary>
    /// Static flags shared by every print job in the process; each is false until set.
    /// </summary>
    public class PrintParas
    {
        public static bool IsPrintBottomLine;
        public static bool IsPrintWave;
        public static bool IsPrintHeave;
        public static bool IsPrintDraft;
        public static bool IsPrintGrid;
        public static bool IsPrintTrack;
        public static bool IsPrintMarkLine;
        public static bool IsPrintSuveryLineName;
    }

}
