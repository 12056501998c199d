/*
 * Reads the licence record stored on a hardware key and unpacks it into a key number, a product
 * type, a list of function indices and a deadline. ReadDogInfo opens and verifies the key, then
 * reads 16 bytes at offset 50. It tries each Seed value in turn: ResultSeed builds a Blowfish key
 * from the hardware number and the seed, and TranslateBufferContent decrypts a copy of the record,
 * reverses its byte order using the key number, and checks a CRC32. The first seed that passes and
 * matches the decoded first byte fills the properties. If nothing matches, the constructor
 * defaults stay in place.
 */
using System;
using System.Collections.Generic;

namespace RegisterRelateLib
{
    public  class DogInfo
    {
        string _number;
        DateTime _deadline;
        DogType _type;
        int[] _functions;

        /// <summary>
        /// These defaults (empty number, DateTime.MinValue, Unknown, null Functions) are what
        /// callers see whenever reading fails or no seed decodes the record.
        /// </summary>
        public DogInfo()
        {
            _number = "";
            _deadline = new DateTime();
            _type = DogType.Unknown;
            _functions = null;
        }

        /** 
         * @brief  Read dog info. 
         * @return true if success, otherwise false.
         */
        public bool ReadDogInfo()
        {
            // Any exception, including one from the hardware calls, turns into false, but
            // properties already assigned keep their values.
            try
            {
                using (HardwareKey cDog = new HardwareKey())
                {

                    // Both opening and password verification must succeed before any number or
                    // memory read is attempted.
                    if (!cDog.OpenDog())
                    {
                        return false;
                    }

                    if (!cDog.VerifyPassword(1))
                    {
                        return false;
                    }

                    uint dogNumber = 0, hwNumber = 0;
                    // Failing to get the key number is not fatal: DogNumber stays empty and
                    // dogNumber stays 0, yet it is still passed to the decoding step.
                    if (cDog.GetDogNumber(ref dogNumber))
                    {
                        this.DogNumber = dogNumber.ToString("X8");
                    }

                    // The hardware number is required because it forms the first four bytes of the
                    // Blowfish key.
                    if (!cDog.GetHardwareNum(ref hwNumber))
                    {
                        return false;
                    }

                    byte[] dogInfo = new byte[16];
                    byte[] result = new byte[16];

                    int functionValue = 1;
                    // If this read fails, the method still returns true with default type,
                    // functions and deadline.
                    if (cDog.Read(50, 16, ref dogInfo))
                    {
                        byte[] subBuffer;
                        foreach (int seedValue in Enum.GetValues(typeof(Seed)))
                        {
                            int seed = seedValue;
                            // TranslateBufferContent decrypts and reorders in place, so each seed
                            // needs a fresh copy; reusing dogInfo would decrypt bytes that an
                            // earlier attempt had already altered.
                            byte[] copyOfDogInfo = new byte[dogInfo.Length];
                            Array.Copy(dogInfo, copyOfDogInfo, copyOfDogInfo.Length);

                            if (TranslateBufferContent(copyOfDogInfo, dogNumber, hwNumber, ref seed, out functionValue, out subBuffer))
                            {
                                // seed now holds decoded byte 0, so a record is accepted only when
                                // its CRC passes and its first byte equals the seed that produced
                                // the key.
                                if (copyOfDogInfo[0] == seed)
                                {
                                    Array.Copy(copyOfDogInfo, result, result.Length);

                                    this.SoftType = (DogType)result[0];

                                    // funcNum is how many low bits of the function byte count for
                                    // this type; any type not listed leaves 0 and an empty
                                    // Functions array.
                                    int funcNum = 0;
                                    switch (this.SoftType)
                                    {
                                        case DogType.Unknown:
                                            funcNum = 0;
                                            break;
                                        case DogType.SingleSurver:
                                            funcNum = 1;
                                            break;
                                        case DogType.SingleSounder:
                                            funcNum = 1;
                                            break;
                                        case DogType.MultiSurvey:
                                            funcNum = 4;
                                            break;
                                        case DogType.USBL:
                                            funcNum = 1;
                                            break;
                                        case DogType.LOC:
                                            funcNum = 1;
                                            break;
                                        case DogType.ChannelSurvey:
                                            funcNum = 1;
                                            break;
                                        default:
                                            break;
                                    }

                                    List<int> functionList = new List<int>();
                                    for (int i = 0; i < funcNum; i++)
                                    {
                                        // Reads bits from highest to lowest and records the index
                                        // of each set bit, so with funcNum 4 and functionValue 10
                                        // (binary 1010) it adds 3, leaves 2, skips 2, adds 1, and
                                        // yields [3, 1].
                                        int func = functionValue / (int)Math.Pow(2, (funcNum - i - 1));
                                        if (func != 0)
                                        {
                                            functionList.Add(funcNum - i - 1);
                                            functionValue %= (int)Math.Pow(2, (funcNum - i - 1));
                                        }
                                    }

                                    Functions = functionList.ToArray();
                                    // subBuffer holds decoded bytes 2 to 4 as year offset from
                                    // 2000, month and day. For example, 25, 6, 30 gives
                                    // 2025-06-30, and a first byte of 45 or more maps to the fixed
                                    // date 4096-12-12.
                                    if (subBuffer[0] >= 45)
                                        DeadLine = new DateTime(4096, 12, 12);
                                    else
                                    {
                                        try
                                        {
                                            DeadLine = new DateTime(subBuffer[0] + 2000, subBuffer[1], subBuffer[2]);
                                        }
                                        catch
                                        {
                                            // An impossible date such as month 0 or 13 falls back
                                            // to DateTime.MinValue rather than failing the whole
                                            // read.
                                            DeadLine = new DateTime();
                                        }
                                    }

                                    // Only the first matching seed is used.
                                    break;
                                }
                            }
                        }

                    }
                    // true means the key opened, verified and reported its hardware number, not
                    // that a record was decoded.
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string DogNumber
        {
            get { return _number; }
            set { _number = value; }
        }
        public DateTime DeadLine
        {
            get { return _deadline; }
            set { _deadline = value; }
        }
        public DogType SoftType
        {
            get { return _type; }
            set { _type = value; }
        }
        public int[] Functions
        {
            get { return _functions; }
            set { _functions = value; }
        }

        /// <summary>
        /// Expects a 16-byte array, which it modifies in place. Bytes 12 to 15 must equal the
        /// BitConverter bytes of the CRC32 over bytes 0 to 11. On success it overwrites key with
        /// byte 0 and returns byte 1 and bytes 2 to 4. On a mismatch or any exception it returns
        /// false, with 0 and null.
        /// </summary>
        static bool TranslateBufferContent(object tempBuffer, uint randomSeed, uint value2, ref int key, out int functionValue2, out byte[] deadline)
        {
            try
            {
                byte[] buffer = (byte[])ResultSeed((int)value2, key);
                Blowfish blowFish = new Blowfish(buffer);

                blowFish.Decipher((byte[])tempBuffer, 16);
                EncryptTool.RevertOrder((byte[])tempBuffer, (int)randomSeed);
                byte[] key1 = BitConverter.GetBytes(CRC32.CalculateDigest((byte[])tempBuffer, 0, 12));
                if ((byte)((byte[])tempBuffer)[12] == key1[0] &&
                            (byte)((byte[])tempBuffer)[13] == key1[1] &&
                            (byte)((byte[])tempBuffer)[14] == key1[2] &&
                            (byte)((byte[])tempBuffer)[15] == key1[3])
                {
                    key = ((byte[])tempBuffer)[0];
                    functionValue2 = ((byte[])tempBuffer)[1];
                    deadline = new byte[3] { ((byte[])tempBuffer)[2], ((byte[])tempBuffer)[3], ((byte[])tempBuffer)[4] };
                    return true;
                }
                functionValue2 = 0;
                deadline = null;
                return false;
            }
            catch
            {
                functionValue2 = 0;
                deadline = null;
                return false;
            }

        }

        /// <summary>
        /// Builds an 8-byte key from the four BitConverter bytes of seed, with each zero byte
        /// replaced by 225, followed by key and three constants. On a little-endian machine, seed
        /// 0x1234 gives 0x34, 0x12, 225, 225. Convert.ToByte throws for a key outside 0 to 255, and
        /// the caller turns that into false.
        /// </summary>
        static byte[] ResultSeed(int seed, int key)
        {
            byte[] num = new byte[8];
            byte[] aa = BitConverter.GetBytes(seed);
            bool flag = true;
            num[5] = 125;
            num[7] = 86;
            num[6] = 198;
            num[4] = Convert.ToByte(key);
            int index = 0;
            while (index < aa.Length)
            {
                flag = aa[index] == (byte)0;
                if (flag)
                {
                    num[index] = 225;
                }
                else
                {
                    num[index] = aa[index];
                }
                index++;
            }
            return num;
        }
    }
}
