namespace HCollector.FunctionClass
{
    /// <summary>
    /// 注册项: a function the dongle licenses, by its bit in the record's item byte (DogControl.CheckFunction).
    /// The three names the parts use all gate the chart engine (Mariner.MapManager.Init with the dongle
    /// number), and a single-survey dongle carries one function (DogInfo: SingleSurver, one bit), so all
    /// three are bit 0.
    /// </summary>
    public enum FunctionItem
    {
        Chart = 0,
        MapENC = Chart,
        面向对象文件夹对比 = Chart,
    }
}
