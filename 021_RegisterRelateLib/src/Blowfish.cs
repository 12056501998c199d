using System;

namespace RegisterRelateLib
{
    public class Blowfish
    {
        #region 静态属性初始化
        static uint[] PARRAY;

        static uint[,] SBOXES;
        #endregion
        #region 动态属性初始化
        uint[] P;
        uint[,] S;
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Blowfish(byte[] key)
        {
            // Duplicate the initial array to leave the initial intact.
            P = PARRAY.Clone() as uint[];
            S = SBOXES.Clone() as uint[,];

            // XOR the P-array and the key
            short keyIndex = 0;
            for (short i = 0; i < 18; ++i)
            {
                uint data = 0x00000000;
                for (short byteIndex = 0; byteIndex < 4; ++byteIndex)
                {
                    data = (data << 8) | key[keyIndex];
                    ++keyIndex;

                    if (keyIndex >= key.Length)
                    {
                        keyIndex = 0;
                    }
                }
                P[i] ^= data;
            }

            // Encrypt a the sample data using the modified P and S arrays.
            uint r = 0x00000000, l = 0x00000000;
            for (short i = 0; i < 18; i += 2)
            {
                EncryptBlock(ref r, ref l);

                P[i + 0] = r;
                P[i + 1] = l;
            }

            for (short box = 0; box < 4; ++box)
            {
                for (short entry = 0; entry < 256; entry += 2)
                {
                    EncryptBlock(ref r, ref l);
                    S[box, entry + 0] = r;
                    S[box, entry + 1] = l;
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private uint RoundFunction(uint value)
        {
            ushort z0 = (ushort)((value >> 0) & 0xff);
            ushort z1 = (ushort)((value >> 8) & 0xff);
            ushort z2 = (ushort)((value >> 16) & 0xff);
            ushort z3 = (ushort)((value >> 24) & 0xff);

            uint z01, z012;
            z01 = S[0, z3] + S[1, z2];
            z012 = z01 ^ S[2, z1];
            return z012 + S[3, z0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Encipher(byte[] data, int length)
        {
            if (length % 8 != 0)
            {
                throw new System.Exception("Data is not an even multiple of block length of " + 8 + ".");
            }

            for (int i = 0; i < length; i += 8)
            {
                uint r = ((uint)data[i + 0] << 24 | (uint)data[i + 1] << 16 | (uint)data[i + 2] << 8 | (uint)data[i + 3]);
                uint l = ((uint)data[i + 4] << 24 | (uint)data[i + 5] << 16 | (uint)data[i + 6] << 8 | (uint)data[i + 7]);
                EncryptBlock(ref r, ref l);
                data[i + 0] = (byte)(r >> 24);
                data[i + 1] = (byte)(r >> 16);
                data[i + 2] = (byte)(r >> 8);
                data[i + 3] = (byte)(r >> 0);
                data[i + 4] = (byte)(l >> 24);
                data[i + 5] = (byte)(l >> 16);
                data[i + 6] = (byte)(l >> 8);
                data[i + 7] = (byte)(l >> 0);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EncryptBlock(ref uint left, ref uint right)
        {
            for (short i = 0; i < 16; ++i)
            {
                left = left ^ P[i];
                right = RoundFunction(left) ^ right;
                uint temp = left;
                left = right;
                right = temp;
            }
            {
                uint temp = left;
                left = right;
                right = temp;
            }
            right = right ^ P[16];
            left = left ^ P[17];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Decipher(byte[] data, int length)
        {
            if (length % 8 != 0)
                throw new System.Exception("Data is not an even multiple of block length of " + 8 + ".");

            for (int i = 0; i < length; i += 8)
            {
                uint r = ((uint)data[i + 0] << 24 | (uint)data[i + 1] << 16 | (uint)data[i + 2] << 8 | (uint)data[i + 3]);
                uint l = ((uint)data[i + 4] << 24 | (uint)data[i + 5] << 16 | (uint)data[i + 6] << 8 | (uint)data[i + 7]);
                DecryptBlock(ref r, ref l);
                data[i + 0] = (byte)(r >> 24);
                data[i + 1] = (byte)(r >> 16);
                data[i + 2] = (byte)(r >> 8);
                data[i + 3] = (byte)(r >> 0);
                data[i + 4] = (byte)(l >> 24);
                data[i + 5] = (byte)(l >> 16);
                data[i + 6] = (byte)(l >> 8);
                data[i + 7] = (byte)(l >> 0);

            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DecryptBlock(ref uint left, ref uint right)
        {
            for (short i = 17; i > 1; --i)
            {
                left = left ^ P[i];
                right = RoundFunction(left) ^ right;

                uint temp = left;
                left = right;
                right = temp;
            }
            {
                uint temp = left;
                left = right;
                right = temp;
            }
            right = right ^ P[1];
            left = left ^ P[0];
        }
    }
}
