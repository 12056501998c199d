/*
 * Packs a finished update into a cache archive, and during installation copies update files apart
 * from ordinary files, handing progress and log text to the form's UI thread. PackUpdateFiles
 * appends a dated record to the history file. It then copies the source folder into a fresh
 * package folder under the cache directory, writes the version info there, zips that folder and
 * renames the archive. CopyUpdateFiles walks a source folder's files and reports progress per
 * file. The Show* methods and AppendLog each wrap their arguments in a small updater object and
 * queue it with BeginInvoke when InvokeRequired is true. Paths, versions and the package name all
 * come from UpdateInfoSys.Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RalreDor.DataStruct;

namespace RalreDor.Controls
{
    public partial class AutoUpdateOL : Form
    {
        /// <summary>
        /// Any exception stops the remaining steps, closes the stream if one is still referenced
        /// and goes to WriteErrorLog without being rethrown, so the caller gets no failure signal
        /// and may find a half-built package folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PackUpdateFiles(string sourceDirectory)
        {
            FileStream fileStream = null;
            try
            {
                this.AppendLog(hUXek10SSwxwMPvaf9O());
                string separator = GetUpdaterString(5972);
                string versionFileName = GetUpdaterString(10208);
                string historyFile = string.Concat(GetStartupPath(), GetUpdaterString(1356), UpdateCommFile.HIS_UPDATE_FILE_NAME);
                string versionInfo = GetArrangeUpdateInfo(UpdateInfoSys.Instance.CurStatus.MajorVersion, UpdateInfoSys.Instance.CurStatus.SecondVersion, UpdateInfoSys.Instance.NewwareVersion, UpdateInfoSys.Instance.UpgradePackSize, UpdateInfoSys.Instance.UpgradeNotes);
                // Append keeps earlier records when the history file already exists; otherwise
                // OpenOrCreate starts a new one.
                if (File.Exists(historyFile))
                {
                    fileStream = new FileStream(historyFile, FileMode.Append);
                }
                else
                {
                    fileStream = new FileStream(historyFile, FileMode.OpenOrCreate);
                }
                string dateText = DateTime.Now.ToString(string.Concat(CBPoLc0phW8oTaaCOtV(), QiI3L40igbH5tphecjv(1), vPA7tj0CTNrd83GwXYq()));
                string dateLine = string.Concat(QiI3L40igbH5tphecjv(1), dateText, QiI3L40igbH5tphecjv(1));
                string border = GetSplitLine(26);
                string title = string.Concat(border, dateLine, border);
                // The record is the dated title, one separator, the version info and two more
                // separators, all encoded as UTF-8.
                string record = string.Concat(new string[] { title, separator, versionInfo, separator, separator });
                List<byte> list = new List<byte>();
                list.AddRange(GetTextBytes(GetUtf8Encoding(), record));
                fileStream.Write(list.ToArray(), 0, list.Count);
                // The list is cleared so it can be reused for the version file below.
                list.Clear();
                fileStream.Flush();
                fileStream.Close();
                this.AppendLog(LFgZ7x0tMJbvbFUkDkF());
                // Any version file in the startup folder is removed; a new one is written inside
                // the package folder instead.
                string versionFile = ConcatTexts(GetStartupPath(), GetUpdaterString(1356), versionFileName, ToLowerText(GetUpdaterString(6682)));
                if (File.Exists(versionFile))
                {
                    File.Delete(versionFile);
                }
                string patchFile = string.Concat(UpdateInfoSys.Instance.CacheDirectory, GetUpdaterString(1356), UpdateCommFile.PATCH_FILE_NAME);
                if (File.Exists(patchFile))
                {
                    File.Delete(patchFile);
                }
                // The package name combines ware type, major and second versions and the current
                // time in a fixed format, followed by a lowercased extension.
                string packageName = string.Concat(new string[]
                {
                    UpdateInfoSys.Instance.CurStatus.WareType.ToString(),
                    GetUpdaterString(10224),
                    UpdateInfoSys.Instance.CurStatus.MajorVersion,
                    GetUpdaterString(6072),
                    UpdateInfoSys.Instance.CurStatus.SecondVersion,
                    GetUpdaterString(10232),
                    DateTime.Now.ToString(GetUpdaterString(6322)),
                    GetUpdaterString(10240),
                    ToLowerText(GetUpdaterString(6646))
                });
                string packageFile = string.Concat(UpdateInfoSys.Instance.CacheDirectory, GetUpdaterString(1356), packageName);
                if (File.Exists(packageFile))
                {
                    File.Delete(packageFile);
                }
                // The package folder path is the archive path with that extension text replaced by
                // nothing, so the folder and the archive share a base name.
                string packageDirectory = ReplaceText(packageFile, ToLowerText(GetUpdaterString(6646)), string.Empty);
                if (Directory.Exists(packageDirectory))
                {
                    DeleteFolder(packageDirectory);
                }
                Directory.CreateDirectory(packageDirectory);
                // The source folder is deleted only after the copy returns, so a failed copy
                // leaves the source in place.
                CopyDirectory(sourceDirectory, packageDirectory);
                if (Directory.Exists(sourceDirectory))
                {
                    DeleteFolder(sourceDirectory);
                }
                versionFile = ConcatTexts(packageDirectory, GetUpdaterString(1356), versionFileName, ToLowerText(GetUpdaterString(6682)));
                if (File.Exists(versionFile))
                {
                    File.Delete(versionFile);
                }
                // FileMode.Create writes a fresh file, holding only versionInfo without the
                // history title.
                fileStream = new FileStream(versionFile, FileMode.Create);
                list.AddRange(GetTextBytes(GetUtf8Encoding(), versionInfo));
                fileStream.Write(list.ToArray(), 0, list.Count);
                list.Clear();
                fileStream.Flush();
                fileStream.Close();
                // The variable is set to null so the catch block does not close this finished
                // stream again.
                fileStream = null;
                GenerateZipFileFromFolder(packageDirectory, packageFile);
                // If zipping produced no archive, the package folder is left on disk and nothing
                // is renamed.
                if (File.Exists(packageFile))
                {
                    if (Directory.Exists(packageDirectory))
                    {
                        DeleteFolder(packageDirectory);
                    }
                    string finalFile = ChangeExtension(packageFile, ToLowerText(GetUpdaterString(6192)));
                    if (File.Exists(finalFile))
                    {
                        File.Delete(finalFile);
                    }
                    // Any existing file with the final name is deleted first, so the move does not
                    // collide with it.
                    File.Move(packageFile, finalFile);
                }
                this.AppendLog(pqVSvj07VsHjrZmrZfR());
            }
            catch (Exception e)
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                WriteErrorLog(e);
            }
        }

        /// <summary>
        /// A null or empty file list marks the check result as UpdatingErr, refreshes the status
        /// display and copies nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyUpdateFiles(string sourceDirectory, string targetDirectory)
        {
            string[] array = GetFileList(sourceDirectory);
            if (array == null || array.Length == 0)
            {
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                this.DisplayCurUpdateStatus();
                return;
            }
            int num = array.Length;
            // The cache root is cleared only once, when the first update file is found, so
            // leftovers from earlier runs are removed while this run's files are kept. If no file
            // matches IsUpdateFile, the cache is left untouched.
            bool clearCacheRoot = true;
            int cachedCount = 0;
            for (int i = 0; i < num; i++)
            {
                string text = GetDirectoryName(array[i]);
                // Files whose folder is outside sourceDirectory are not copied but still count
                // toward progress.
                if (StartsWithText(text, sourceDirectory))
                {
                    if (IsUpdateFile(array[i]))
                    {
                        string cacheRoot = ConcatTexts(UpdateInfoSys.Instance.CacheDirectory, GetUpdaterString(10266));
                        if (clearCacheRoot)
                        {
                            if (Directory.Exists(cacheRoot))
                            {
                                DeleteFolder1(cacheRoot);
                            }
                            clearCacheRoot = false;
                        }
                        // The file's folder is rebased from sourceDirectory onto cacheRoot,
                        // keeping its subfolder layout.
                        string cacheDirectory = ReplaceText(text, sourceDirectory, cacheRoot);
                        if (!Directory.Exists(cacheDirectory))
                        {
                            Directory.CreateDirectory(cacheDirectory);
                        }
                        CopyFile(array[i], cacheDirectory);
                        cachedCount++;
                    }
                    else
                    {
                        string text2 = ReplaceText(text, sourceDirectory, targetDirectory);
                        if (!Directory.Exists(text2))
                        {
                            Directory.CreateDirectory(text2);
                        }
                        CopyFile(array[i], text2);
                    }
                }
                // The file name shown in progress is the path relative to sourceDirectory.
                string fileName = ReplaceText(array[i], sourceDirectory, string.Empty);
                // Multiplying by 1f forces float division. With i = 1 and num = 4, this gives 2 /
                // 4 * 100 = 50, where integer division would give 0.
                float percent = (i + 1) * 1f / num * 100f;
                this.ShowInstallProgress(percent, i + 1, num, true, fileName);
            }
            // IsOutStart is true exactly when at least one file went to the cache.
            if (cachedCount > 0)
            {
                UpdateInfoSys.Instance.IsOutStart = true;
            }
            else
            {
                UpdateInfoSys.Instance.IsOutStart = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDownloadProgress(long downloadedBytes, long summaryBytes, string fileName)
        {
            // Each call captures its values in a new updater object, so calls that are queued but
            // not yet run do not share state.
            DownloadProgressUpdater updater = new DownloadProgressUpdater();
            updater.downloadedBytes = downloadedBytes;
            updater.summaryBytes = summaryBytes;
            updater.fileName = fileName;
            updater.owner = this;
            if (base.InvokeRequired)
            {
                EventHandler method = new EventHandler(updater.ShowDownloadProgress);
                // BeginInvoke returns at once without waiting for the UI update.
                base.BeginInvoke(method);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowValidateProgress(long validedNum, long summaryValidNum, int curStep, int sumStep)
        {
            ValidateProgressUpdater updater = new ValidateProgressUpdater();
            updater.validedNum = validedNum;
            updater.summaryValidNum = summaryValidNum;
            updater.curStep = curStep;
            updater.sumStep = sumStep;
            updater.owner = this;
            if (base.InvokeRequired)
            {
                EventHandler method = new EventHandler(updater.ShowValidateProgress);
                base.BeginInvoke(method);
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendLog(string saveInfo)
        {
            // The text is handed to LogUpdater.ShowLog on the UI thread; the caller does not wait
            // for it.
            LogUpdater updater = new LogUpdater();
            updater.saveInfo = saveInfo;
            updater.owner = this;
            if (base.InvokeRequired)
            {
                EventHandler method = new EventHandler(updater.ShowLog);
                base.BeginInvoke(method);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowInstallProgress(float Percent, int CurTurn, int TotalTurn, bool IsInstall, string fileName)
        {
            // CopyUpdateFiles always passes true for IsInstall, along with a 1-based step count.
            InstallProgressUpdater updater = new InstallProgressUpdater();
            updater.percent = Percent;
            updater.curStep = CurTurn;
            updater.sumStep = TotalTurn;
            updater.isInstall = IsInstall;
            updater.fileName = fileName;
            updater.owner = this;
            if (base.InvokeRequired)
            {
                EventHandler method = new EventHandler(updater.ShowInstallProgress);
                base.BeginInvoke(method);
                return;
            }
        }
    }
}
