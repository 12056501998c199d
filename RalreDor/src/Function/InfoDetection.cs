/*
 * Scans a folder tree and turns files of the upgrade type into patch records, and also lists
 * files, maps upper-case extensions to upgrade file categories and pulls icons out of executables.
 * The recursive search fills one shared static list, which GetCurPathFileInfo and GetFileList each
 * clear first and then read back. GetCurPathFileInfo sorts each found file by its extension
 * through GetFileType, which compares it against strings looked up by number. GetFilesBySuffix and
 * GetExeFileImage work on their own and do not touch the shared list.
 */
using RalreDor.DataStruct;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace RalreDor.Function
{
    /// <summary>
    /// 信息探测
    /// </summary>
    public class InfoDetection
    {
        /// <summary>
        /// DLL引用
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern int ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons);
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// 搜索结果
        /// </summary>
        private static List<string> m_fileList = new List<string>();
        /// <summary>
        /// 获取版本文件信息
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>补丁信息</returns>
        public static List<PatchInfo> GetCurPathFileInfo(string path)
        {
            List<PatchInfo> patchlist = new List<PatchInfo>();
            // Cleared before searching so files from an earlier call are not reported again.
            m_fileList.Clear();
            SearFile(path);
            if (m_fileList.Count > 0)
            {
                foreach (string file in m_fileList)
                {
                    try
                    {
                        FileInfo finfo = new FileInfo(file);
                        // The extension is upper-cased because GetFileType compares
                        // case-sensitively against its looked-up strings.
                        UpgradeFileType type = GetFileType(finfo.Extension.ToUpper());
                        // Only files of the upgrade category become patch records; all other
                        // categories are skipped.
                        if (finfo != null && finfo.Exists && type == UpgradeFileType.UpgradeFile)
                        {
                            FileVersionInfo asminfo = FileVersionInfo.GetVersionInfo(file);
                            PatchInfo info = new PatchInfo(true);
                            info.FileType = type;
                            info.FileName = finfo.Name;
                            info.FilePath = asminfo.FileName;
                            info.FileSize = finfo.Length;
                            // The serial number is the last write time as a 12-digit string, two
                            // digits each for year, month, day, hour, minute and second.
                            info.SN = finfo.LastWriteTime.ToString("yyMMddHHmmss");
                            info.Version = asminfo.ProductVersion;
                            info.Note = "";
                            info.ReleaseTime = finfo.LastWriteTime;
                            // The hash is read from the path that the version info reports, not
                            // from the enumerated path string.
                            info.SHA1 = DataValidation.GetSHA1HashFromFile(asminfo.FileName, true);
                            patchlist.Add(info);
                        }
                    }
                    catch (Exception) { }
                }
                // Emptied after use so the shared list does not keep paths between calls.
                m_fileList.Clear();
            }

            return patchlist;
        }

        /// <summary>
        /// 搜索文件
        /// </summary>
        /// <param name="path">搜索路径</param>
        private static void SearFile(object path)
        {
            if (!Directory.Exists((string)path))
                return;

            DirectoryInfo dir = new DirectoryInfo((string)path);
            FileSystemInfo[] fileArr = dir.GetFileSystemInfos();
            for (int i = 0; i < fileArr.Length; ++i)
            {
                FileSystemInfo file = fileArr[i];
                if (file is DirectoryInfo)
                {
                    SearFile(file.FullName);
                    continue;
                }
                m_fileList.Add(file.FullName);
            }
        }
        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="path">文件夹路径</param>
        /// <returns>文件列表</returns>
        public static string[] GetFileList(string path)
        {
            // Same clear-then-search order as GetCurPathFileInfo; the array copy is made before
            // any later call can clear the list again.
            m_fileList.Clear();
            SearFile(path);

            return m_fileList.ToArray();
        }

        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="suffix">后缀名</param>
        /// <returns>文件列表</returns>
        public static string[] GetFilesBySuffix(string path, string suffix)
        {
            List<string> fileList = new List<string>();
            if (Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                FileSystemInfo[] fileArr = dir.GetFileSystemInfos();
                for (int i = 0; i < fileArr.Length; ++i)
                {
                    FileSystemInfo file = fileArr[i];
                    if (file is DirectoryInfo)
                        continue;
                    if (file.Extension.ToUpper() != suffix)
                        continue;
                    fileList.Add(file.FullName);
                }
            }

            return fileList.ToArray();
        }

        /// <summary>
        /// 获取文件类型
        /// </summary>
        /// <param name="suffix">后缀</param>
        /// <returns>文件类型</returns>
        public static UpgradeFileType GetFileType(string suffix)
        {
            UpgradeFileType type;
            if (suffix == GetString(6192))
                type = UpgradeFileType.UpgradeFile;
            else if (suffix == GetString(6670))
                type = UpgradeFileType.ExecuteFile;
            else if (suffix == GetString(5466))
                type = UpgradeFileType.ExecuteFile;
            else if (suffix == GetString(6658))
                type = UpgradeFileType.LibraryFile;
            else if (suffix == GetString(6398))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6416))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6428))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6440))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6452))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6464))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6476))
                type = UpgradeFileType.ConfigFile;
            else if (suffix == GetString(6488))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6500))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6512))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6524))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6536))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6548))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6560))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6574))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6682))
                type = UpgradeFileType.DataFile;
            else if (suffix == GetString(6586))
                type = UpgradeFileType.DocumentFile;
            else if (suffix == GetString(6598))
                type = UpgradeFileType.DocumentFile;
            else if (suffix == GetString(6610))
                type = UpgradeFileType.DocumentFile;
            else if (suffix == GetString(6622))
                type = UpgradeFileType.DocumentFile;
            else if (suffix == GetString(6634))
                type = UpgradeFileType.DocumentFile;
            else if (suffix == GetString(6646))
                type = UpgradeFileType.DocumentFile;
            else
                type = UpgradeFileType.OtherFile;

            return type;
        }

        /// <summary>
        /// 获取字符串
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>字符串</returns>
        private static string GetString(int id)
        {
            return RalreDor.UpdaterStrings.Get(id);
        }
        /// <summary>
        /// 获取exe文件程序图标
        /// </summary>
        /// <param name="appPath">exe路径</param>
        /// <returns>图标列表</returns>
        public static Icon[] GetExeFileImage(string appPath)
        {
            IntPtr[] largeIcon;
            IntPtr[] smallIcon;
            List<Icon> list;
            int i;
            try
            {
                int count = ExtractIconEx(appPath, -1, null, null, 0);
                largeIcon = new IntPtr[count];
                smallIcon = new IntPtr[count];
                ExtractIconEx(appPath, 0, largeIcon, smallIcon, count);
                list = new List<Icon>();
                i = 0;

                while (i < count)
                {
                    // Icon.FromHandle does not own the handle, so the icon is cloned before the
                    // native handle is destroyed; without the clone the returned icon would refer
                    // to a freed handle.
                    Icon icon = (Icon)Icon.FromHandle(largeIcon[i]).Clone();
                    list.Add(icon);
                    DestroyIcon(largeIcon[i]);
                    // Small icons are extracted only so their handles can be released; none of
                    // them are returned.
                    DestroyIcon(smallIcon[i]);
                    i++;
                }

                return list.ToArray();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return null;
            }
        }
    }
}
