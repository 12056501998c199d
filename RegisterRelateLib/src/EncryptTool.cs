/*
 * Helpers for registration data: a seeded in-place byte shuffle with its exact inverse, random
 * byte arrays, a stateful generator that fills an int array with values in a range, and two
 * builders of 8-byte keys from an int and a software number.
 */
using System;
using System.Text;

namespace RegisterRelateLib
{
    public class EncryptTool
    {
        /// <summary>
        /// 打乱数组
        /// </summary>
        /// <param name="btOrigin">原始数据</param>
        public static void ChangeOrder(byte[] btOrigin, int nSeed)
        {
            // Both methods seed the same Random, so equal seeds and array lengths give the same 60
            // indices, read as 30 swap pairs.
            Random dRand = new Random(nSeed);
            int[] table = new int[30 * 2];

            for (int i = 0; i < 30 * 2; i++)
            {
                table[i] = dRand.Next(btOrigin.Length);
            }

            for (int i = 0; i < 30 * 2; i += 2)
            {
                byte btTmp = btOrigin[table[i]];
                btOrigin[table[i]] = btOrigin[table[i + 1]];
                btOrigin[table[i + 1]] = btTmp;
            }

        }

        public static void RevertOrder(byte[] btOrigin, int nSeed)
        {
            Random dRand = new Random(nSeed);
            int[] table = new int[30 * 2];

            for (int i = 0; i < 30 * 2; i++)
            {
                table[i] = dRand.Next(btOrigin.Length);
            }

            // Replays the pairs from the last one down to the first, so each swap undoes its twin
            // and ChangeOrder's result is restored.
            for (int i = (29 * 2); i >= 0; i -= 2)
            {
                byte btTmp = btOrigin[table[i]];
                btOrigin[table[i]] = btOrigin[table[i + 1]];
                btOrigin[table[i + 1]] = btTmp;
            }


        }

        /// <summary>
        /// 获取指定范围内随机字节数组
        /// </summary>
        /// <param name="Len">字节数组长度</param>
        /// <param name="StartNum">左边界</param>
        /// <param name="EndNum">有边界</param>
        /// <returns></returns>
        public static byte[] GetRandomData(int Len, int StartNum, int EndNum)
        {
            byte[] arry = new byte[Len];
            Random rand = new Random();
            for (int i = 0; i <= Len - 1; i++)
            {
                // The upper bound is exclusive, and Convert.ToByte throws OverflowException for
                // values outside 0..255.
                int a = rand.Next(StartNum, EndNum);
                arry[i] = Convert.ToByte(a);
            }

            return arry;
        }

        public static void GetEllipR(int a, int b, ref int r, int[] p)
        {
            int s;
            int i;
            int j;
            int m;
            int u = p.Length;

            // s ends as the smallest power of two, at least 2, that is not below b-a+1; for a=1,
            // b=3, s=4 and m=16.
            i = b - a + 1;
            s = 2;
            while (s < i)
            {
                s += s;
            }

            m = 4 * s;
            i = r;
            j = 0;
            while (j <= u - 1)
            {
                // Multiplies the state by 5 modulo m and keeps i/4+a only if it is at most b; with
                // r=1 the states are 5, 9, 13, 1, giving 2, 3, skipped 4, 1.
                i = i + i + i + i + i;
                i %= m;
                s = i / 4 + a;
                if (s <= b)
                {
                    p[j] = s;
                    j++;
                }
            }

            // Returns the last state so the next call continues the sequence.
            r = i;
        }


        /// <summary>
        /// 获取加密狗或加密锁的软件在根据密钥加密狗内部的加密索引
        /// </summary>
        /// <param name="dogNum"></param>
        /// <returns></returns>
        public static byte[] GetDogKeys(int dogNum,byte softNum)
        {
            byte[] key = new byte[8];
            byte[] num = (byte[])BitConverter.GetBytes(dogNum);


            // For dogNum=256 on a little-endian machine the bytes 0,1,0,0 become 225,1,225,225, so
            // the first four key bytes are never zero.
            for (int i = 0; i < 4; i++)
            {

                //判断dog_num字节是否0
                if (num[i] == 0)
                {
                    key[i] = 225;

                }
                else
                {
                    //不等于零的时候直接复制
                    key[i] = num[i];
                }


            }
            // Byte 4 carries the software number; bytes 5 to 7 are fixed and differ from those in
            // GetHardwareIDKeys.
            key[4] = softNum;
            key[5] = 24;
            key[6] = 158;
            key[7] = 78;

            return key;
        }


        public static byte[] GetHardwareIDKeys(int HardwareID, byte softNum)
        {
            byte[] key = new byte[8];
            byte[] num = (byte[])BitConverter.GetBytes(HardwareID);


            for (int i = 0; i < num.Length; i++)
            {
                //判断dog_num字节是否0
                if (num[i] == 0)
                {
                    key[i] = 225;
                }
                else
                {
                    //不等于零的时候直接复制
                    key[i] = num[i];
                }
            }
            // Same layout as GetDogKeys, with its own three fixed trailing bytes.
            key[4] = softNum;
            key[5] = 125;
            key[6] = 198;
            key[7] = 86;

            return key;


        }




    }
}
