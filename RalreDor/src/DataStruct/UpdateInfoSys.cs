/*
 * Holds process-wide update state in one lazily created instance: the server roots read from
 * settings, the chosen root, a build suffix, version status, patch and notice lists, and the cache
 * path. Reading UpgradeRootUrl or InformRootUrl first runs SetupBuild, which probes the configured
 * roots and keeps the first usable one. Assigning UpgradeRootUrl only records the part of a full
 * address that follows a known root, and later reads append that part to whichever root was
 * chosen. The other types are constant tables of extensions, path pieces and file names, plus a
 * copyable version-status value.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using RalreDor.Function;
using System.Windows.Forms;

namespace RalreDor.DataStruct
{
    /// <summary>
    /// Sealed with a private constructor, so Instance is the only way to reach the shared state.
    /// </summary>
    public sealed class UpdateInfoSys
    {
        public string CurwareName;
        public string WareDescription;
        public string NoteUpdate;
        public int CheckNumber;
        public string NewwareVersion;
        public List<PatchInfo> PatchInfos;
        public List<InformInfo> InformInfos;
        public string CacheDirectory;
        /// <summary>
        /// Mutable public fields; every caller of Instance sees and changes the same values.
        /// </summary>
        public long UpgradePackSize;
        public WareStatus CurStatus;
        public string[] UpgradeNotes;
        public int CurLanguage;
        public bool IsOutStart;
        /// <summary>
        /// Created on first read of Instance and kept for the life of the process.
        /// </summary>
        private static UpdateInfoSys _instance;
        private static object _lock = new object();

        public static UpdateInfoSys Instance
        {
            get
            {
                // Double-checked: the outer test skips the lock once the instance exists, and the
                // inner test stops a second thread that waited on the lock from building another
                // instance.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new UpdateInfoSys();
                        }
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// Stays empty until SetupBuild finds a usable root or the getter falls back to the default
        /// root.
        /// </summary>
        private string m_UpgradeRootUrl;
        public string UpgradeRootUrl
        {
            // The roots are tested in order X64, main, spare, so the first one the value contains
            // decides the suffix. The value must be non-null, since Contains is called on it. If
            // it contains none of them, m_BuildConfiged keeps its old value.
            set
            {
                int index;
                int length;
                if (value.Contains(this.m_UpgradeUrlRootX64))
                {
                    // Cuts at the root's length, not at where Contains found it, so the root is
                    // taken to start the value. For example, a root of 10 characters in a value of
                    // 16 leaves the last 6 characters as the suffix.
                    index = this.m_UpgradeUrlRootX64.Length;
                    length = value.Length - index;
                    if (length > 0)
                    {
                        m_BuildConfiged = value.Substring(index, length);
                    }
                    else
                    {
                        // A value equal to the root itself gives an empty suffix, so the getter
                        // then returns the bare root.
                        m_BuildConfiged = "";
                    }
                }
                else if (value.Contains(this.m_UpgradeUrlRoot))
                {
                    index = this.m_UpgradeUrlRoot.Length;
                    length = value.Length - index;
                    if (length > 0)
                    {
                        m_BuildConfiged = value.Substring(index, length);
                    }
                    else
                    {
                        m_BuildConfiged = "";
                    }
                }
                else if (value.Contains(this.m_UpgradeUrlRootSpare))
                {
                    index = this.m_UpgradeUrlRootSpare.Length;
                    length = value.Length - index;
                    if (length > 0)
                    {
                        m_BuildConfiged = value.Substring(index, length);
                    }
                    else
                    {
                        m_BuildConfiged = "";
                    }
                }
            }
            get
            {
                // Probing must happen before the empty test below; otherwise the default root
                // would be chosen without the configured roots ever being tried.
                this.SetupBuild();
                if (this.m_UpgradeRootUrl == "")
                {
                    this.m_UpgradeRootUrl = this.m_UpgradeUrlRootDefault;
                }
                // The chosen root plus whatever suffix the setter last stored; with no setter call
                // the suffix is empty.
                return this.m_UpgradeRootUrl + this.m_BuildConfiged;
            }
        }

        public string InformRootUrl
        {
            get
            {
                this.SetupBuild();
                // Uses the fixed Build segment in place of the stored suffix and does not apply
                // the default-root fallback itself.
                return this.m_UpgradeRootUrl + UpdateCommString.StrBuild;
            }
        }
        private UpdateInfoSys()
        {
            // The update roots are settings (RalreDor.exe.config's appSettings) that point at the update server.
            m_UpgradeUrlRootX64 = ConfigurationManager.AppSettings["UpgradeUrlRootX64"] ?? "http://update1.example/Upgrade";
            // The ?? fallbacks mean a missing setting never leaves a root null, which the Contains
            // calls in the setter depend on.
            m_UpgradeUrlRoot = ConfigurationManager.AppSettings["UpgradeUrlRoot"] ?? "http://update2.example/Upgrade";
            m_UpgradeUrlRootSpare = ConfigurationManager.AppSettings["UpgradeUrlRootSpare"] ?? "http://update3.example/Upgrade";
            m_UpgradeUrlRootDefault = ConfigurationManager.AppSettings["UpgradeUrlRootDefault"] ?? "http://update.example/Upgrade";
            m_UpgradeRootUrl = "";
            m_BuildConfiged = "";
            // -1 marks that no root has been chosen yet; SetupBuild tests for it.
            CheckNumber = -1;
            CurwareName = "";
            WareDescription = "";
            NoteUpdate = "";
            NewwareVersion = "";
            PatchInfos = new List<PatchInfo>();
            InformInfos = new List<InformInfo>();
            // A full path, written as the file system lists it, so that paths of files found below it begin with it.
            CacheDirectory = System.IO.Path.GetFullPath(Application.StartupPath + UpdateCommString.PathSymbolSlash + UpdateCommString.CacheFilePath);
            // The bool argument is needed because the struct's own constructor does the field
            // setup; its value is not read.
            CurStatus = new WareStatus(true);
        }
        private void SetupBuild()
        {
            // Probing runs until one root succeeds, after which CheckNumber is 0 and later calls
            // return at once. If every probe fails, it stays -1 and the next property read probes
            // again.
            if (this.CheckNumber != -1)
            {
                return;
            }
            // Spare is tried before main and X64, the reverse of the setter's order. The default
            // root is never probed here.
            if (WebGetter.IsUsefulURL(m_UpgradeUrlRootSpare))
            {
                m_UpgradeRootUrl = m_UpgradeUrlRootSpare;
                this.CheckNumber++;
            }
            else if (WebGetter.IsUsefulURL(m_UpgradeUrlRoot))
            {
                m_UpgradeRootUrl = m_UpgradeUrlRoot;
                this.CheckNumber++;
            }
            else if (WebGetter.IsUsefulURL(m_UpgradeUrlRootX64))
            {
                m_UpgradeRootUrl = m_UpgradeUrlRootX64;
                this.CheckNumber++;
            }

        }
        private string m_UpgradeUrlRootX64;
        private string m_UpgradeUrlRoot;
        private string m_UpgradeUrlRootSpare;
        private string m_UpgradeUrlRootDefault;
        /// <summary>
        /// The part of an assigned address after its root; empty until the setter sees a matching
        /// value.
        /// </summary>
        private string m_BuildConfiged;
    }
    public class UpdateFileSuffix
    {
        /// <summary>
        /// All extensions are upper-case with a leading dot, so a file name must be compared in the
        /// same case for a match.
        /// </summary>
        public const string ProgramFileExtEXE = ".EXE";          //程序文件  
        public const string ProgramFileExtBAT = ".BAT";          //程序文件  
        public const string LibraryFileExtDLL = ".DLL";          //类库文件  
        public const string ConfigFileExtXML = ".XML";           //配置文件  
        public const string ConfigFileExtIni = ".INI";           //配置文件  
        public const string ConfigFileExtCFG = ".CONFIG";        //配置文件  
        public const string ConfigFileExtSHP = ".SHP";           //配置文件  
        public const string ConfigFileExtSPF = ".SPF";           //配置文件  
        public const string ConfigFileExtCRT = ".CRT";           //配置文件  
        public const string ConfigFileExtPRM = ".PRM";           //配置文件  
        public const string DateFileExtPGM = ".PGM";             //数据文件  
        public const string DataFileExtXPGM = ".XPGM";           //数据文件  
        public const string DataFileExtMEA = ".MEA";             //数据文件  
        public const string DataFileExtMMT = ".MMT";             //数据文件  
        public const string DataFileExtDAM = ".DAM";             //数据文件  
        public const string DataFileExtMDB = ".MDB";             //数据文件  
        public const string DataFileExtCSV = ".CSV";             //数据文件  
        public const string DataFileExtXLS = ".XLS";             //数据文件  
        public const string DataFileExtTXT = ".TXT";             //数据文件  
        public const string DocumentFileExtCHM = ".CHM";         //说明文件  
        public const string DocumentFileExtPDF = ".PDF";         //说明文件  
        public const string DocumentFileExtPNG = ".PNG";         //说明文件  
        public const string DocumentFileExtJPG = ".JPG";         //说明文件  
        public const string DocumentFileExt3DS = ".3DS";         //说明文件  	
        public const string DocumentFileExtZip = ".ZIP";         //说明文件  	
        public const string UpgradeFileExtPkg = ".PKG";          //升级包文件  
    }

    public class UpdateCommString
    {
        /// <summary>
        /// Backslash joins file-system paths, as in CacheDirectory, while UrlSymbolSlash joins
        /// parts of server addresses.
        /// </summary>
        public const string PathSymbolSlash = "\\";
        public const string UrlSymbolSlash = "/";
        public const string RalreDor = "RalreDor";
        public const string EMPTY = "";
        public const string OldFilePath = @"old";       // 老文件备份路径  
        public const string TempFilePath = @"temp";      // 临时文件备份路径  
        public const string localFilePath = @"local";    // 本地文件备份路径
        public const string CacheFilePath = @"Cache";    // 缓存文件备份路径
        public const string StrBuild = "Build";
        /// <summary>
        /// A public mutable array, so its three entries can be changed by any caller.
        /// </summary>
        public static string[] LangMark = new string[] {
            "-cn","-tw","-en"
        };
    }
    public class UpdateCommFile
    {
        /// <summary>
        /// 通知文件名列表
        /// </summary>
        public static readonly string[] INFORM_ARR =
            new string[] { UpdateFileType.LocalConfigFile, UpdateFileType.EncryFile, UpdateFileType.DownFile };
        /// <summary>
        /// 补丁信息文件
        /// </summary>
        public static readonly string PATCH_FILE_NAME = UpdateFileType.BackupFileName;
        /// <summary>
        /// 历史升级记录文件
        /// </summary>
        public static readonly string HIS_UPDATE_FILE_NAME = UpdateFileType.HistoryFileName;
        /// <summary>
        /// 升级包解压后的文件
        /// </summary>
        public static readonly string[] UPDATE_FILES =
            new string[] { UpdateFileType.VersionFileName, UpdateFileType.UpdateFileName,
                           UpdateFileType.DownFileName, UpdateFileType.BackupFileName,
                           UpdateFileType.LANGCFG, UpdateFileType.LANGCFGCN };
        /// <summary>
        /// 补丁目录（缓存目录与服务器根目录下；补丁信息文件直接在其中）
        /// </summary>
        public static readonly string PATCH_FILE_NAME_DIR = UpdateCommString.EMPTY;
        /// <summary>
        /// 补丁包后缀，及其复制为压缩包时的后缀
        /// </summary>
        public static readonly string PATCH_FILE_NAME_SEARCH = UpdateFileSuffix.UpgradeFileExtPkg;
        /// <summary>
        /// Lower-case, unlike the upper-case PKG extension it pairs with, so case matters where the
        /// two are compared.
        /// </summary>
        public static readonly string PATCH_FILE_NAME_SORTT = ".zip";
    }

    /// <summary>
    /// A value type: assigning it copies every field, and Clone returns a boxed copy that callers
    /// must unbox back to WareStatus.
    /// </summary>
    public struct WareStatus : ICloneable
    {
        public SorftwareType WareType;
        public string MajorVersion;
        public string SecondVersion;
        public DateTime ReleaseTime;
        public CheckStatus CheckResult;
        public string ProcessName;

        /// <summary>
        /// Sets empty strings rather than the nulls a default struct would hold, and starts the
        /// check in the Checking state.
        /// </summary>
        public WareStatus(bool init = true)
        {
            WareType = SorftwareType.iFlow;
            MajorVersion = "";
            SecondVersion = "";
            ReleaseTime = new DateTime();
            CheckResult = CheckStatus.Checking;
            ProcessName = "";
        }
        public object Clone()
        {
            // For a struct this is the zero-filled default rather than the constructor above;
            // every field is overwritten below anyway.
            WareStatus tmpStatus = new WareStatus();
            tmpStatus.WareType = WareType;
            tmpStatus.MajorVersion = MajorVersion;
            tmpStatus.SecondVersion = SecondVersion;
            tmpStatus.ReleaseTime = ReleaseTime;
            tmpStatus.CheckResult = CheckResult;
            tmpStatus.ProcessName = ProcessName;
            return tmpStatus;
        }
    }
}
