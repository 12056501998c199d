namespace ListSerialization
{
    /// <summary>
    /// Shares the header and child layout of BinarySerializer and adds nothing to it.
    /// </summary>
    internal class ListSerializer : StreamSerialization.BinarySerializer
    {
    }
}
