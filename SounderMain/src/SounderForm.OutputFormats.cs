/*
 * Builds the text lines that different echo sounder output formats expect from one depth reading
 * held in a SounderInfo, and returns them as a string array. Depth[0] is always formatted, while
 * Depth[1], and in most formats Quality[1], is read only when Type is DepthWithVelocity. Some
 * methods always return two entries and leave the second one empty for single-channel data, while
 * others return a single line. Several formats take fixed text from GetResourceString or append a
 * checksum from ComputeChecksum or XorChecksum. The methods write no shared state; the South and
 * NMEA DBT builders also read SounderConfig settings.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Net.Sockets;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.Controls;

using Collector;
using RendaTo;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static SounderMain.DFSounderForm;


namespace SounderMain
{
    public partial class SounderForm : HCollector.Controls.SkinForm
    {

        //DESO
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetDeso25Format(SounderInfo info)
        {
            // Always four entries: depth, optional second depth, a fixed number field and a fixed
            // date/time label.
            string[] senderInfo = new string[4];

            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
            // The custom "00000000" format rounds to a whole number, so 12.6 becomes "D00000013M".
            strTemp.Append("D");
            // The depth is zero padded to eight digits.
            strTemp.Append(info.Depth[0].ToString("00000000"));//水深格式
            strTemp.Append("M");

            senderInfo[0] = strTemp.ToString();
            // A fresh builder per entry keeps each entry independent; for single-channel data
            // entry 1 stays the empty string.
            strTemp = new System.Text.StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)
            {
                strTemp.Append("V");
                strTemp.Append(info.Depth[1].ToString("00000000"));//水深格式
                strTemp.Append("M");
            }

            senderInfo[1] = strTemp.ToString();
            strTemp = new System.Text.StringBuilder();
            strTemp.Append("I,NO:00001");
            senderInfo[2] = strTemp.ToString();
            strTemp = new System.Text.StringBuilder();
            strTemp.Append("D/T:");

            senderInfo[3] = strTemp.ToString();
            return senderInfo;
        }

        //ODOM_MKIIDual
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetOdemFormat(SounderInfo info)
        {
            System.Text.StringBuilder strTemp;
            // Dual-channel data gives two lines; every other Type falls to the single-line branch.
            switch (info.Type)
            {
                case SounderInfo.SounderDataType.DepthWithVelocity://双频测深
                    {
                        string[] senderInfo = new string[2];

                        strTemp = new System.Text.StringBuilder();
                        strTemp.Append("_");
                        // The lead digit encodes channel and quality: "0" or "1" for the first
                        // depth, "2" or "3" for the second, with the odd digit used whenever
                        // Quality is nonzero.
                        strTemp.Append(info.Quality[0] == 0 ? "0" : "1");
                        // Depth is scaled by 100 and padded to five digits, so 12.34 gives
                        // "01234"; values of 1000 or more produce more than five digits.
                        strTemp.Append((info.Depth[0] * 100.0).ToString("00000"));
                        strTemp.Append(",");//低频测深
                        senderInfo[0] = strTemp.ToString();

                        strTemp = new System.Text.StringBuilder();
                        strTemp.Append("_");
                        strTemp.Append(info.Quality[1] == 0 ? "2" : "3");
                        strTemp.Append((info.Depth[1] * 100.0).ToString("00000"));
                        strTemp.Append(",");//高频测深
                        senderInfo[1] = strTemp.ToString();
                        return senderInfo;
                    }
                default://单频测深
                    {
                        strTemp = new System.Text.StringBuilder();
                        strTemp.Append("_");
                        // Unlike the dual branch, the single branch tests Quality[0] == 1, so any
                        // other value, zero included, gives "B".
                        strTemp.Append(info.Quality[0] == 1 ? "A" : "B");
                        strTemp.Append("A");
                        strTemp.Append((info.Depth[0] * 100.0).ToString("00000"));
                        strTemp.Append(",");
                        return new string[1] { strTemp.ToString() };
                    }
            }
        }

        //Priravan1500C
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetPriravan1500CFormat(SounderInfo info)
        {
            string[] senderInfo = new string[2];

            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();

            // Quality 1 gives "A" and any other value gives "B"; "+D" marks the first depth and
            // "-D" the second.
            strTemp.Append(info.Quality[0] == 1 ? "A" : "B");
            strTemp.Append("+D");
            // One decimal with three integer digits, so 12.34 gives "012.3".
            strTemp.Append(info.Depth[0].ToString("000.0"));//水深底频格式
            strTemp.Append("M");

            senderInfo[0] = strTemp.ToString();

            strTemp = new System.Text.StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)//高频测深
            {
                strTemp.Append(info.Quality[1] == 1 ? "A" : "B");
                strTemp.Append("-D");
                strTemp.Append(info.Depth[1].ToString("000.0"));//水深高频格式
                strTemp.Append("M");
            }

            senderInfo[1] = strTemp.ToString();
            return senderInfo;
        }

        //echotouch
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetSDH_1600Format(SounderInfo info)
        {
            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
            // The line starts with a prefix from the resource table, then the same "A"/"B" quality
            // and five-digit centi-depth as the single-channel ODOM line.
            strTemp.Append(GetResourceString(282));
            strTemp.Append(info.Quality[0] == 1 ? "A" : "B");
            strTemp.Append("A");
            strTemp.Append((info.Depth[0] * 100.0).ToString("00000"));//水深底频格式
            strTemp.Append(",");
            return new string[1] { strTemp.ToString() };
        }

        //South s0510
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetSouthFormat(SounderInfo info)
        {
            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();

            // Dual data gives the two depths framed by resource strings; single data gives a
            // "$PSPEU" line that adds sound velocity and draft from the current sounder settings.
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)//双频测深
            {
                strTemp.Append(GetResourceString(292));
                strTemp.Append(info.Depth[0].ToString("000.0"));//水深底频格式
                strTemp.Append(GetResourceString(310));
                strTemp.Append(info.Depth[1].ToString("000.0"));//水深高频格式
                strTemp.Append(GetResourceString(322));
            }
            else
            {
                strTemp.Append("$PSPEU,1,");
                strTemp.Append(info.Depth[0].ToString("000.0"));//水深底频格式
                strTemp.Append(",");
                strTemp.Append(GetSounderVelocity(SounderConfig.SounderSet).ToString("F2"));
                strTemp.Append(",");
                // The draft value is divided by 100; "N2" can insert group separators for values
                // of 1000 or more, depending on culture.
                strTemp.Append((GetDraft(SounderConfig.SounderSet) / 100d).ToString("N2"));
                strTemp.Append(",");
                strTemp.Append(GetResourceString(368));
            }

            // The checksum is computed over all text built so far, prefix included, and appended
            // as two uppercase hex digits before CRLF.
            strTemp.Append(ComputeChecksum(strTemp.ToString()).ToString("X2"));
            strTemp.Append("\r\n");
            return new string[1] { strTemp.ToString() };
        }

        //ESea-206modem
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetESea_206Format(SounderInfo info)
        {
            string[] senderInfo = new string[2];

            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();

            strTemp.Append("XSIMU,");
            // The quality flag picks which label precedes the first depth; Depth is formatted as
            // "00.00", so 3.5 gives "03.50".
            strTemp.Append(info.Quality[0] == 1 ? "ElasticType " : "ElasticType_500 ");
            strTemp.Append(info.Depth[0].ToString("00.00"));
            strTemp.Append(",");

            senderInfo[0] = strTemp.ToString();

            strTemp = new System.Text.StringBuilder();
            // Entry 1 stays empty for single-channel data, matching the two-entry layout of the
            // other paired formats.
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)
            {
                strTemp.Append("XSIMU,");
                strTemp.Append(info.Quality[1] == 1 ? "ElasticType_206 " : "ElasticType_200 ");
                strTemp.Append(info.Depth[1].ToString("00.00"));
                strTemp.Append(",");
            }

            senderInfo[1] = strTemp.ToString();
            return senderInfo;
        }

        //E.SEA-320M
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetEKnudsen320MFormat(SounderInfo info)
        {
            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();
            strTemp.Append("XDQDU,");
            // The second depth comes first in this line; single-channel data puts "0.00" in its
            // place so the field count stays fixed.
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)//高频测深
            {
                strTemp.Append(info.Depth[1].ToString("0.00"));//水深高频格式
            }
            else
            {
                strTemp.Append("0.00");//高频水深为0
            }
            strTemp.Append(GetResourceString(310));
            strTemp.Append(info.Depth[0].ToString("0.00"));//水深底频格式
            strTemp.Append("*");
            // The checksum covers everything before it, including "XDQDU," and the "*" just
            // appended.
            strTemp.Append(ComputeChecksum(strTemp.ToString()).ToString("X2"));
            strTemp.Append("\r\n");
            return new string[1] { strTemp.ToString() };
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetENMEA_DBTFormat(SounderInfo info)
        {
            string strTemp = "";
            strTemp += GetResourceString(528);
            strTemp += GetResourceString(538);

            // The second depth is reported only for dual data and only when the configured output
            // mode is 1; otherwise Depth[0] is used.
            bool highFrequency = info.Type == SounderInfo.SounderDataType.DepthWithVelocity
                && GetOutputMode(SounderConfig.Outputprm) == 1;
            var depth = highFrequency ? info.Depth[1] : info.Depth[0];

            // Feet = metres * 3.2808399, e.g. 10 m gives "32.81"; "F2" inserts no group separators.
            strTemp += (depth * 3.2808399).ToString("F2");//英尺
            strTemp += ",f,";
            strTemp += depth.ToString("F2");//米
            strTemp += GetResourceString(560);
            // Fathoms = metres * 0.54680665, so 10 m gives "5.47".
            strTemp += (depth * 0.54680665).ToString("F2");//英寻
            strTemp += GetResourceString(570);

            // The text is split on the characters of resource 578, and element 1, the part between
            // the first and second of those characters, is the sentence body that gets
            // checksummed; the assembled text must contain at least one of them or indexing
            // element 1 throws.
            string[] depthformat = strTemp.Split(GetResourceString(578).ToString().ToCharArray());
            byte[] int_chks = Encoding.Default.GetBytes(depthformat[1]);
            byte chks = XorChecksum(int_chks, 0, int_chks.Length);
            // The final line is rebuilt from resource 586, the body, "*", the XOR checksum in base
            // 16, and CRLF, so anything outside element 1 is dropped.
            strTemp = string.Concat(GetResourceString(586), depthformat[1], "*", ByteToRadixString(chks, 16), "\r\n");

            return new string[1] { strTemp };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private
        Byte XorChecksum(Byte[] buffer, int offset, int count)
        {
          // Seeds with the first byte and XORs in the next count - 1 bytes, so bytes 0x41, 0x42
          // give 0x03; buffer[offset] is read even when count is 0, so offset must index an
          // existing byte.
          Byte s = buffer[offset];
          for (int i = 1; i < count; i++)
          {
            s ^= buffer[i + offset];
          }
          return s;
            }

        //knudsen 320M
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetKnudsen320MSFormat(SounderInfo info)
        {
            System.Text.StringBuilder strTemp;
            strTemp = new System.Text.StringBuilder();
            // Low-frequency depth first, then high-frequency depth or "0.00", then a fixed
            // resource tail and CRLF, with no checksum.
            strTemp.Append(info.Depth[0].ToString("0.00"));//水深低频格式
            strTemp.Append(",");
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)//高频测深
            {
                strTemp.Append(info.Depth[1].ToString("0.00"));//水深高频格式
            }
            else
            {
                strTemp.Append("0.00");//高频水深为0
            }
            strTemp.Append(",");
            strTemp.Append(GetResourceString(592));
            strTemp.Append("\r\n");
            return new string[1] { strTemp.ToString() };
        }

        //priravan500
        [MethodImpl(MethodImplOptions.NoInlining)]protected string[] SetPriravan500Format(SounderInfo info)
        {
            string[] senderInfo = new string[2];

            System.Text.StringBuilder strTemp = new System.Text.StringBuilder();

            // Same quality-letter layout as the 1500C format but with "+S"; the first entry also
            // carries an extra "A" before the depth, which the second entry lacks.
            strTemp.Append(info.Quality[0] == 1 ? "A" : "B");
            strTemp.Append("+S");
            strTemp.Append("A");
            strTemp.Append(info.Depth[0].ToString("000.0"));//水深底频格式
            strTemp.Append("M");

            senderInfo[0] = strTemp.ToString();

            strTemp = new System.Text.StringBuilder();
            // For single-channel data entry 1 is returned as the empty string.
            if (info.Type == SounderInfo.SounderDataType.DepthWithVelocity)
            {
                strTemp.Append(info.Quality[1] == 1 ? "A" : "B");
                strTemp.Append("+S");
                strTemp.Append(info.Depth[1].ToString("000.0"));//水深高频格式
                strTemp.Append("M");
            }

            senderInfo[1] = strTemp.ToString();
            return senderInfo;
        }
    }
}
