/*
 * Holds a vessel's status values, its heartbeat and home point messages and a list of heading
 * points, and frames incoming bytes into packets. AddByte is fed one byte at a time into a private
 * buffer. A 0xFE byte restarts the buffer, and the call returns true once the buffer reaches eight
 * more bytes than byte 1 gives. RawBytes joins the sequence number, message id, header byte,
 * Payload and Checksum into one array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public class USVParam
    {
        /// <summary>
        /// Holds the bytes received since the latest 0xFE byte, which clears it in AddByte.
        /// </summary>
        readonly List<byte> _packetByteList;

        public delegate void ParamChangeEventHandler(byte[] param);

        public event ParamChangeEventHandler ParamChange;

        public List<HeadingPointData> HeadingPoints;

        #region GcsHeartMessage 정보

        /// <summary>
        /// GcsHeartMessage 정보
        /// </summary>
        public GeneralMessage GcsHeartMessage { get; set; }

        #endregion

        #region HomePoint 정보
        /// <summary>
        /// HomePoint 정보
        /// </summary>
        public GeneralMessage HomePoint { get; set; }
        #endregion

        #region IsShowLowBattery 정보
        /// <summary>
        /// IsShowLowBattery 정보
        /// </summary>
        public bool IsShowLowBattery { get; set; }
        #endregion

        #region IsShowControl 정보
        /// <summary>
        /// IsShowControl 정보
        /// </summary>
        public bool IsShowControl { get; set; }
        #endregion

        #region IsCommunication 정보
        /// <summary>
        /// IsCommunication 정보
        /// </summary>
        public bool IsCommunication { get; set; }
        #endregion

        #region IsFinishTask 정보
        /// <summary>
        /// IsFinishTask 정보
        /// </summary>
        public bool IsFinishTask { get; set; }
        #endregion

        #region LowBattery 정보
        /// <summary>
        /// LowBattery 정보
        /// </summary>
        public float LowBattery { get; set; }
        #endregion

        #region Temperature 정보
        /// <summary>
        /// Temperature 정보
        /// </summary>
        public float Temperature { get; set; }
        #endregion

        #region Speed 정보
        /// <summary>
        /// Speed 정보
        /// </summary>
        public float Speed { get; set; }
        #endregion

        #region ControlMode 정보
        /// <summary>
        /// ControlMode 정보
        /// </summary>
        public byte ControlMode { get; set; }
        #endregion

        #region HomeMode 정보
        /// <summary>
        /// HomeMode 정보
        /// </summary>
        public byte HomeMode { get; set; }
        #endregion


        public byte Header { get { return 0xFE; } }
        public ushort PayloadLength { get; private set; }
        public byte SequenceNumber { get; private set; }
        public byte MessageId { get; private set; }
        public byte[] Payload { get; set; }
        public byte[] Checksum { get; set; }

        public uint PingNumber { get; private set; }
        public ushort DataType { get; private set; }

        public byte[] RawBytes
        {
            get
            {
                // Payload and Checksum must be set before this is read, because List.AddRange
                // throws on a null collection.
                var bt = new List<byte> { SequenceNumber, MessageId };
                bt.Add(0xFE);
                bt.AddRange(Payload);
                bt.AddRange(Checksum);
                return bt.ToArray();
            }
        }

        /// <summary>
        /// Returns true only on the byte that makes the buffer exactly 8 + b[1] long, so a length
        /// byte of 10 completes on the 18th byte. Shorter and longer buffers return false, and a
        /// completed buffer is not cleared until the next 0xFE.
        /// </summary>
        public bool AddByte(byte packetByte)
        {
            if (packetByte == 0xFE)
                _packetByteList.Clear();
            _packetByteList.Add(packetByte);

            byte[] b = _packetByteList.ToArray();
            if (b.Length > 6)
            {
                // Byte 1 is read as the payload length, and eight more bytes are expected around
                // it.
                if (_packetByteList.Count == 8 + Convert.ToInt32(b[1]))
                    if (b.Length == _packetByteList.Count)
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// LocalInit runs before any field here is assigned, so it would see the buffer and message
        /// objects still null.
        /// </summary>
        public USVParam()
        {
            LocalInit();

            // 50 is only a starting capacity, and the list grows past it for longer packets.
            _packetByteList = new List<byte>(50);
            GcsHeartMessage = new GeneralMessage();
            HomePoint = new GeneralMessage();
            HeadingPoints = new List<HeadingPointData>();
        }

        public byte[] GetBytes()
        {
            var list = new List<byte>();
            return list.ToArray();
        }
        void LocalInit()
        {
        }
    }
}
