/*
 * Picks the protocol reader that frames a sounder's messages and wraps it in a QuadatiaSounder.
 * For the user-defined model, it first loads framing parameters from a binary file. That file is
 * written by WriteUserParams and read by ReadUserParams in the same fixed layout. The layout is
 * three length-prefixed byte runs (the UTF-16 name, the frame head and the frame end), then ten
 * single bytes. Both methods build the path the same way, so they share one file.
 */
namespace DeviceDriver
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using HCollector.DataSturct;
    using DeviceDriver.SounderDriver;

    /// <summary>
    /// Maps the operator's selected sounder model to the protocol reader that frames its depth
    /// messages, wrapped in a QuadatiaSounder.
    /// </summary>
    public static class QuadatiaSounderFactory
    {
        /// <summary>
        /// Returns a new reader on each call, so no parser state is shared between sounders created
        /// by separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static QuadatiaSounder CreateQuadatiaSounder(SounderMessageType msgType)
        {
            ProtocolSounder b = null;
            switch (msgType)
            {
                // Several models share a reader: 发射控制, IP_SOUNDER, MonoBeam and any unlisted value
                // use ProtocolSounder; HIMAX, GEOSWATH and 温州serranje use ProtocolQuadatiaSounder.
                case SounderMessageType.发射控制:
                    b = new ProtocolSounder();
                    break;

                case SounderMessageType.HIMAX:
                    b = new ProtocolQuadatiaSounder();
                    break;

                case SounderMessageType.DESO25:
                    b = new ProtocolDeso25();
                    break;

                case SounderMessageType.ESEA206:
                    b = new ProtocolESea_206();
                    break;

                case SounderMessageType.KNUDSEN_320M:
                    b = new ProtocolKnudsen_320M();
                    break;

                case SounderMessageType.Odom_Echotrac:
                    b = new ProtocolOdomEchoTrac();
                    break;

                case SounderMessageType.SowSeaDe:
                    b = new ProtocolSouthSDE();
                    break;
                case SounderMessageType.Sdh13D:
                    b = new ProtocolSdh13D();
                    break;

                case SounderMessageType.ResonBthy500DF:
                    b = new ProtocolPriravan500DF();
                    break;

                case SounderMessageType.IP_SOUNDER:
                    b = new ProtocolSounder();
                    break;

                case SounderMessageType.GEOSWATH:
                    b = new ProtocolQuadatiaSounder();
                    break;

                case SounderMessageType.温州serranje:
                    b = new ProtocolQuadatiaSounder();
                    break;

                case SounderMessageType.USERDEFINED:
                    {
                        // Reads the parameters from disk at every creation, so edits saved by
                        // WriteUserParams take effect the next time a sounder is built. A missing
                        // or short file yields whatever ReadUserParams filled in before failing.
                        ProtocolUserDefined udef = new ProtocolUserDefined();
                        UserDefinedParams p = ReadUserParams();
                        udef.SounderParams = p;
                        b = udef;
                        break;
                    }
                case SounderMessageType.EA440:
                    b = new DeviceDriver.SounderDriver.ProtocolEA440();
                    break;
                case SounderMessageType.DS200:
                    b = new DeviceDriver.SounderDriver.ProtocolDS200();
                    break;
                case SounderMessageType.MonoBeam:
                    b = new ProtocolSounder();
                    break;
                default:
                    b = new ProtocolSounder();
                    break;
            }
            // The reader is never null here because the default branch also assigns one.
            return new QuadatiaSounder(b);
        }

        #region 用户协议
        /// <summary>
        /// Mirrors WriteUserParams field for field; any change to one layout must be made in the
        /// other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static UserDefinedParams ReadUserParams()
        {
            // Plain concatenation inserts no separator, so UserFormatDirectoy must already end
            // with one.
            string userFormatPath = HCollector.DataSturct.HiMaxSys.UserFormatDirectoy + "UserFormatDefine";
            UserDefinedParams Param = new UserDefinedParams();
            try
            {
                // OpenOrCreate makes an empty file when none exists. The first ReadByte then
                // throws, the empty catch swallows it, and the constructor's defaults are
                // returned.
                using (BinaryReader reader = new BinaryReader(new FileStream(userFormatPath, FileMode.OpenOrCreate)))
                {
                    // The prefix counts bytes, not characters: a UTF-16 name "Ab" is 4 bytes,
                    // stored as prefix 4.
                    int len = (int) reader.ReadByte();
                    // A zero prefix leaves Name as the constructor set it.
                    if (len != 0)
                    {
                        Param.Name = Encoding.Unicode.GetString(reader.ReadBytes(len));
                    }
                    len = (int) reader.ReadByte();
                    if (len != 0)
                    {
                        Param._dataHead = reader.ReadBytes(len);
                    }
                    else
                    {
                        // An empty array, not null, keeps the Length reads in WriteUserParams
                        // working after a round trip.
                        Param._dataHead = new byte[0];
                    }
                    len = (int) reader.ReadByte();
                    if (len != 0)
                    {
                        Param._dataEnd = reader.ReadBytes(len);
                    }
                    else
                    {
                        Param._dataEnd = new byte[0];
                    }
                    Param._dataType = (SounderInfo.SounderDataType) reader.ReadByte();
                    Param._dataUnit = (byte) reader.ReadByte();
                    Param._indexHighError = (byte) reader.ReadByte();
                    Param._indexHighBegin = (byte) reader.ReadByte();
                    Param._indexHighLenth = (byte) reader.ReadByte();
                    Param._highError = (byte) reader.ReadByte();
                    Param._indexLowError = (byte) reader.ReadByte();
                    Param._indexLowBegin = (byte) reader.ReadByte();
                    Param._indexLowLenth = (byte) reader.ReadByte();
                    Param._lowError = (byte) reader.ReadByte();
                }
            }
            catch
            {
            }
            // On a read error, fields already read keep their values and later ones keep their
            // defaults.
            return Param;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteUserParams(UserDefinedParams pam)
        {
            // The path must match ReadUserParams exactly or the saved format will not be found.
            string userFormatPath = HCollector.DataSturct.HiMaxSys.UserFormatDirectoy + "UserFormatDefine";
            List<byte> buf = new List<byte>();
            // Name, _dataHead and _dataEnd must be non-null, since their bytes and lengths are
            // taken directly.
            byte[] names = Encoding.Unicode.GetBytes(pam.Name);
            // The cast keeps only the low 8 bits, so each run must be at most 255 bytes to read
            // back correctly.
            buf.Add((byte) names.Length);
            if (names.Length != 0)
            {
                buf.AddRange(names);
            }
            buf.Add((byte) pam._dataHead.Length);
            if (pam._dataHead.Length != 0)
            {
                buf.AddRange(pam._dataHead);
            }
            buf.Add((byte) pam._dataEnd.Length);
            if (pam._dataEnd.Length != 0)
            {
                buf.AddRange(pam._dataEnd);
            }
            buf.Add((byte) pam._dataType);
            buf.Add(pam._dataUnit);
            buf.Add(pam._indexHighError);
            buf.Add(pam._indexHighBegin);
            buf.Add(pam._indexHighLenth);
            buf.Add(pam._highError);
            buf.Add(pam._indexLowError);
            buf.Add(pam._indexLowBegin);
            buf.Add(pam._indexLowLenth);
            buf.Add(pam._lowError);
            // Replaces the whole file, so a shorter record leaves no stale trailing bytes.
            File.WriteAllBytes(userFormatPath, buf.ToArray());
        }
        #endregion
    }
}
