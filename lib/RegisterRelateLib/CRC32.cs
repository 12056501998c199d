namespace RegisterRelateLib
{
    /// <summary>
    /// CRC-32 (polynomial 0xEDB88320 reflected, initial value and final XOR 0xFFFFFFFF), the checksum
    /// of the dongle records and registration codes.
    /// </summary>
    public static class CRC32
    {
        public static uint CalculateDigest(byte[] data, uint offset, uint size)
        {
            uint crc = 0xFFFFFFFF;
            for (uint i = offset; i < offset + size; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
