namespace DataProcess
{
    /// <summary>
    /// The kind of a tick of the depth chart's rulers: Main (or Major) ticks are long, labelled and get a grid
    /// line, Minor ticks are short, the Half tick between two main ones is of middle length.
    /// </summary>
    public enum MarkKind
    {
        Main = 0,
        Major = Main,
        Minor = 1,
        Half = 2
    }
}
