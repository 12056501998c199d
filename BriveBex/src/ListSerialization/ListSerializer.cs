namespace ListSerialization
{
    /// <summary>
    /// Shares the header and child layout of BinarySerializer and adds nothing to it.
    /// </summary>
    internal class ListSerializer : StreamSerialization.BinarySerializer
    {
        public ListSerializer(System.IO.Stream stream) : base(FieldKinds.FieldKind.List, stream)
        {
        }
    }
}
