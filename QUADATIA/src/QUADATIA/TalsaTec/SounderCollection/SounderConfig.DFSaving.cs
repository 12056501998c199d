/*
 * Saves the DF sounder settings to an INI file and reads the port settings back. DFSaveParam
 * creates the target directory and resets the settings file. It then stamps the file with the
 * model name and the current time and passes the same INI object to one writer per section. Each
 * writer turns values from shared static state (DFControlCMD0, DFPorts or DFAutoControl) into text
 * under its own keys. ReadPortsParam mirrors SavePortsParam with the same key ids in the same
 * order, so changing a key in one means changing it in the other.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        /// <summary>
        /// Loads the port settings from the given INI section into DFPorts. It uses the key ids
        /// that SavePortsParam writes, so a file saved by this class reads back field for field. It
        /// returns true whenever it returns; errors in the first four reads propagate to the
        /// caller.
        /// </summary>
        private static bool ReadPortsParam(object iniclass, object section)
        {
            bool result;
            // SavePortsParam stores this flag through bool.ToString, so ToBool receives the text
            // produced by that call.
            SetIsUseSounderV(DFPorts, ToBool(ReadIniString(iniclass, section, GetString(2956))));
            // The value is written as its integer form and parsed back with ToInt32 before the
            // cast, so the enum round-trips through its number rather than its name.
            DFPorts.SounderVName = (SVPType)ToInt32(ReadIniString(iniclass, section, GetString(2986)));
            SetSVPBaudrate(DFPorts, ToInt32(ReadIniString(iniclass, section, GetString(3014))));
            SetSVPPort(DFPorts, ReadIniString(iniclass, section, GetString(3040)));
            // The network fields are read in order inside this block. If any read, parse or
            // conversion throws, the remaining assignments are skipped and those fields keep their
            // current values. For example, if the local address fails to parse, the remote
            // address, both ports and the mode stay unchanged, and the method still returns true.
            try
            {
                DFPorts.DFLocalIPAdress = (IPAddress)ParseIPAddress(ReadIniString(iniclass, section, GetString(3058)));
                DFPorts.DFRemoteIPAdress = (IPAddress)ParseIPAddress(ReadIniString(iniclass, section, GetString(3092)));
                DFPorts.DFControlPort = ToInt32(ReadIniString(iniclass, section, GetString(3128)));
                DFPorts.DFDataPort = ToInt32(ReadIniString(iniclass, section, GetString(3158)));
                DFPorts.selectMode = (string)ReadIniString(iniclass, section, GetString(3182));
            }
            catch
            {
            }
            // Reached both after a full read and after an exception in the network block, so
            // callers cannot tell the two apart from the result.
            result = true;
            return result;
        }

        /// <summary>
        /// Writes a complete settings file under filePath and returns true once every section is
        /// written. Any failure in directory creation, file writing or a section writer propagates
        /// as an exception rather than a false result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DFSaveParam(string filePath)
        {
            bool result = false;
            HCollector.FunctionClass.INIClass iniclass;
            // The directory comes from filePath joined with one string, while the file path below
            // joins filePath, another string and settingsFileName. The two are built separately.
            DirectoryInfo directory = new DirectoryInfo((string)ConcatTwo(filePath, GetString(3206)));
            CreateDirectory(directory);
            // The file is first written with empty text, so the INI writes that follow start from
            // that empty content.
            WriteAllText(Concat(filePath, GetString(812), settingsFileName), "");
            iniclass = new HCollector.FunctionClass.INIClass((string)Concat(filePath, GetString(812), settingsFileName));
            // The clock is read once so that all six parts of the stamp come from the same moment.
            // Separate reads could mix, for example, the date of one day with the time 00:00:00 of
            // the next.
            DateTime now = GetNow();
            string format = (string)GetString(88);
            // Each date and time part is formatted on its own with the same format string. The
            // date parts and the time parts are joined around a separator string.
            string timeStamp = (string)ConcatAll(new string[]
            {
                now.Year.ToString(format),
                now.Month.ToString(format),
                now.Day.ToString(format),
                (string)GetString(3226),
                now.Hour.ToString(format),
                now.Minute.ToString(format),
                now.Second.ToString(format)
            });
            // The model name and the timestamp share one header section, written before the
            // parameter sections.
            WriteIniValue(iniclass, GetString(818), GetString(834), modelName);
            WriteIniValue(iniclass, GetString(818), GetString(3232), timeStamp);
            // Each section writer gets its own section name but the same INI object. The calls are
            // independent writes into the one file.
            SaveDFSounderConfig(iniclass, GetString(860));
            SaveAutoControlParam(iniclass, GetString(882));
            SaveControlParam(iniclass, GetString(908));
            SavePortsParam(iniclass, GetString(940));
            SaveShowParam(iniclass, GetString(970));
            SaveColorScheme(iniclass, GetString(1000));
            SaveMarkSet(iniclass, GetString(1022));
            SaveOutput(iniclass, GetString(1040));
            result = true;
            return result;
        }

        /// <summary>
        /// Copies every control value held in DFControlCMD0 into the section, one key per getter,
        /// and always returns true.
        /// </summary>
        private static bool SaveControlParam(object iniclass, object section)
        {
            WriteIniValue(iniclass, section, GetString(1918), GetControlCommand(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(1950), GetSounderChannelModle(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(1992), GetPingRate(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2012), GetSoundSpeed(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2036), GetRange(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2050), GetValidRange(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2074), GetTrackGateRatio(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2106), GetShallowWaterAlarm(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2144), GetCalibratePlateDepth(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2186), GetCalibrateWidth(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2218), GetUPDataControlSwitch(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2260), GetParasResetSwitch(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2296), GetFrequencyH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2320), GetPulseWidthH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2346), GetPowerH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2362), GetGainManualH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2388), GetGainTVGKH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2420), GetGainTVGBH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2446), GetPowerAbsorbSwitchH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2474), GetElectricDetectSwitchH(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2520), GetFrequencyL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2544), GetPulseWidthL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2570), GetPowerL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2586), GetGainManualL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2612), GetGainTVGKL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2644), GetGainTVGBL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2670), GetPowerAbsorbSwitchL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2698), GetElectricDetectSwitchL(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2744), GetLastPingDepth(DFControlCMD0).ToString());
            WriteIniValue(iniclass, section, GetString(2774), GetRawDataUpload(DFControlCMD0).ToString());
            // These four values are cast to int first, so the stored text is the numeric value
            // instead of what ToString on the original type would give.
            WriteIniValue(iniclass, section, GetString(2804), ((int)GetPulseWidthModleL(DFControlCMD0)).ToString());
            WriteIniValue(iniclass, section, GetString(2840), ((int)GetPulseWidthModleH(DFControlCMD0)).ToString());
            WriteIniValue(iniclass, section, GetString(2876), ((int)GetAutoControlOptionL(DFControlCMD0)).ToString());
            WriteIniValue(iniclass, section, GetString(2916), ((int)GetAutoControlOptionH(DFControlCMD0)).ToString());
            return true;
        }

        /// <summary>
        /// Writes the DFPorts values under the same key ids that ReadPortsParam reads, in the same
        /// order.
        /// </summary>
        private static bool SavePortsParam(object iniclass, object section)
        {
            WriteIniValue(iniclass, section, GetString(2956), GetIsUseSounderV(DFPorts).ToString());
            // Stored as an int so that ReadPortsParam can rebuild it with ToInt32 and a cast back
            // to SVPType.
            WriteIniValue(iniclass, section, GetString(2986), ((int)DFPorts.SounderVName).ToString());
            WriteIniValue(iniclass, section, GetString(3014), GetSVPBaudrate(DFPorts).ToString());
            WriteIniValue(iniclass, section, GetString(3040), GetSVPPort(DFPorts));
            // Addresses are stored in their ToString form and are parsed back by ParseIPAddress on
            // load.
            WriteIniValue(iniclass, section, GetString(3058), DFPorts.DFLocalIPAdress.ToString());
            WriteIniValue(iniclass, section, GetString(3092), DFPorts.DFRemoteIPAdress.ToString());
            WriteIniValue(iniclass, section, GetString(3128), DFPorts.DFControlPort.ToString());
            WriteIniValue(iniclass, section, GetString(3158), DFPorts.DFDataPort.ToString());
            WriteIniValue(iniclass, section, GetString(3182), DFPorts.selectMode.ToString());
            return true;
        }

        /// <summary>
        /// Copies the DFAutoControl settings into the section, mixing direct property reads with
        /// getter helpers, and always returns true.
        /// </summary>
        private static bool SaveAutoControlParam(object iniclass, object section)
        {
            WriteIniValue(iniclass, section, GetString(1308), DFAutoControl.IsAutoPowerH.ToString());
            WriteIniValue(iniclass, section, GetString(1336), DFAutoControl.IsAutoPowerL.ToString());
            WriteIniValue(iniclass, section, GetString(1364), DFAutoControl.IsAutoGainTVGBH.ToString());
            WriteIniValue(iniclass, section, GetString(1398), DFAutoControl.IsAutoGainTVGBL.ToString());
            WriteIniValue(iniclass, section, GetString(1432), DFAutoControl.IsAutoThresholdH.ToString());
            WriteIniValue(iniclass, section, GetString(1468), GetThresholdH(DFAutoControl).ToString());
            WriteIniValue(iniclass, section, GetString(1492), DFAutoControl.IsAutoThresholdL.ToString());
            WriteIniValue(iniclass, section, GetString(1528), GetThresholdL(DFAutoControl).ToString());
            WriteIniValue(iniclass, section, GetString(1552), GetHighBlindZone(DFAutoControl).ToString());
            WriteIniValue(iniclass, section, GetString(1582), GetLowBlindZone(DFAutoControl).ToString());
            WriteIniValue(iniclass, section, GetString(1610), DFAutoControl.ErrorValueNumH.ToString());
            WriteIniValue(iniclass, section, GetString(1642), DFAutoControl.ErrorValueNumL.ToString());
            WriteIniValue(iniclass, section, GetString(1674), DFAutoControl.TrackSpeedH.ToString());
            WriteIniValue(iniclass, section, GetString(1700), DFAutoControl.TrackSpeedL.ToString());
            // Both the percentage gate and the value gate are written for each channel together
            // with the flag, whatever the flag is. A later switch of the flag therefore finds both
            // values already saved.
            WriteIniValue(iniclass, section, GetString(1726), DFAutoControl.IsPercentageGateH.ToString());
            WriteIniValue(iniclass, section, GetString(1764), DFAutoControl.PercentageGateH.ToString());
            WriteIniValue(iniclass, section, GetString(1798), DFAutoControl.ValueGateH.ToString());
            WriteIniValue(iniclass, section, GetString(1822), DFAutoControl.IsPercentageGateL.ToString());
            WriteIniValue(iniclass, section, GetString(1860), DFAutoControl.PercentageGateL.ToString());
            WriteIniValue(iniclass, section, GetString(1894), DFAutoControl.ValueGateL.ToString());
            return true;
        }
    }
}
