namespace TideCorrect.FunctionClass
{
    /// <summary>
    /// How a tide area interpolates its stations (TideCorrectMethods.AreaCorrect); the names are
    /// the text TideManager stores in the area file.
    /// </summary>
    public enum AreaModel
    {
        OneStation,
        TwoStation,
        ThreeStation,
        TwoStationCJ,
        MultiStation,
    }
}
