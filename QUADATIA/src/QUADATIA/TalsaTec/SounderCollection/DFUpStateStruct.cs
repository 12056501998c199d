/*
 * Parses and rebuilds a fixed-layout HWST status packet from a sonar device. FromByte checks the
 * four-byte "HWST" signature. It then reads 124 bytes in a fixed order into the members. ToBytes
 * writes the same members back in that order and appends zero padding, so it relies on FromByte
 * having filled the array members first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{

    #region 进程状态参数结构体

    /// <summary>
    /// 当接收到的每个HWST数据报都会访问这个类
    /// </summary>
    public class DFUpStateStruct
    {

        /// <summary>
        /// --------------------HWST数据报（16字节）--------------------
        /// </summary>
        /// <summary>
        /// 数据报头“HWST”,4字节字符串
        /// </summary>
        public char[] HeadHWST;
        /// <summary>
        /// 数据报长度，后续数据的总字节数，4字节，Int
        /// </summary>
        public uint NumberOfBytesInHWSTDatagram { get; private set; }
        /// <summary>
        /// GPS时间，4字节，Int
        /// </summary>
        public uint PPSWorkStatus { get; private set; }


        /// <summary>
        /// --------------------加载板,125板无效--------------------  
        /// </summary>
        /// <summary>
        /// 加载板ID号 32字节
        /// </summary>
        public char[] DeviceID { get; private set; }


        /// <summary>
        /// --------------------星下点测量的当前声速--------------------   
        /// </summary>
        /// <summary>
        /// 声速补偿值，4字节，Unsigned Int
        /// </summary>
        public uint AdjustSoundSpeed { get; private set; }


        /// <summary>
        /// 当前发射电流（高段），4字节，UINT，恒为0
        /// </summary>
        public uint EmissionCurrentH { get; private set; }
        /// <summary>
        /// 当前发射电流（低段），4字节，UINT，恒为0
        /// </summary>
        public uint EmissionCurrentL { get; private set; }

        /// <summary>
        /// 下位机版本，64字节
        /// </summary>
        public char[] LowerComputerVersion { get; private set; }


        /// <summary>
        /// 将字节流解析到对应的参数成员中
        /// </summary>
        /// <param name="ping"></param>
        /// <returns></returns>
        public bool FromByte(byte[] ping)
        {
            // Only the signature is checked up front. A packet that passes but is shorter than 124
            // bytes makes a later read throw, and the catch turns that into false. Members
            // assigned before the throw keep their new values.
            if (ping.Length < 4) { return false; }
            if (ping[0] != 'H') { return false; }
            if (ping[1] != 'W') { return false; }
            if (ping[2] != 'S') { return false; }
            if (ping[3] != 'T') { return false; }

            try
            {
                int Idex = 0;
                // On the wire, LowerComputerVersion comes before AdjustSoundSpeed, which is not
                // the order in which the members are declared.
                HeadHWST = Encoding.ASCII.GetChars(ping, Idex, 4);
                Idex += 4;

                // BitConverter reads in this machine's byte order, so the sender's byte order must
                // match.
                NumberOfBytesInHWSTDatagram = BitConverter.ToUInt32(ping, Idex);
                Idex += 4;

                PPSWorkStatus = BitConverter.ToUInt32(ping, Idex);
                Idex += 4;

                // ASCII decoding gives one char per byte, so DeviceID always holds 32 chars and
                // LowerComputerVersion holds 64.
                DeviceID = Encoding.ASCII.GetChars(ping, Idex, 32);
                Idex += 32;

                LowerComputerVersion = Encoding.ASCII.GetChars(ping, Idex, 64);
                Idex += 64;

                AdjustSoundSpeed = BitConverter.ToUInt32(ping, Idex);
                Idex += 4;

                EmissionCurrentH = BitConverter.ToUInt32(ping, Idex);
                Idex += 4;

                EmissionCurrentL = BitConverter.ToUInt32(ping, Idex);
                Idex += 4;

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 将系统参数打包成一次指令或进程的字节流
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {


            // HeadHWST, DeviceID and LowerComputerVersion must be non-null, or Encoding.GetBytes
            // throws ArgumentNullException. In practice this means a successful FromByte must come
            // first.
            List<byte> ping = new List<byte>();

            ping.AddRange(Encoding.ASCII.GetBytes(HeadHWST));
            ping.AddRange(BitConverter.GetBytes(NumberOfBytesInHWSTDatagram));
            ping.AddRange(BitConverter.GetBytes(PPSWorkStatus));
            ping.AddRange(Encoding.ASCII.GetBytes(DeviceID));
            ping.AddRange(Encoding.ASCII.GetBytes(LowerComputerVersion));
            ping.AddRange(BitConverter.GetBytes(AdjustSoundSpeed));
            ping.AddRange(BitConverter.GetBytes(EmissionCurrentH));
            ping.AddRange(BitConverter.GetBytes(EmissionCurrentL));
            // With the array lengths set by FromByte, the fields take 4+4+4+32+64+4+4+4 = 124
            // bytes, and the padding brings the total to 204.
            ping.AddRange(new byte[80]);




            return ping.ToArray();
        }
    }


    #endregion


}
