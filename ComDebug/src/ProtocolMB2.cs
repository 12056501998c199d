/*
 * Drives a GPS receiver by writing text command lines through the inherited WriteLine, and turns
 * buffered satellite-view (GSV) sentences into entries in Msg.Ephemeris.Data. Configuration
 * methods build one command line per setting, and most logging methods start with an empty line
 * before their commands. Analyze runs only once the buffered nmeaGsvList batch is flagged
 * complete. It first drops the satellites of every constellation that appears in the batch, then
 * re-adds or updates each satellite under a PRN shifted by a per-constellation offset, so one
 * dictionary holds all systems without key clashes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA.CommunicationLibrary;
using System.Runtime.CompilerServices;
namespace ComDebug
{
	public class ProtocolMB2 : DeviceDriver.GpsDriver.ProtocolGpsBase
    {
		public ProtocolMB2(ICommunication comm)
		{
			// The base class uses Comm as its transport, so WriteLine depends on this assignment.
			Comm = comm;
		}

		#region DeviceDriver.GpsDriver.ProtocolGpsBase 成员
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool GetBoardInformation(ref QUADATIA.CommunicationLibrary.GpsInformation GpsInfo)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool GetBordInformationNoCmd(QUADATIA.CommunicationLibrary.GPSProperty GpsInfo, string firmware)
		{
			// Fills the shared board information without querying the device; InType and OutType
			// both take GpsDataType, and Sbas is set to true whatever the input says.
			base.Msg.GpsInformation.Data.Ecutoff = GpsInfo.EcutOff;
			base.Msg.GpsInformation.Data.InType = GpsInfo.GpsDataType;
			base.Msg.GpsInformation.Data.OutType = GpsInfo.GpsDataType;
			base.Msg.GpsInformation.Data.Firmware = firmware;
			base.Msg.GpsInformation.Data.Glonass = GpsInfo.SupportGLONASS;
			base.Msg.GpsInformation.Data.UseGlonass = GpsInfo.IsUseGLONASS;
			base.Msg.GpsInformation.Data.Sbas = true;
			base.Msg.GpsInformation.Data.Bd2 = GpsInfo.SupportBD2;
			base.Msg.GpsInformation.Data.UseBd2 = GpsInfo.IsUseBD2;
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LogClear()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LogPos(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
		{
			// With a log type other than TimerLog or DistanceLog, only this empty line is sent.
			WriteLine("");
			if (logType == LogType.TimerLog)
			{
				WriteLine("$GPGGA," + intervalSecond.ToString());
				WriteLine("$PDKSET,LOGPOS=" + intervalSecond.ToString() + ",TOFILE");
			}
			else if (logType == LogType.DistanceLog)
			{
				// Distance logging switches to RINEX output and turns position logging off, rather
				// than logging by distance.
				WriteLine("$PDKSET,RINEX=1");
				WriteLine("$PDKSET,LOGPOS=off");
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetEcutoff(int ecutoff)
		{
			// Produces, for example, "$INCFG,ELV,15,0" for an ecutoff of 15.
			WriteLine("$INCFG,ELV," + ecutoff.ToString() + ",0");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LogDateTime(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
		{
			WriteLine("");
			if (logType == LogType.TimerLog)
			{
			    // StopLog is handled here but not in LogPos, LogEphemeris or LogPdop.
			    WriteLine("$PDKSET,LOGDATETIME=" + intervalSecond.ToString() + ",TOFILE");
			}
			else if (logType == LogType.DistanceLog)
			{
			    WriteLine("$PDKSET,LOGDATETIME=off");
			}
			else if (logType == LogType.StopLog)
			{
			    WriteLine("$PDKSET,LOGDATETIME=stop");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte GetXorCheckSum(byte[] str)
		{
			int length = str.Length;
			// Seeding with the first byte means an empty array throws; bytes 0x41 and 0x42 give
			// 0x41 ^ 0x42 = 0x03.
			uint checkSum = str[0];
			for (int i = 1; i < length; i++)
			{
				checkSum ^= str[i];
			}
			return (byte)checkSum;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LogBasePos(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond, bool hold)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LogEphemeris(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
		{
			WriteLine("");
			if (logType == LogType.TimerLog)
			{
			    WriteLine("$PDKSET,LOGBINEPH=" + intervalSecond.ToString());
			}
			else if (logType == LogType.DistanceLog)
			{
			    WriteLine("$PDKSET,LOGBINEPH=off");
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LogPdop(QUADATIA.CommunicationLibrary.LogType logType, float intervalSecond)
		{
			WriteLine("");
			if (logType == LogType.TimerLog)
			{
			    WriteLine("$PDKSET,LOGPDOP=" + intervalSecond.ToString());
			}
			else if (logType == LogType.DistanceLog)
			{
			    WriteLine("$PDKSET,LOGPDOP=off");
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ResetRTK()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SetBase(BaseProperty baseProperty, ref string LastErrorString)
		{
            return true;
         }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetRefType(RefType newType)
		{
            // newType is ignored, and every call sends the same RINEX=0 line.
            WriteLine("$PDKSET,RINEX=0");        
          }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SetRover(RoverProperty roverProperty)
		{
			WriteLine("");
            // The command order is fixed: clear logs, optional GGA output, elevation cutoff, then
            // the GLONASS and BD2 switches. The method returns true without checking any reply.
            LogClear();
            if (roverProperty.GgaNeed)
            {
                WriteLine("$GPGGA," + roverProperty.GgaInterval);
            }
            SetEcutoff(roverProperty.ecutoff);
		    if (roverProperty.IsUsingGlonass)
            {
				WriteLine("$PDKSET,GLOASAV=ON");
			}
			else
			{
                WriteLine("$PDKSET,GLOASAV=OFF");
			}
			if (roverProperty.IsUsingBD2)
            {
                WriteLine("$PDKSET,BD2AV=ON");
			}
			else
			{
                WriteLine("$PDKSET,BD2AV=OFF");
			}
            return true;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool TestConnect()
		{
			return true;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Analyze()
		{
			// A non-empty buffer is not enough on its own; the complete flag must be set too. The
			// flag is cleared so the same batch is not parsed twice.
			if (nmeaGsvList.Count > 0 && this.IsNmeaGsvComplete)
			{
				IsNmeaGsvComplete = false;
				string[] nmeaGsvContent = null;
				if (nmeaGsvList.Count > 0)
				{
					nmeaGsvContent = new string[nmeaGsvList.Count];
					for (int i = 0; i < this.nmeaGsvList.Count; ++i)
					{
						nmeaGsvContent[i] = Encoding.ASCII.GetString(nmeaGsvList[i], 0, nmeaGsvList[i].Length);//byte[]转string
					}
					// The buffer is cleared before parsing, so sentences that arrive later start a
					// new batch.
					nmeaGsvList.Clear();
				}
				if (nmeaGsvContent != null)
				{
					// Old entries are removed before the new ones are added, so a satellite
					// missing from this batch drops out instead of lingering with stale values.
					RemoveOldSatellites(nmeaGsvContent);
					for (int i = 0; i < nmeaGsvContent.Length; i++) 
					{
	                    //$GPGPS,3,2,12,01,45,045,28,02,37,111,41,03,10,085,31,15,14,216,,28*50
						string[] vectorGsv = (nmeaGsvContent[i]).Split(",".ToCharArray());
						// Four header fields and one trailing field are excluded, and each
						// satellite takes four fields. The sample above splits into 21 fields,
						// giving (21-5)/4 = 4 satellites, read at indexes 4, 8, 12 and 16.
						int length = (vectorGsv.Length - 5) / 4;
						satellite oneSatellite;
						for (int j = 0; j < length; j++)
						{
							// A fresh object is created for each slot, so an added satellite never
							// shares an instance with another key.
							oneSatellite = new satellite();	
							if (vectorGsv[j * 4 + 4] == string.Empty)//若卫星PRN是空串  则SKIP
							{
								continue;
							}
							oneSatellite.Prn = (int)this.MyParse(vectorGsv[j * 4 + 4]);//PRN
							oneSatellite.Elevation = (int)this.MyParse(vectorGsv[j * 4 + 5]);//ELEVE
							oneSatellite.Azimuth = (int)this.MyParse(vectorGsv[j * 4 + 6]);//AZIMU
							oneSatellite.SignalToNoiseL1 = (int)this.MyParse(vectorGsv[j * 4 + 7]);//S/N

							// The talker prefix picks the PRN offset: GPS keeps its number,
							// GLONASS +200, GN +300, BD +400, SBAS +500 and QZSS +600. For
							// example, GLONASS 65 becomes key 265.
							if (nmeaGsvContent[i].StartsWith("$GPGSV"))//GPS卫星在1-99  000PRN加上偏差不用做修改
							{
							}
							else if (nmeaGsvContent[i].StartsWith("$QZGSV"))//QZSS 193-197
							{
								oneSatellite.Prn = oneSatellite.Prn + 600;
							}
							else if (nmeaGsvContent[i].StartsWith("$GLGSV"))//Glonass 65-96
							{
								oneSatellite.Prn = oneSatellite.Prn + 200;
							}
							else if (nmeaGsvContent[i].StartsWith("$GNGSV"))
							{
								oneSatellite.Prn = oneSatellite.Prn+300;
							}
							else if (nmeaGsvContent[i].StartsWith("$BDGSV"))//BD2 1～37
							{
								oneSatellite.Prn = oneSatellite.Prn + 400;
							}
							else if (nmeaGsvContent[i].StartsWith("$SBGSV"))//Sbas 151
							{
								oneSatellite.Prn = oneSatellite.Prn + 500;
							}
							// Existing entries are updated in place, keeping their other data;
							// only unknown PRNs get a new entry.
							if (this.Msg.Ephemeris.Data.ContainsKey(oneSatellite.Prn))
							{
								this.Msg.Ephemeris.Data[oneSatellite.Prn].Elevation = oneSatellite.Elevation;
								this.Msg.Ephemeris.Data[oneSatellite.Prn].Azimuth = oneSatellite.Azimuth;
								this.Msg.Ephemeris.Data[oneSatellite.Prn].SignalToNoiseL1 = oneSatellite.SignalToNoiseL1;
							}
							else
							{
								this.Msg.Ephemeris.Data.Add(oneSatellite.Prn, oneSatellite);
							}
						}
					}
					// Set after any parsed batch, even one where every slot was skipped.
					this.Msg.Ephemeris.GetNew = true;
				}
			}
			// The base analysis runs on every call, whether or not a GSV batch was processed.
			base.Analyze();
		}
	#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveOldSatellites(string[] nmeaGsvContent)
		{
			// Each prefix clears a fixed key range in its offset space, for example GLONASS
			// 265–296 and QZSS 793–797. A constellation absent from the batch keeps its entries.
			for (int i = 0; i < nmeaGsvContent.Length; i++)
			{
				if (nmeaGsvContent[i].StartsWith("$GPGSV"))
				{
					for (int m = 1; m <= 32; m++)
					{
						Msg.Ephemeris.Data.Remove(m);
					}
				}
				else if (nmeaGsvContent[i].StartsWith("$QZGSV"))
				{
					for (int m = 793; m <= 797; m++)
					{
						Msg.Ephemeris.Data.Remove(m);
					}
				}
				else if (nmeaGsvContent[i].StartsWith("$GLGSV"))
				{
					for (int m = 265; m <= 296; m++)
					{
						Msg.Ephemeris.Data.Remove(m);
					}
				}
				else if (nmeaGsvContent[i].StartsWith("$GNGSV"))
				{
					for (int m = 301; m <= 332; m++)
					{
						Msg.Ephemeris.Data.Remove(m);
					}
				}
				else if (nmeaGsvContent[i].StartsWith("$BDGSV"))
				{
					for (int m = 401; m <= 499; m++)
					{
						Msg.Ephemeris.Data.Remove(m);
					}
				}
				else if (nmeaGsvContent[i].StartsWith("$SBGSV"))
				{
					for (int m = 501; m <= 699; m++)
					{
						Msg.Ephemeris.Data.Remove(m);
					}
				}
			}
		}

}
}
