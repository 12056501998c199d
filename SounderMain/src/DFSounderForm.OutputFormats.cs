/*
 * Turns one SounderInfo depth record into the text lines that each supported echo-sounder output
 * format expects, and returns them as a string array. Each Set…Format method builds its own lines
 * from info.Depth and info.Quality, and adds the second beam only when info.Type is SyncDual. Some
 * formats also pull fixed text from GetLocalizedText, device settings from GetSounderVelocity,
 * GetDraft and GetOutputMode, and a checksum from ComputeChecksum. Array length depends on the
 * format (one, two or four entries), and slots with no data hold empty strings rather than null.
 */
using System;
using System.Text;
using System.Windows.Forms;

using QUADATIA.TalsaTec.SounderCollection;
using HCollector.Controls;
using HCollector.DataSturct;

namespace SounderMain
{
    /// <summary>
    ///声探系统窗口的基类
    /// </summary>
    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// 设置ZHD格式
        /// </summary>
        /// <param name="info">深度记录</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetQUADATIAFormat(SounderInfo info)
        {
            // The result is one CRLF-terminated line, with beam-2 fields added after beam 1 for
            // dual records.
            StringBuilder line = new StringBuilder();
            #region 拼接一行数据
            line.Append(GetLocalizedText(54));
            // Only a Quality value of exactly 1 writes "1". Any other value writes "0".
            line.Append(info.Quality[0] == 1 ? "1" : "0");
            // The depth is multiplied by 100, rounded to a whole number and zero-padded to eight
            // digits, so 12.34 becomes "00001234". Larger values widen the field instead of being
            // cut.
            line.Append((info.Depth[0] * 100).ToString("00000000"));
            // A single-beam record stops after beam 1. A dual record repeats the flag-plus-depth
            // pair for beam 2 on the same line.
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                line.Append(info.Quality[1] == 1 ? "1" : "0");
                line.Append((info.Depth[1] * 100).ToString("00000000"));
            }
            line.Append("\r\n");
            #endregion

            return new string[] { line.ToString() };
        }
        /// <summary>
        /// 设置Desotron测深仪单波束或双波束同步格式
        /// </summary>
        /// <param name="info">深度记录</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetDeso25Format(SounderInfo info)
        {
            // Always four slots. Slot 1 is empty unless the record is dual, and slots 2 and 3 hold
            // only "#".
            string[] txts = new string[4];
            StringBuilder line = new StringBuilder();
            // 拼接第一行数据头
            line.Append("$Z");
            // "0.#####" keeps up to five decimals and drops trailing zeros, so 3.50 gives "$Z3.5#"
            // and 3 gives "$Z3#".
            line.Append(info.Depth[0].ToString("0.#####"));
            line.Append("#");
            txts[0] = line.ToString();

            // A new builder is needed here, otherwise the second line would start with the first
            // line's text.
            line = new StringBuilder();
            #region 拼接第二行
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                //双波束的第二个深度
                line.Append("$B");
                line.Append(info.Depth[1].ToString("0.#####"));
                line.Append("#");
            }
            // For single-beam records this stores "", so the caller still receives four non-null
            // entries.
            txts[1] = line.ToString();
            #endregion
            #region 设置第三、四行数据
            line = new StringBuilder();
            txts[2] = line.Append("#").ToString();
            line = new StringBuilder();
            txts[3] = line.Append("#").ToString();
            #endregion
            return txts;
        }
        /// <summary>
        /// 设置ODEM格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetOdemFormat(SounderInfo info)
        {
            // Dual records produce two separate lines, one per beam, each with its own
            // two-character flag code.
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                string[] txts = new string[2];
                StringBuilder row = new StringBuilder();
                #region 拼接第一行
                //第一行数据
                row.Append("* 0");
                // For beam 1, a Quality of 0 writes "10" and anything else writes "04". For
                // example, Quality 0 with depth 5.2 gives "* 01000000520\r\n".
                row.Append(info.Quality[0] == 0 ? "10" : "04"); //生成水质标志
                row.Append((info.Depth[0] * 100).ToString("00000000"));
                row.Append("\r\n");
                txts[0] = row.ToString();
                #endregion

                #region 拼接第二行
                //第二行数据
                row = new StringBuilder();
                row.Append("* 0");
                // Beam 2 uses different codes from beam 1: "14" when Quality is 0, otherwise "03".
                row.Append(info.Quality[1] == 0 ? "14" : "03"); //生成水质标志
                row.Append((info.Depth[1] * 100).ToString("00000000"));
                row.Append("\r\n");
                txts[1] = row.ToString();
                #endregion
                return txts;
            }
            // The single-beam layout differs from the dual one. It uses a one-character flag that
            // tests for Quality 1, then a fixed "1", so Quality 1 with depth 5.2 gives "*
            // 01100000520\r\n".
            StringBuilder line = new StringBuilder();
            #region 拼接一行数据
            line.Append("* 0");
            line.Append(info.Quality[0] == 1 ? "1" : "0"); //生成水质标志
            line.Append("1");
            line.Append((info.Depth[0] * 100).ToString("00000000"));
            line.Append("\r\n");
            #endregion
            return new string[] { line.ToString() };
        }

        /// <summary>
        /// 设置1500C的数据格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetPriravan1500CFormat(SounderInfo info)
        {
            // Two slots. The second stays empty for single-beam records, and neither line gets a
            // CRLF terminator here.
            string[] txts = new string[2];
            StringBuilder line = new StringBuilder();
            #region 拼接第一行数据
            //组合状态字符
            line.Append(info.Quality[0] == 1 ? "1" : "0");
            //拼接数据记录头：#0,
            line.Append("#0,");
            //拼接深度数据
            line.Append(info.Depth[0].ToString("0.00"));
            // Each line is flag, "#" plus beam index, a depth with exactly two decimals, then
            // ",#". For example, Quality 1 with depth 7.456 gives "1#0,7.46,#".
            line.Append(",#");
            txts[0] = line.ToString();
            #endregion
            #region 拼接第二行数据
            line = new StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                //组合状态字符
                line.Append(info.Quality[1] == 1 ? "1" : "0");
                //拼接数据记录头：#1,
                line.Append("#1,");
                //拼接深度数据
                line.Append(info.Depth[1].ToString("0.00"));
                line.Append(",#");
            }
            txts[1] = line.ToString();
            #endregion
            return txts;
        }

        /// <summary>
        /// 设置SHD1600格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetSDH_1600Format(SounderInfo info)
        {
            // This has the same field layout as the single-beam ODEM line but starts with "R", so
            // depth 5.2 with Quality 1 gives "R1100000520\r\n".
            StringBuilder line = new StringBuilder();
            #region 拼接一行数据
            line.Append("R");
            line.Append(info.Quality[0] == 1 ? "1" : "0");
            line.Append("1");
            //将深度单位转换为厘米
            line.Append((info.Depth[0] * 100).ToString("00000000"));
            line.Append("\r\n");
            #endregion
            return new string[] { line.ToString() };
        }

        /// <summary>
        /// 设置South格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetSouthFormat(SounderInfo info)
        {
            StringBuilder line = new StringBuilder();
            #region 拼接一行数据
            // Dual records carry both depths. Single records instead carry one depth followed by
            // sound velocity and draft, all separated by the same localized text.
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                line.Append(GetLocalizedText(292));
                line.Append(info.Depth[0].ToString("0.00"));
                line.Append(GetLocalizedText(310));
                line.Append(info.Depth[1].ToString("0.00"));
                line.Append(GetLocalizedText(322));
            }
            else
            {
                line.Append(GetLocalizedText(334));
                line.Append(info.Depth[0].ToString("0.00"));
                line.Append(GetLocalizedText(352));
                //拼接声速
                line.Append(GetSounderVelocity(SounderConfig.SounderSet).ToString("#.#"));
                line.Append(GetLocalizedText(352));
                //拼接吃水
                line.Append((GetDraft(SounderConfig.SounderSet) / 100.0).ToString("#.#"));
                line.Append(GetLocalizedText(352));
                line.Append(GetLocalizedText(368));
            }
            #endregion
            //拼接校验码
            line.Append(ComputeChecksum(line.ToString()).ToString("X2"));
            // The checksum is appended first and covers everything built so far, so the CRLF is
            // added after it and stays outside the checksummed text.
            line.Append("\r\n");
            return new string[] { line.ToString() };
        }

        /// <summary>
        /// 设置E-Sea206格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetESea_206Format(SounderInfo info)
        {
            // Beam 1 is flagged "D" or "B" and beam 2 "E" or "C", depending on whether Quality is
            // 1. The second slot stays "" for single-beam records.
            string[] txts = new string[2];
            StringBuilder line = new StringBuilder();
            #region 拼接第一行数据
            //拼接数据头
            line.Append("SD");
            //加入质量字符
            line.Append(info.Quality[0] == 1 ? "D" : "B");
            //拼接第一个数据
            line.Append(info.Depth[0].ToString("##.00"));
            //拼接结束符
            line.Append("m");
            // "##.00" always prints two decimals but no leading zero below one metre. For example,
            // 12.3 gives "SDD12.30m", and 0.5 gives ".50" as the number part.
            txts[0] = line.ToString();
            #endregion
            #region 拼接第二行数据
            line = new StringBuilder();
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                //拼接数据头
                line.Append("SD");
                //加入质量字符
                line.Append(info.Quality[1] == 1 ? "E" : "C");
                //拼接第二个数据
                line.Append(info.Depth[1].ToString("##.00"));
                //拼接结束符
                line.Append("m");
            }
            txts[1] = line.ToString();
            #endregion
            return txts;
        }

        /// <summary>
        /// 设置EKnudsen320M格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetEKnudsen320MFormat(SounderInfo info)
        {
            // The beam order is reversed here: beam 2's depth comes before beam 1's. "00#.#" pads
            // to at least three integer digits with at most one decimal, so 4.2 prints as "004.2".
            StringBuilder line = new StringBuilder();
            #region 拼接一行数据
            line.Append(GetLocalizedText(464));
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                line.Append(info.Depth[1].ToString("00#.#"));
            }
            else
            {
                line.Append("00#.#");
            }
            line.Append(GetLocalizedText(310));
            // The checksum that follows covers all the text up to and including this "*".
            line.Append(info.Depth[0].ToString("00#.#"));
            line.Append("*");
            //拼接校验码
            line.Append(ComputeChecksum(line.ToString()).ToString("X2"));
            //添加结束符
            line.Append("\r\n");
            #endregion
            return new string[] { line.ToString() };
        }

        /// <summary>
        /// 设置ENMEA_DBT格式
        /// </summary>
        /// <param name="info">深度数据</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetENMEA_DBTFormat(SounderInfo info)
        {
            //双波束且输出格式为1时使用第二个深度
            bool useSecond = info.Type == SounderInfo.SounderDataType.SyncDual && GetOutputMode(SounderConfig.Outputprm) == 1;
            // Beam 2 is reported only when the record is dual and the output mode read from
            // SounderConfig.Outputprm is 1. Every other case reports beam 1.
            double depth = useSecond ? info.Depth[1] : info.Depth[0];
            string RLine = "";
            #region 拼接DBT数据
            //拼接帧头
            RLine += GetLocalizedText(528);
            RLine += GetLocalizedText(538);
            #region 英尺
            // The same depth is written three times in different units. For example, 10 m gives
            // "32.8" feet (×3.2808399), "10" metres and "5.5" fathoms (×0.54680665).
            RLine += (depth * 3.2808399).ToString("#.#");
            //拼接单位
            RLine += GetLocalizedText(550);
            #endregion
            #region 米
            RLine += depth.ToString("#.#");
            //拼接单位
            RLine += GetLocalizedText(560);
            #endregion
            #region 英寻
            RLine += (depth * 0.54680665).ToString("#.#");
            //拼接单位
            RLine += GetLocalizedText(570);
            #endregion
            #endregion
            #region 计算校验码
            // The frame is split on the characters of a localized separator, and only the second
            // piece is kept. The checksum covers just that piece, and the line is then rebuilt
            // around it. The separator text must occur in RLine, otherwise TLine[1] does not
            // exist.
            string[] TLine = RLine.Split(GetLocalizedText(578).ToString().ToCharArray());
            // Encoding.Default uses the system's default code page, so the checksummed bytes
            // follow that encoding.
            byte[] buff = Encoding.Default.GetBytes(TLine[1]);
            byte cs = ComputeChecksum(buff, 0, buff.Length);
            // The checksum is written as two uppercase hex digits, the same "X2" used by the other
            // formats, so 0x0A is written as "0A".
            RLine = string.Concat(GetLocalizedText(586), TLine[1], "*", cs.ToString("X2"), "\r\n");
            #endregion

            StringBuilder line = new StringBuilder();
            line.Append(RLine);
            return new string[] { line.ToString() };
        }
        // 计算BCC码
        private byte ComputeChecksum(byte[] p, int pos, int len)
        {
            // The result is the XOR of len bytes starting at pos. For example, 0x41 and 0x42 give
            // 0x03. With len of 0 or 1, the loop does not run and p[pos] is returned unchanged.
            byte r = p[pos];
            for (var i = 1; i < len; i++)
            {
                r ^= p[i + pos];
            }
            return r;
        }
        /// <summary>
        /// 设置KnudsenM格式
        /// </summary>
        /// <param name="info">数据深度类</param>
        /// <returns>返回设置格式后的数据</returns>
        protected string[] SetKnudsen320MSFormat(SounderInfo info)
        {
            // Beam 1 is written first, then beam 2, each with the "00#.#" padding and followed by
            // the same localized separator. The CRLF is added in the return statement.
            StringBuilder line = new StringBuilder();
            line.Append(info.Depth[0].ToString("00#.#"));
            line.Append(GetLocalizedText(352));
            if (info.Type == SounderInfo.SounderDataType.SyncDual)
            {
                line.Append(info.Depth[1].ToString("00#.#"));
            }
            else
            {
                line.Append("00#.#");
            }
            line.Append(GetLocalizedText(352));
            line.Append(GetLocalizedText(592));
            return new string[] { line.ToString() +"\r\n" };
        }
    }
}
