// Stand-in for the network camera maker's SDK (its native library and the CHCNetSDK wrapper class the
// camera window calls). A device's SDK is not rebuilt: nothing goes to any address. Login gives a session
// for the address, port and user it is handed; live view and playback keep their state and draw nothing
// (no picture and no stream data come from a device, so a recording plays through at once and a download
// writes the bytes the device gives, none, and reports its position); PTZ commands are kept with the live
// view they were sent to. Only the members the camera window calls are here; the command values are this
// stand-in's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace HCameraFuction
{
    public class CHCNetSDK
    {
        // PTZ commands.
        public const uint TILT_UP = 1;
        public const uint TILT_DOWN = 2;
        public const uint ZOOM_IN = 3;
        public const uint ZOOM_OUT = 4;
        public const uint PAN_AUTO = 5;

        // Playback control codes: start, and the position (percent), played and total time (seconds) queries.
        public const uint NET_DVR_PLAYSTART = 1;
        public const uint NET_DVR_PLAYGETPOS = 13;
        public const uint NET_DVR_PLAYGETTIME = 14;
        public const uint NET_DVR_GETTOTALTIME = 17;

        // Error codes.
        public const uint NET_DVR_NOERROR = 0;
        public const uint NET_DVR_NOINIT = 1;
        public const uint NET_DVR_PARAMETER_ERROR = 2;
        public const uint NET_DVR_USER_NOT_LOGGED_IN = 3;
        public const uint NET_DVR_INVALID_HANDLE = 4;
        public const uint NET_DVR_ORDER_ERROR = 5;

        public delegate void REALDATACALLBACK(Int32 lRealHandle, UInt32 dwDataType, IntPtr pBuffer, UInt32 dwBufSize, IntPtr pUser);

        /// <summary>A login session.</summary>
        internal class Session
        {
            internal string Address;
            internal int Port;
            internal string UserName;
        }

        internal enum StreamKind { Live, Playback, Download }

        /// <summary>A live view, playback or download: what it was opened for and where it stands.</summary>
        internal class Stream
        {
            internal StreamKind Kind;
            internal int UserId;
            internal int Channel;
            internal string Name;
            internal string SavedFile;
            internal bool Started;
            internal int Position;
            internal uint LastControl;
            internal uint PtzCommand;
            internal bool PtzMoving;
            internal uint PtzSpeed;
        }

        private static readonly object sync = new object();
        private static bool initialized;
        private static uint lastError;
        private static int nextId;
        internal static readonly Dictionary<int, Session> Sessions = new Dictionary<int, Session>();
        internal static readonly Dictionary<int, Stream> Streams = new Dictionary<int, Stream>();

        public static bool NET_DVR_Init()
        {
            lock (sync)
            {
                initialized = true;
                return Succeed();
            }
        }

        public static bool NET_DVR_SetLogToFile(int nLogLevel, string strLogDir, bool bAutoDel)
        {
            lock (sync)
            {
                return initialized ? Succeed() : Fail(NET_DVR_NOINIT);
            }
        }

        public static uint NET_DVR_GetLastError()
        {
            return lastError;
        }

        public static int NET_DVR_Login_V30(string sDVRIP, int wDVRPort, string sUserName, string sPassword, ref NET_DVR_DEVICEINFO_V30 lpDeviceInfo)
        {
            lock (sync)
            {
                if (!initialized)
                    return FailId(NET_DVR_NOINIT);
                if (string.IsNullOrEmpty(sDVRIP) || wDVRPort <= 0 || string.IsNullOrEmpty(sUserName))
                    return FailId(NET_DVR_PARAMETER_ERROR);
                int id = nextId++;
                Sessions[id] = new Session { Address = sDVRIP, Port = wDVRPort, UserName = sUserName };
                Succeed();
                return id;
            }
        }

        public static int NET_DVR_RealPlay_V40(int iUserID, ref NET_DVR_PREVIEWINFO lpPreviewInfo, REALDATACALLBACK fRealDataCallBack_V30, IntPtr pUser)
        {
            return Open(iUserID, new Stream { Kind = StreamKind.Live, Channel = lpPreviewInfo.lChannel, Started = true });
        }

        public static bool NET_DVR_StopRealPlay(int iRealHandle)
        {
            return Close(iRealHandle, StreamKind.Live);
        }

        public static bool NET_DVR_PTZControlWithSpeed(int lRealHandle, uint dwPTZCommand, uint dwStop, uint dwSpeed)
        {
            lock (sync)
            {
                Stream stream = Find(lRealHandle, StreamKind.Live);
                if (stream == null)
                    return false;
                stream.PtzCommand = dwPTZCommand;
                stream.PtzMoving = dwStop == 0;
                stream.PtzSpeed = dwSpeed;
                return Succeed();
            }
        }

        public static int NET_DVR_PlayBackByName(int lUserID, string sPlayBackFileName, IntPtr hWnd)
        {
            if (string.IsNullOrEmpty(sPlayBackFileName))
                return FailId(NET_DVR_PARAMETER_ERROR);
            return Open(lUserID, new Stream { Kind = StreamKind.Playback, Name = sPlayBackFileName });
        }

        public static int NET_DVR_GetFileByName(int lUserID, string sDVRFileName, string sSavedFileName)
        {
            if (string.IsNullOrEmpty(sDVRFileName) || string.IsNullOrEmpty(sSavedFileName))
                return FailId(NET_DVR_PARAMETER_ERROR);
            return Open(lUserID, new Stream { Kind = StreamKind.Download, Name = sDVRFileName, SavedFile = sSavedFileName });
        }

        public static int NET_DVR_GetFileByTime_V40(int lUserID, string sSavedFileName, ref NET_DVR_PLAYCOND pDownloadCond)
        {
            if (string.IsNullOrEmpty(sSavedFileName))
                return FailId(NET_DVR_PARAMETER_ERROR);
            return Open(lUserID, new Stream { Kind = StreamKind.Download, Channel = (int)pDownloadCond.dwChannel, SavedFile = sSavedFileName });
        }

        /// <summary>
        /// Controls a playback or download. Starting a download writes the recording's bytes to its file;
        /// the queries write their answer (an int) to the output buffer.
        /// </summary>
        public static bool NET_DVR_PlayBackControl_V40(int lPlayHandle, uint dwControlCode, IntPtr lpInBuffer, uint dwInValue, IntPtr lpOutBuffer, ref uint lpOutValue)
        {
            lock (sync)
            {
                Stream stream;
                if (!Streams.TryGetValue(lPlayHandle, out stream) || stream.Kind == StreamKind.Live)
                    return Fail(NET_DVR_INVALID_HANDLE);
                switch (dwControlCode)
                {
                    case NET_DVR_PLAYSTART:
                        if (stream.Kind == StreamKind.Download)
                        {
                            try
                            {
                                File.WriteAllBytes(stream.SavedFile, new byte[0]);
                            }
                            catch (Exception)
                            {
                                return Fail(NET_DVR_PARAMETER_ERROR);
                            }
                        }
                        stream.Started = true;
                        stream.Position = 100;
                        break;
                    case NET_DVR_PLAYGETPOS:
                        return Answer(lpOutBuffer, stream.Position, ref lpOutValue);
                    case NET_DVR_PLAYGETTIME:
                    case NET_DVR_GETTOTALTIME:
                        return Answer(lpOutBuffer, 0, ref lpOutValue);
                    default:
                        if (!stream.Started)
                            return Fail(NET_DVR_ORDER_ERROR);
                        break;
                }
                stream.LastControl = dwControlCode;
                return Succeed();
            }
        }

        public static bool NET_DVR_StopPlayBack(int lPlayHandle)
        {
            return Close(lPlayHandle, StreamKind.Playback);
        }

        public static int NET_DVR_GetDownloadPos(int lFileHandle)
        {
            lock (sync)
            {
                Stream stream = Find(lFileHandle, StreamKind.Download);
                if (stream == null)
                    return -1;
                Succeed();
                return stream.Position;
            }
        }

        public static bool NET_DVR_StopGetFile(int lFileHandle)
        {
            return Close(lFileHandle, StreamKind.Download);
        }

        private static int Open(int userId, Stream stream)
        {
            lock (sync)
            {
                if (!initialized)
                    return FailId(NET_DVR_NOINIT);
                if (!Sessions.ContainsKey(userId))
                    return FailId(NET_DVR_USER_NOT_LOGGED_IN);
                stream.UserId = userId;
                int handle = nextId++;
                Streams[handle] = stream;
                Succeed();
                return handle;
            }
        }

        private static bool Close(int handle, StreamKind kind)
        {
            lock (sync)
            {
                if (Find(handle, kind) == null)
                    return false;
                Streams.Remove(handle);
                return Succeed();
            }
        }

        private static Stream Find(int handle, StreamKind kind)
        {
            Stream stream;
            if (Streams.TryGetValue(handle, out stream) && stream.Kind == kind)
                return stream;
            Fail(NET_DVR_INVALID_HANDLE);
            return null;
        }

        private static bool Answer(IntPtr buffer, int value, ref uint length)
        {
            if (buffer == IntPtr.Zero)
                return Fail(NET_DVR_PARAMETER_ERROR);
            Marshal.WriteInt32(buffer, value);
            length = 4;
            return Succeed();
        }

        private static bool Succeed()
        {
            lastError = NET_DVR_NOERROR;
            return true;
        }

        private static bool Fail(uint error)
        {
            lastError = error;
            return false;
        }

        private static int FailId(uint error)
        {
            lastError = error;
            return -1;
        }

        public struct NET_DVR_TIME
        {
            public uint dwYear;
            public uint dwMonth;
            public uint dwDay;
            public uint dwHour;
            public uint dwMinute;
            public uint dwSecond;
        }

        public struct NET_DVR_PLAYCOND
        {
            public uint dwChannel;
            public NET_DVR_TIME struStartTime;
            public NET_DVR_TIME struStopTime;
        }

        public struct NET_DVR_PREVIEWINFO
        {
            public int lChannel;
            public uint dwStreamType;
            public uint dwLinkMode;
            public IntPtr hPlayWnd;
            public bool bBlocked;
            public uint dwDisplayBufNum;
            public byte byProtoType;
            public byte byPreviewMode;
            public byte[] byStreamID;
        }

        // Settings the camera window declares and doesn't use.
        public struct NET_DVR_DEVICEINFO_V30 { }
        public struct NET_DVR_PTZPOS { }
        public struct NET_DVR_PTZSCOPE { }
        public struct NET_DVR_PRESET_NAME { }
        public struct NET_DVR_IPPARACFG_V40 { }
        public struct NET_DVR_GET_STREAM_UNION { }
        public struct NET_DVR_IPCHANINFO { }
    }
}
