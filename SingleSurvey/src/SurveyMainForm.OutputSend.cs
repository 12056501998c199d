/*
 * Sends one round of survey output to every configured output port: for each entry in
 * outPortFormats, one pass sends over UDP and a second pass writes to the serial port. The entry's
 * OutFormat picks the payload. A payload is either the caller's text line `str`, text built by a
 * formatting helper from `o`, `CurIndex`, the entry's `SelectMode` or the shared `lastSpeed`, or
 * the raw byte buffers `waveData` and `usvData` held on the form. `OnUdpOutput` or
 * `OnSerialOutput` runs for an entry only after its payload was handed to the transport. Every UDP
 * send finishes before any serial write starts.
 */
using System.Collections.Generic;
using System.Text;

namespace SingleSurvey
{
    public partial class SurveyMainForm:Survey.BaseForm
    {
        /// <summary>
        /// `str` is a text line sent with CRLF added by the pass-through formats, `CurIndex` is a
        /// counter some formats print, and `o` goes untouched to the formatting helpers. A null
        /// `str` only skips the formats that need it; the others still send.
        /// </summary>
        private void SendOutputData(string str, int CurIndex, object o)//发送数据
        {
            // UDP pass: an entry with no UdpClient is skipped here and may still be served by the
            // serial pass below.
            foreach (SingleSurvey.Controls.OutPortFormat surveyOutFormat in outPortFormats)
            {
                // Declared inside the loop, so a payload from one entry is never reused for the
                // next.
                string data = null;
                if (surveyOutFormat.UdpClient == null)
                {
                    continue;
                }
                switch (surveyOutFormat.OutFormat)
                {
                    case SingleSurvey.Controls.OutPutFormat.RMC:
                        // Over UDP, RMC needs both a non-null `str` and the entry's IsUseRMC flag.
                        // Otherwise `continue` skips both the send and `OnUdpOutput`.
                        if (str == null || !surveyOutFormat.IsUseRMC)
                        {
                            continue;
                        }
                        // The line ending is added here, so the datagram is `str` as given plus CR
                        // and LF.
                        byte[] rmcData = Encoding.Default.GetBytes(str + '\r' + '\n');
                        surveyOutFormat.UdpClient.Send(rmcData, rmcData.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GXY:
                        // The helper's text is encoded with Encoding.Default and sent as is; no
                        // line ending is added here, so any terminator must come from the helper.
                        data = BuildPositionSentence(o);
                        byte[] gxy = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(gxy, gxy.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.xyhzv:
                        // This format also receives `lastSpeed`, a field shared across calls, so
                        // it sends whatever speed was stored last.
                        data = FormatHeadingLine(o, surveyOutFormat.SelectMode, lastSpeed);
                        byte[] xyhzv = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(xyhzv, xyhzv.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GGU:
                        data = BuildAltPositionSentence(o);
                        byte[] gguData = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(gguData, gguData.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.All:
                        // All packs `str` plus CRLF, then `waveData`, then `usvData` into one
                        // datagram in that order, leaving out any null piece. If all three are
                        // null, `sendData` is empty and is still passed to Send.
                        System.Collections.Generic.List<byte> arrayBytes = new List<byte>();
                        if (str != null)
                        {
                            byte[] ggaDataTemp = Encoding.Default.GetBytes(str + '\r' + '\n');
                            arrayBytes.AddRange(ggaDataTemp);
                        }
                        if (waveData != null)
                        {
                            arrayBytes.AddRange(waveData);
                        }
                        if (usvData != null)
                        {
                            arrayBytes.AddRange(usvData);
                        }
                        byte[] sendData = arrayBytes.ToArray();
                        surveyOutFormat.UdpClient.Send(sendData, sendData.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.HDSFIX:
                        // Sends just the decimal index and CRLF; for example, CurIndex 42 becomes
                        // the bytes of "42\r\n".
                        data = "" + CurIndex + "" + "\r\n" + "";
                        byte[] hdsfix = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(hdsfix, hdsfix.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.xyhzdss:
                        data = FormatDistanceLine(o, surveyOutFormat.SelectMode);
                        byte[] ser = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(ser, ser.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.xyhz:
                        data = FormatPositionLine(o, surveyOutFormat.SelectMode);
                        byte[] xyhz = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(xyhz, xyhz.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.txyzh:
                        data = FormatTimedPositionLine(o, surveyOutFormat.SelectMode);
                        byte[] txyzh = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(txyzh, txyzh.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.Connect:
                        // Fixed text, independent of `str`, `o` and `CurIndex`.
                        data = "Connect";
                        byte[] connect = Encoding.Default.GetBytes(data + '\r' + '\n');
                        surveyOutFormat.UdpClient.Send(connect, connect.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GGAOffset:
                        // GGAOffset needs `str`, because its payload is `str` rewritten by
                        // ShiftPositionToTransducer; no CRLF is appended afterwards.
                        if (str == null)
                        {
                            continue;
                        }
                        data = ShiftPositionToTransducer(str);
                        byte[] ggaOffsetData = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(ggaOffsetData, ggaOffsetData.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.USV:
                        // USV forwards the `usvData` bytes unchanged, with no encoding step and no
                        // terminator.
                        if (usvData == null)
                        {
                            continue;
                        }
                        byte[] vData = usvData;
                        surveyOutFormat.UdpClient.Send(vData, vData.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.EA440:
                        // EA440 is formatted from `o` and `CurIndex`; the entry's SelectMode plays
                        // no part.
                        data = FormatGeodeticLine(o, CurIndex);
                        byte[] ea440 = Encoding.Default.GetBytes(data);
                        surveyOutFormat.UdpClient.Send(ea440, ea440.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GGAOri:
                        // GGAOri passes `str` through unchanged except for the CRLF added below.
                        if (str == null)
                        {
                            continue;
                        }
                        byte[] ggaData = Encoding.Default.GetBytes(str + '\r' + '\n');
                        surveyOutFormat.UdpClient.Send(ggaData, ggaData.Length, surveyOutFormat.SendPoint);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.Wave:
                        // Wave forwards the raw `waveData` bytes and is skipped while that buffer
                        // is null.
                        if (waveData == null)
                        {
                            continue;
                        }
                        byte[] wData = waveData;
                        surveyOutFormat.UdpClient.Send(wData, wData.Length, surveyOutFormat.SendPoint);
                        break;
                    // custom and any format not listed here send nothing over UDP, and `continue`
                    // also skips `OnUdpOutput`.
                    case SingleSurvey.Controls.OutPutFormat.custom:
                        continue;
                    default:
                        continue;
                }
                // Reached only through a `break`, after Send returned. An exception thrown by Send
                // leaves the method before this callback and before the serial pass.
                OnUdpOutput(surveyOutFormat);
            }
            // Serial pass over the same list. An entry with both a UdpClient and a CurSerialPort
            // gets its payload on both transports.
            foreach (SingleSurvey.Controls.OutPortFormat surveyOutFormat in outPortFormats)
            {
                // Declared per iteration and shared by the byte-array cases below.
                byte[] sent;
                List<byte> arrayBytes;
                if (surveyOutFormat.CurSerialPort == null)
                {
                    continue;
                }
                SingleSurvey.Controls.OutPutFormat outF = surveyOutFormat.OutFormat;
                switch (outF)
                {
                    case SingleSurvey.Controls.OutPutFormat.GGAOffset:
                        if (str == null)
                        {
                            continue;
                        }
                        // String writes go through SerialPort.Write(string), which encodes with
                        // the port's own Encoding property rather than Encoding.Default as the UDP
                        // pass does.
                        surveyOutFormat.CurSerialPort.Write(ShiftPositionToTransducer(str));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.All:
                        // Same composition as the UDP All case: `str` plus CRLF, then wave bytes,
                        // then USV bytes, with null pieces left out.
                        arrayBytes = new List<byte>();
                        if (str != null)
                        {
                            byte[] ggaDataTemp = Encoding.Default.GetBytes(str + '\r' + '\n');
                            arrayBytes.AddRange(ggaDataTemp);
                        }
                        if (waveData != null)
                        {
                            arrayBytes.AddRange(waveData);
                        }
                        if (usvData != null)
                        {
                            arrayBytes.AddRange(usvData);
                        }
                        byte[] sendData = arrayBytes.ToArray();
                        // The byte overload writes the buffer exactly, so no port encoding applies
                        // to the already-encoded text.
                        surveyOutFormat.CurSerialPort.Write(sendData, 0, sendData.Length);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.Wave:
                        if (waveData == null)
                        {
                            continue;
                        }
                        // Raw wave bytes go out unchanged; a null buffer skips the entry and its
                        // callback.
                        sent = waveData;
                        surveyOutFormat.CurSerialPort.Write(sent, 0, sent.Length);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.EA440:
                        // EA440 has no null check on its inputs; the helper alone decides what `o`
                        // yields.
                        surveyOutFormat.CurSerialPort.Write(FormatGeodeticLine(o, CurIndex));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GGAOri:
                        if (str == null)
                        {
                            continue;
                        }
                        // The serial copy of GGAOri carries the same CRLF ending as the UDP copy.
                        surveyOutFormat.CurSerialPort.Write(str + '\r' + '\n');
                        break;
                    case SingleSurvey.Controls.OutPutFormat.USV:
                        if (usvData == null)
                        {
                            continue;
                        }
                        // USV bytes are forwarded verbatim, as in the UDP pass.
                        sent = usvData;
                        surveyOutFormat.CurSerialPort.Write(sent, 0, sent.Length);
                        break;
                    case SingleSurvey.Controls.OutPutFormat.Connect:
                        // Same fixed text and ending as the UDP Connect case.
                        surveyOutFormat.CurSerialPort.Write("Connect" + "\r\n");
                        break;
                    case SingleSurvey.Controls.OutPutFormat.txyzh:
                        surveyOutFormat.CurSerialPort.Write(FormatTimedPositionLine(o, surveyOutFormat.SelectMode));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.HDSFIX:
                        // Same "index plus CRLF" text as the UDP HDSFIX case.
                        surveyOutFormat.CurSerialPort.Write("" + CurIndex + "" + "\r\n" + "");
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GXY:
                        surveyOutFormat.CurSerialPort.Write(BuildPositionSentence(o));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.RMC:
                        // On the serial side RMC checks only that `str` is non-null; IsUseRMC is
                        // not consulted here.
                        if (str == null)
                        {
                            continue;
                        }
                        surveyOutFormat.CurSerialPort.Write(str + '\r' + '\n');
                        break;
                    case SingleSurvey.Controls.OutPutFormat.xyhzdss:
                        // Like the other helper-based cases, the helper's return value is written
                        // without adding a terminator.
                        surveyOutFormat.CurSerialPort.Write(FormatDistanceLine(o, surveyOutFormat.SelectMode));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.GGU:
                        surveyOutFormat.CurSerialPort.Write(BuildAltPositionSentence(o));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.xyhz:
                        surveyOutFormat.CurSerialPort.Write(FormatPositionLine(o, surveyOutFormat.SelectMode));
                        break;
                    case SingleSurvey.Controls.OutPutFormat.xyhzv:
                        surveyOutFormat.CurSerialPort.Write(FormatHeadingLine(o, CurIndex, lastSpeed));
                        break;
                    // custom and unlisted formats write nothing, and `OnSerialOutput` is skipped.
                    case SingleSurvey.Controls.OutPutFormat.custom:
                        continue;
                    default:
                        continue;
                }
                // Called only after Write returned for this entry, mirroring `OnUdpOutput` in the
                // first pass.
                OnSerialOutput(surveyOutFormat);
            }
        }
    }
}
