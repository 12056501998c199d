namespace FieldKinds
{
    /// <summary>
    /// The four-character tags of the wave file chunks RecordReader reads (little-endian): the RIFF chunk with
    /// its length and children, the WAVE form type whose children follow directly, the fmt chunk holding a
    /// WaveFormatEx, and the data chunk whose payload is skipped.
    /// </summary>
    internal enum FieldKind
    {
        List = 0x46464952,
        Marker = 0x45564157,
        WaveFormat = 0x20746D66,
        Block = 0x61746164,
    }
}
