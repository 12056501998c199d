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
        /// Reads the connection settings from one section into DFPorts. It uses the same keys that
        /// SavePortsParam writes, so a key renamed on one side must be renamed on the other. It
        /// returns true whenever it returns normally.
        /// </summary>
        private static bool ReadPortsParam(object iniclass, object section)
        {
            bool result;
            // These first four reads are outside the try block. An exception here propagates to
            // the caller before any address, port or mode is read.
            f8L1ZxJ84Au4VF2dBrN(DFPorts, t0WRLdm1AcFL4ipCevG(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2956))));
            // The sounder type is stored as its integer value (see SavePortsParam), so it is cast
            // back to SVPType here. An integer with no named member still casts without error.
            DFPorts.SounderVName = (SVPType)cvnKgQmwR0OdKpBKAkJ(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2986)));
            cWvGlKJkE6qe98Z6Gmf(DFPorts, cvnKgQmwR0OdKpBKAkJ(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3014))));
            Lnc9OXJQWJAPZY8gwT4(DFPorts, IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3040)));
            try
            {
                // A failure anywhere from here to the end of the try block stops the remaining
                // assignments. The fields not yet reached keep their earlier values, and the
                // method still returns true.
                DFPorts.DFLocalIPAdress = (IPAddress)NUtvxEJmaTSlMUug0ZY(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3058)));
                DFPorts.DFRemoteIPAdress = (IPAddress)NUtvxEJmaTSlMUug0ZY(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3092)));
                DFPorts.DFControlPort = cvnKgQmwR0OdKpBKAkJ(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3128)));
                DFPorts.DFDataPort = cvnKgQmwR0OdKpBKAkJ(IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3158)));
                DFPorts.selectMode = (string)IGRwAFm8FCn5NyLgYdw(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3182));
            }
            catch
            {
            }
            result = true;
            return result;
        }

        /// <summary>
        /// Kept out of line so that it stays a separate frame in the call stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DFSaveParam(string filePath)
        {
            bool result = false;
            HCollector.FunctionClass.INIClass iniclass;
            DirectoryInfo directory = new DirectoryInfo((string)WL0k07JJd8TowLpMbjQ(filePath, Mx8DiRQCYlNPk9KWpDF(3206)));
            V6FymQJRuwuW08vYDPI(directory);
            // The same path expression is given to the INI object on the next line, so this call
            // and the writes that follow act on one file.
            Sdrb0sJ5QCWC4MFuZiV(MvRrnsQzaA7gr5fp5D8(filePath, Mx8DiRQCYlNPk9KWpDF(812), NVkiwBXnCK), "");
            iniclass = new HCollector.FunctionClass.INIClass((string)MvRrnsQzaA7gr5fp5D8(filePath, Mx8DiRQCYlNPk9KWpDF(812), NVkiwBXnCK));
            // The time stamp takes the current local time once, so all of its parts come from the
            // same instant.
            DateTime now = Occ4CSJcowEuCnxvIAE();
            string format = (string)Mx8DiRQCYlNPk9KWpDF(88);
            // The parts are joined in this order: year, month, day, a separator, hour, minute,
            // second. Each number uses the same format string, so the stamp sorts in time order
            // only if that format gives each part a fixed width.
            string timeStamp = (string)xw6Y96JA0g3Xp37LSbG(new string[]
            {
                now.Year.ToString(format),
                now.Month.ToString(format),
                now.Day.ToString(format),
                (string)Mx8DiRQCYlNPk9KWpDF(3226),
                now.Hour.ToString(format),
                now.Minute.ToString(format),
                now.Second.ToString(format)
            });
            // These two header keys go first, into the same section, before the setting sections
            // are written.
            umRelfJW7ieAO4efusV(iniclass, Mx8DiRQCYlNPk9KWpDF(818), Mx8DiRQCYlNPk9KWpDF(834), fbZiJeHaRU);
            umRelfJW7ieAO4efusV(iniclass, Mx8DiRQCYlNPk9KWpDF(818), Mx8DiRQCYlNPk9KWpDF(3232), timeStamp);
            // Each following call writes one named section. They are independent of each other,
            // but a failure in one leaves the sections after it unwritten.
            sYHr1qJ2scCHa9ItAkN(iniclass, Mx8DiRQCYlNPk9KWpDF(860));
            AErdxVJ1pRG8C6mkdvb(iniclass, Mx8DiRQCYlNPk9KWpDF(882));
            YDJgllJvxAmqE6VIB0p(iniclass, Mx8DiRQCYlNPk9KWpDF(908));
            J6GfiXJDTX4w5m2fdQC(iniclass, Mx8DiRQCYlNPk9KWpDF(940));
            x0JcqXJOL8WpjIyJluA(iniclass, Mx8DiRQCYlNPk9KWpDF(970));
            nfuvbsJw9t8O6Q1nSv9(iniclass, Mx8DiRQCYlNPk9KWpDF(1000));
            NMbWpJJs0G1BA7Onm66(iniclass, Mx8DiRQCYlNPk9KWpDF(1022));
            murTCMJZ36urF3vmPE9(iniclass, Mx8DiRQCYlNPk9KWpDF(1040));
            result = true;
            return result;
        }

        /// <summary>
        /// Writes every DFControlCMD0 setting as text into one section. It always returns true. An
        /// exception from any write escapes and leaves the section partly written.
        /// </summary>
        private static bool SaveControlParam(object iniclass, object section)
        {
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1918), v19aD2JKweGTbmT4lgU(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1950), rpigWAmdxAP1MGtXLFN(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1992), VNWhcKJjSo3c2D8nSra(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2012), jGryxSJpW7TIAntqOeU(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2036), kklOnWJeLXHJmrgcWWm(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2050), eHHEyJJ0wB5jJN9LGfX(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2074), elOPRJJPSStUf3fQURc(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2106), WaM4uNJLsayiHil1jy0(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2144), K3wfF4JTCJRZ8RjoxBw(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2186), orYT50JnR93TKpSGcje(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2218), MejZTjJdEEluqT7RldA(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2260), e8uG6KJMlELrNoC1qHE(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2296), IbpOOxmtpeZmoGE0CQk(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2320), EnvkX5JN6DwIUvYk3f4(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2346), uRgg6kJrMqO69O38NLI(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2362), L44Vf8JHuWes8BIZbWS(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2388), KO8ShrJSQCypjcUZVHa(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2420), HUtqfOJgCMZB0SmKHgs(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2446), odm5cGJ9b4U9uciBfpS(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2474), CoRyKKJqJSMpwaAltg7(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2520), lNj6hMmEHkVoKLUFDin(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2544), PMX9JSJ4jvLpfybogKG(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2570), OTfetXJVSn9ZRtwX7O0(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2586), Mp94b5JojhZmIdkh7bH(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2612), Wqa7UYJth5doOZDu6t2(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2644), HPSeM4JYxq9wbOTEfit(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2670), MEL1bBJxwFU4MqBnEDK(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2698), AK3NdCJiJAO1lrmFg8c(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2744), BLrZxUJ3B37Bpo0HfTB(DFControlCMD0).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2774), T280g6JfE0Yx0jaGbyU(DFControlCMD0).ToString());
            // These four values are written as integers rather than as their names, so the file
            // stays valid only while the numeric values keep their meaning.
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2804), ((int)N0nFGUJ6HSKwNsOwUOD(DFControlCMD0)).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2840), ((int)AkkvPlJaUoo8d2UKNYu(DFControlCMD0)).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2876), ((int)OMc4f0JyKPSA5hwisJy(DFControlCMD0)).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2916), ((int)kAvs1KJEvRn1CpePZyI(DFControlCMD0)).ToString());
            return true;
        }

        /// <summary>
        /// Writes DFPorts under the same keys that ReadPortsParam reads back. The order of the
        /// writes does not matter, but the set of keys and the value formats must match the reader.
        /// </summary>
        private static bool SavePortsParam(object iniclass, object section)
        {
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2956), Y4tSCtJbL0fdclpvYS5(DFPorts).ToString());
            // The enum is written as its integer value, so renaming members does not change the
            // file, but renumbering them does.
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(2986), ((int)DFPorts.SounderVName).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3014), lolobLJFI0xqNiDwyu6(DFPorts).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3040), IKju0pJlwqH99B5LSoZ(DFPorts));
            // A null address throws here, and the keys after it are not written.
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3058), DFPorts.DFLocalIPAdress.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3092), DFPorts.DFRemoteIPAdress.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3128), DFPorts.DFControlPort.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3158), DFPorts.DFDataPort.ToString());
            // Calling ToString on selectMode throws if it is null. The reader casts this key
            // straight back to string.
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(3182), DFPorts.selectMode.ToString());
            return true;
        }

        /// <summary>
        /// Writes the automatic-control settings. Flags are written with bool.ToString, which gives
        /// "True" or "False", so any reader must accept those words.
        /// </summary>
        private static bool SaveAutoControlParam(object iniclass, object section)
        {
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1308), DFAutoControl.IsAutoPowerH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1336), DFAutoControl.IsAutoPowerL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1364), DFAutoControl.IsAutoGainTVGBH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1398), DFAutoControl.IsAutoGainTVGBL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1432), DFAutoControl.IsAutoThresholdH.ToString());
            // This call and the others between the Is… flags store the values that go with each
            // flag. They are written next to their flag so each pair stays together in the
            // section.
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1468), BkHUCHJI38HOVo4gtdK(DFAutoControl).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1492), DFAutoControl.IsAutoThresholdL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1528), uqT12UJuua9sS37RqiS(DFAutoControl).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1552), IhJo2hmpnRTQe4JuaY6(DFAutoControl).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1582), FI8uilm07385dl7CdBD(DFAutoControl).ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1610), DFAutoControl.ErrorValueNumH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1642), DFAutoControl.ErrorValueNumL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1674), DFAutoControl.TrackSpeedH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1700), DFAutoControl.TrackSpeedL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1726), DFAutoControl.IsPercentageGateH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1764), DFAutoControl.PercentageGateH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1798), DFAutoControl.ValueGateH.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1822), DFAutoControl.IsPercentageGateL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1860), DFAutoControl.PercentageGateL.ToString());
            umRelfJW7ieAO4efusV(iniclass, section, Mx8DiRQCYlNPk9KWpDF(1894), DFAutoControl.ValueGateL.ToString());
            return true;
        }
    }
}
