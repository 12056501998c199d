namespace MarkerSerialization
{
    /// <summary>
    /// Uses the tag-plus-children layout of CollectionSerializer and adds nothing to it.
    /// </summary>
    internal class MarkerSerializer : CollectionSerialization.CollectionSerializer
    {
        public MarkerSerializer(System.IO.Stream stream) : base(FieldKinds.FieldKind.Marker, stream)
        {
        }
    }
}
