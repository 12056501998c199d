/*
 * Sends configured marker strings over UDP, moves an NMEA-style position from the GNSS antenna to
 * the transducer, relays $PZHD commands to the receiver and sets the clock from a pulse-per-second
 * signal. The PPS half works through shared state. OpenPPS attaches a pin-change handler that
 * stamps each pulse's tick count into ppsInfo, and a time-message handler that pairs incoming
 * times with that stamp. OpenPPS must run first, since nothing is paired until both handlers are
 * attached. A pulse and time less than a second apart are published to SurveyInfo.PPS and
 * HiMaxSys.PpsAdjustTime, and the clock is set once while ppsFlag is set.
 */
namespace SingleSurvey
{
    using Collector;
    using DeviceDriver.GpsDriver;
    using DeviceDriver.PPS;
    using HCollector.DataSturct;
    using HCollector.FunctionClass;
    using SingleSurvey.Controls;
    using Survey;
    using System;
    using System.IO.Ports;
    using System.Media;
    using System.Text;
    using QUADATIA.CommunicationLibrary;

    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Sends up to three separate datagrams to port.SendPoint, in the order marker 1, 2, 3. A
        /// marker whose string is empty is skipped, so the receiver may get anywhere from zero to
        /// three packets.
        /// </summary>
        private void OnUdpOutput(OutPortFormat port)
        {
            byte[] mark1 = Encoding.Default.GetBytes(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1 + "");
            byte[] mark2 = Encoding.Default.GetBytes(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2 + "");
            byte[] mark3 = Encoding.Default.GetBytes(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3 + "");
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1.Length != 0)
            {
                port.UdpClient.Send(mark1, mark1.Length, port.SendPoint);
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2.Length != 0)
            {
                port.UdpClient.Send(mark2, mark2.Length, port.SendPoint);
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3.Length != 0)
            {
                port.UdpClient.Send(mark3, mark3.Length, port.SendPoint);
            }
        }

        private string ShiftPositionToTransducer(string sentence)
        {
            // Fields 2 and 4 are read as latitude and longitude in ddmm.mmmm form. For example,
            // 3030.0 gives 30 degrees plus 30/60, which is 30.5 decimal degrees.
            string[] fields = sentence.Split(new char[] { ',' });
            double latDegrees = Math.Floor(Convert.ToDouble(fields[2]) / 100.0);
            double latitude = latDegrees + (Convert.ToDouble(fields[2]) - latDegrees * 100.0) / 60.0;
            double lonDegrees = Math.Floor(Convert.ToDouble(fields[4]) / 100.0);
            double longitude = lonDegrees + (Convert.ToDouble(fields[4]) - lonDegrees * 100.0) / 60.0;

            // The converter is built from the longitude, and the same instance is used for the
            // forward and reverse conversions.
            CoordConvert convert = new CoordConvert(longitude);
            PointXY point = convert.GpsToxy(latitude, longitude);
            DevicePosition position = HiMaxSys.ProjectTask.DevicePositionParam;
            // The antenna-to-transducer lever arm comes from the project's device positions. The Y
            // difference is applied to east and the X difference to north, so the device frame's X
            // is treated as north.
            double offsetY = position.GpsPosY - position.TransducerPosY;
            double offsetX = position.GpsPosX - position.TransducerPosX;
            point.dEast -= offsetY;
            point.dNorth -= offsetX;
            // Converts the shifted grid point back to geographic coordinates. dNorth then holds
            // the latitude and dEast the longitude, both in decimal degrees.
            PointXY corrected = convert.xyToGpsFull(point.dNorth, point.dEast);

            double newLatDegrees = Math.Floor(corrected.dNorth);
            double newLonDegrees = Math.Floor(corrected.dEast);
            // This reverses the parsing into ddmm form. For example, 30.5 gives 30*100 + 0.5*60 =
            // 3030.
            double value = newLatDegrees * 100.0 + (corrected.dNorth - newLatDegrees) * 60.0;
            fields[2] = value.ToString("");
            value = newLonDegrees * 100.0 + (corrected.dEast - newLonDegrees) * 60.0;
            fields[4] = value.ToString("");

            string result = "";
            string[] items = fields;
            // Joins every field back with commas, including the unchanged ones, then drops the
            // trailing comma.
            for (int index = 0; index < items.Length; index++)
            {
                string item = items[index];
                result = result + item + ",";
            }
            result = result.Substring(0, result.Length - 1);

            string[] parts = result.Split("".ToCharArray());
            byte[] body = Encoding.ASCII.GetBytes(parts[1]);
            byte checksum = this.XorChecksum(body, 0, body.Length);
            result = string.Concat(new string[] { "", parts[1], "", checksum.ToString("x2"), "" });
            return result;
        }

        /// <summary>
        /// Returns the XOR of length bytes starting at offset. For example, 0x41 ^ 0x42 = 0x03. The
        /// first byte seeds the result, so a length of 0 or 1 still returns data[offset].
        /// </summary>
        private byte XorChecksum(byte[] data, int offset, int length)
        {
            byte checksum = data[offset];
            for (int index = 1; index < length; index++)
            {
                checksum ^= data[index + offset];
            }
            return checksum;
        }

        /// <summary>
        /// Writes "$PZHD," plus the command to the GNSS port only when GetPzhdMessageType gives a
        /// nonzero type. That happens when the message has no $PZHD header, or when it has code 521
        /// or 511 without 501.
        /// </summary>
        private void ForwardPzhdCommand(string message, string command)
        {
            int type = 0;
            this.GetPzhdMessageType(message, out type);
            if (type != 0)
            {
                this.gps.Comm.Write("$PZHD," + command + Environment.NewLine);
            }
        }

        /// <summary>
        /// Type 1 means there is no header. Otherwise the codes are checked in the order 521, 511,
        /// 501, and each match overwrites the earlier one. So a message with 501 always ends as 0,
        /// one with both 521 and 511 ends as 3, and a header with none of the codes stays 0. The
        /// codes are searched only from the header's position onward.
        /// </summary>
        private void GetPzhdMessageType(string message, out int type)
        {
            type = 0;
            string header = "$PZHD,";
            string resetCode = "$PZHD,501";
            string secondCode = "$PZHD,521";
            string thirdCode = "$PZHD,511";
            int index = message.IndexOf(header);
            if (index == -1)
            {
                type = 1;
                return;
            }
            if (message.IndexOf(secondCode, index) != -1)
            {
                type = 2;
            }
            if (message.IndexOf(thirdCode, index) != -1)
            {
                type = 3;
            }
            if (message.IndexOf(resetCode, index) != -1)
            {
                type = 0;
            }
        }

        private string BytesToString(byte[] data)
        {
            StringBuilder builder = new StringBuilder();
            // Decodes with the system's default ANSI code page, not ASCII or UTF-8.
            builder.Append(Encoding.Default.GetString(data));
            return builder.ToString();
        }

        /// <summary>
        /// Returns true once a time source and a pulse source are attached. Any exception in either
        /// path goes to the shared catch, which beeps if device alarms are enabled.
        /// </summary>
        public bool OpenPPS()
        {
            bool flag = false;
            try
            {
                // When the time messages come from the GNSS port itself, the receiver's own PPS
                // message stream is used and no separate time device is opened.
                if (this.currentTask.DevicePPS.ZDAPort == this.currentTask.DeviceParasGNSS.PortName)
                {
                    this.gps.DataAnalyzer.Msg.PPS.GetNewData += new RealTimeDataEx<PPSInfo>.GetNewDataHandler(this.OnPpsTimeReceived);
                    if (this.currentTask.DevicePPS.PPSPort != "")
                    {
                        this.PPSPulseDevcie = new SerialPort();
                        this.PPSPulseDevcie.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
                        this.PPSPulseDevcie.PortName = this.currentTask.DevicePPS.PPSPort;
                        this.PPSPulseDevcie.BaudRate = this.currentTask.DevicePPS.PPSBaudRate;
                        this.PPSPulseDevcie.Open();
                        if (this.PPSPulseDevcie.IsOpen)
                        {
                            flag = true;
                        }
                        else
                        {
                            if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                            {
                                SystemSounds.Beep.Play();
                            }
                            flag = false;
                        }
                    }
                    else
                    {
                        ((SystemSerialPort)this.gps.Comm)._innerComm.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
                        flag = true;
                    }
                    return flag;
                }

                // When the time port differs from the GNSS port and is empty, there is no time
                // source, so PPS stays off.
                if (this.currentTask.DevicePPS.ZDAPort == "")
                {
                    return false;
                }

                this.PPSZDADevice = DeviceDriver.PPS.PPSZDAFactory.CreatePPSDevice(PPSType.ZDA);
                this.PPSZDADevice.DeviceSetting = this.currentTask.DevicePPS.ZDAPort + "," + this.currentTask.DevicePPS.ZDABaudRate.ToString();
                // Sets IsMessageMode to false on the time device before opening it.
                this.PPSZDADevice.IsMessageMode = false;
                this.PPSZDADevice.Open();
                if (!this.PPSZDADevice.CommDriver.IsOpen)
                {
                    if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                    {
                        SystemSounds.Beep.Play();
                    }
                    return false;
                }

                this.PPSZDADevice.DataAnalyzer.Msg.GetNewData += new PPSZDAProtocol.GetNewDataHandle(this.OnPpsTimeReceived);
                if (this.currentTask.DevicePPS.PPSPort != "")
                {
                    this.PPSPulseDevcie = new SerialPort();
                    this.PPSPulseDevcie.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
                    this.PPSPulseDevcie.PortName = this.currentTask.DevicePPS.PPSPort;
                    this.PPSPulseDevcie.BaudRate = this.currentTask.DevicePPS.PPSBaudRate;
                    this.PPSPulseDevcie.Open();
                    if (this.PPSPulseDevcie.IsOpen)
                    {
                        flag = true;
                    }
                    else
                    {
                        if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                        {
                            SystemSounds.Beep.Play();
                        }
                        flag = false;
                    }
                }
                else
                {
                    ((SystemSerialPort)this.PPSZDADevice.Comm)._innerComm.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
                    flag = true;
                }
            }
            catch
            {
                if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
                {
                    SystemSounds.Beep.Play();
                }
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Only the Ring line marks a pulse. Its tick count is the reference that OnPpsTimeReceived
        /// measures the time message's delay against.
        /// </summary>
        private void OnPpsPinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (e.EventType == SerialPinChange.Ring)
            {
                this.ppsInfo.Flag = Environment.TickCount;
                this.ppsInfo.Valid = true;
            }
        }

        private void OnPpsTimeReceived(PPSInfo info)
        {
            if (!this.ppsInfo.Valid || !info.Valid)
            {
                return;
            }
            // info.Flag is compared with the pulse's Environment.TickCount value, so both are
            // taken as milliseconds on the same clock. For example, a pulse at 5000 and a message
            // at 5300 give 300, which is accepted. A message at 6200 is rejected, as is one
            // stamped before the pulse.
            int elapsed = info.Flag - this.ppsInfo.Flag;
            if (elapsed < 0 || elapsed >= 1000)
            {
                return;
            }
            PPSInfo pulseInfo = new PPSInfo();
            pulseInfo.Valid = true;
            // The time is moved from receiver time into the configured display time zone by adding
            // whole or fractional hours.
            pulseInfo.Time = info.Time.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            pulseInfo.Flag = this.ppsInfo.Flag;
            SurveyInfo.PPS = pulseInfo;
            DateTime now = DateTime.Now;
            TimeSpan offset = now.Subtract(pulseInfo.Time);
            // Positive when the local clock is ahead of the pulse time.
            HiMaxSys.PpsAdjustTime = offset.TotalSeconds;
            if (!this.ppsFlag)
            {
                return;
            }
            try
            {
                // The clock is set to the pulse time plus the delay before the message arrived.
                // ppsFlag is cleared only after this succeeds, so a failure leaves it set and the
                // next valid pulse retries.
                SetLocalTime(SurveyInfo.PPS.Time.AddMilliseconds((double)elapsed));
                this.ppsFlag = false;
            }
            catch (Exception)
            {
            }
        }
    }
}
