/*
 * Runs the updater's three stages against the shared UpdateInfoSys singleton. CheckForUpdate
 * downloads and parses the patch list into PatchInfos. DownloadPatches fetches each listed archive
 * into the cache patch folder and checks its SHA1. InstallPatches unpacks the archives into a
 * timestamped folder and copies the result into the application folder. Each stage ends by setting
 * CurStatus.CheckResult and calling DisplayCurUpdateStatus, so the form learns the outcome through
 * that status field rather than through return values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RalreDor.DataStruct;
using RalreDor.Function;
using RalreDor.DataStruct.Patch;
using RalreDor.Properties;
using ICSharpCode.SharpZipLib.Zip;
namespace RalreDor.Controls
{
    public partial class AutoUpdateOL : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds PatchInfos from scratch on every call. Every outcome, including an exception,
        /// ends in a CheckResult plus a DisplayCurUpdateStatus call, and a parse failure is
        /// reported as CurIsNew, not as an error.
        /// </summary>
        private void CheckForUpdate()//检查更新
        {
            string final_version = "";
            PatchInfo final_patch = new PatchInfo();
            // The same local path is used for the download target, the parse source and each later
            // deletion.
            string patch_list_path = System.IO.Path.Combine(
                UpdateInfoSys.Instance.CacheDirectory,
                UpdateCommFile.PATCH_FILE_NAME_DIR,
                UpdateCommFile.PATCH_FILE_NAME
                );


            try
            {
                // Clearing first keeps patches found by an earlier check from being offered again.
                UpdateInfoSys.Instance.PatchInfos.Clear();

                // A leftover list from an earlier run is deleted so the existence check after the
                // download can only see a freshly fetched file.
                if (Directory.Exists(UpdateInfoSys.Instance.CacheDirectory))
                {
                    if (File.Exists(patch_list_path))
                    {
                        File.Delete(patch_list_path);
                    }
                }
                else
                {
                    Directory.CreateDirectory(UpdateInfoSys.Instance.CacheDirectory);
                }

                if (!WebGetter.IsConnected())
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.NetDisable;
                    DisplayCurUpdateStatus();
                    return;
                }

                // The server URL is built from the same folder and file name as the local cache
                // path.
                if (!WebGetter.DownloadFileByWebClient(System.IO.Path.Combine(UpdateInfoSys.Instance.UpgradeRootUrl, UpdateCommFile.PATCH_FILE_NAME_DIR, UpdateCommFile.PATCH_FILE_NAME),
                    patch_list_path))
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.ServeceErr;
                    DisplayCurUpdateStatus();
                    return;
                }

                // Guards against a download call that reports success but leaves no file, which
                // the parser would otherwise be handed.
                if (!File.Exists(patch_list_path))
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UnknowErr;
                    DisplayCurUpdateStatus();
                    return;
                }

                PatchList patch_list = new PatchList();
                patch_list.FilePath = patch_list_path;
                MasterNode header = patch_list.FindBaseNodesInfo(patch_list.header.nodePath);
                MasterNode software = patch_list.FindBaseNodesInfo(patch_list.sorftware.nodePath);
                MasterNode verPacket = patch_list.FindPatchNodeInfo(patch_list.patchs.nodePath);

                // All three sections must be non-empty, otherwise the list is treated as offering
                // nothing and CurIsNew is reported.
                if (header.subNodes.Count > 0 &&
                    software.subNodes.Count > 0 &&
                    verPacket.parentNodes.Count > 0)
                {
                    foreach (ParentNode node in verPacket.parentNodes)
                    {
                        // The current release time is formatted as twelve digits, two each for
                        // year, month, day, hour, minute and second, so IsUsablePatch can compare
                        // it with each node. It is recomputed per node but does not change inside
                        // the loop.
                        final_version = UpdateInfoSys.Instance.CurStatus.ReleaseTime.ToString("yyMMddHHmmss");

                        if (!IsUsablePatch(node, UpdateInfoSys.Instance.CurStatus.MajorVersion, final_version))
                        {
                            continue;
                        }

                        final_patch = GetPatchInfo(node);

                        // A node missing a file name, URL or positive size is skipped silently
                        // rather than failing the check.
                        if (final_patch.FileName != "" && final_patch.FileSize > 0 && final_patch.Url != "")
                        {
                            UpdateInfoSys.Instance.PatchInfos.Add(final_patch);
                        }
                    }

                    // The parsed list is no longer needed once PatchInfos is filled, so it is
                    // deleted on both branches.
                    if (UpdateInfoSys.Instance.PatchInfos.Count > 0)
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.FindANew;
                       
                        if (File.Exists(patch_list_path))
                        {
                            File.Delete(patch_list_path);
                        }

                        DisplayCurUpdateStatus();
                        return;
                    }
                    else
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CurIsNew;

                        if (File.Exists(patch_list_path))
                        {
                            File.Delete(patch_list_path);
                        }

                        DisplayCurUpdateStatus();
                        return;
                    }
                }
                else
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CurIsNew;

                    if (File.Exists(patch_list_path))
                    {
                        File.Delete(patch_list_path);
                    }

                    DisplayCurUpdateStatus();
                    return;

                }
            }
            catch (System.Exception)
            {
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CurIsNew;

                if (File.Exists(patch_list_path))
                {
                    File.Delete(patch_list_path);
                }

                DisplayCurUpdateStatus();
                return;
            }
        }

        /// <summary>
        /// Only forwards to RefreshStatusView; the sender and arguments are ignored.
        /// </summary>
        private void OnCheckCompleted(object sender, EventArgs e)
        {
            RefreshStatusView();
        }

        /// <summary>
        /// Expects PatchInfos to be filled by CheckForUpdate. Files are downloaded in list order,
        /// all downloads finish before any hash is checked, and the first failure stops the run
        /// with its status.
        /// </summary>
        private void DownloadPatches()
        {
            try
            {
                string file_name = "";

                if (!Directory.Exists(UpdateInfoSys.Instance.CacheDirectory))
                {
                    Directory.CreateDirectory(UpdateInfoSys.Instance.CacheDirectory);
                }

                // Set to 1 while downloads run. The catch block treats a value of 2 as a user
                // abort and anything else as a download error.
                _waitForStopProcess = 1;
                // Removing before adding keeps ShowDownloadProgress subscribed once even if this
                // method runs more than once.
                WebGetter.ReturnCurFileDownloadedBytes -= new Action<long, long, string>(ShowDownloadProgress);
                WebGetter.ReturnCurFileDownloadedBytes += new Action<long, long, string>(ShowDownloadProgress);

                foreach(var item in UpdateInfoSys.Instance.PatchInfos)
                {
                    // Rejects any listed file name that would resolve outside the cache patch
                    // folder, such as one containing "..", before anything is written.
                    if (!IsInPatchFolder(item.FileName))
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadErr;
                        DisplayCurUpdateStatus();
                        return;
                    }

                    if (!WebGetter.DownloadFileByHttpWeb(System.IO.Path.Combine(UpdateInfoSys.Instance.UpgradeRootUrl, item.Url)
                        , (file_name = System.IO.Path.Combine(UpdateInfoSys.Instance.CacheDirectory, UpdateCommFile.PATCH_FILE_NAME_DIR, item.FileName))))
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadErr;
                        DisplayCurUpdateStatus();
                        return;
                    }
                    
                }

                _waitForStopProcess = 0;
                WebGetter.ReturnCurFileDownloadedBytes -= new Action<long, long, string>(ShowDownloadProgress);

                for (int n = 0; n < UpdateInfoSys.Instance.PatchInfos.Count;n++ )
                {
                    var item = UpdateInfoSys.Instance.PatchInfos[n];
                    string local_file_name = System.IO.Path.Combine(
                        UpdateInfoSys.Instance.CacheDirectory,
                        UpdateCommFile.PATCH_FILE_NAME_DIR,
                        item.FileName);

                    //get file SHA1
                    string file_current_sha1 = DataValidation.GetSHA1HashFromFile(local_file_name, true);
                    // A length mismatch fails at once. Otherwise the characters are compared one
                    // by one with case-sensitive equality, and the validation bar advances per
                    // matching character: a 40-character hash gives 40 steps for patch n of Count.
                    if (item.SHA1.Length == file_current_sha1.Length)
                    {
                        for (int i = 0; i < item.SHA1.Length; i++)
                        {
                            char c1 = item.SHA1.Substring(i, 1)[0];
                            char c2 = file_current_sha1.Substring(i, 1)[0];

                            if (c1 == c2)
                            {
                                ShowValidateProgress(i + 1, file_current_sha1.Length, n,
                                    UpdateInfoSys.Instance.PatchInfos.Count);
                            }
                            else
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.ValidErr;
                                DisplayCurUpdateStatus();
                                return;
                            }
                        }
                    }
                    else
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.ValidErr;
                        DisplayCurUpdateStatus();
                        return;
                    }

                }

                // Installation is queued only when CheckExit returns true; otherwise the method
                // ends without a further status update.
                if (CheckExit())
                {
                    QueueInstall();
                    DisplayCurUpdateStatus();
                }
            }
            catch (System.Exception)
            {
                // Reaching the catch with the flag still at 1 means the failure happened during
                // the downloads; 2 means a stop was requested.
                if (_waitForStopProcess == 2)
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadAbort;
                }
                else
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadErr;
                }

                DisplayCurUpdateStatus();
                _waitForStopProcess = 0;
            }
        }

        /// <summary>
        /// Installs every entry in PatchInfos by file name. The stopping rule for the download
        /// stage also applies here, but any exception is logged and reported as UpdatingErr.
        /// </summary>
        private void InstallPatches()
        {
            string[] rar_list = new string[0];
            string temp_folder = "";
            int cur_index = 0;
            string zip_file = "";
            string target_folder = "";
            try
            {
                // The exit check is skipped when the status is already Updating, so an install
                // already under way is not interrupted by it.
                if (UpdateInfoSys.Instance.CurStatus.CheckResult != CheckStatus.Updating)
                {
                    if (!CheckExit())
                    {
                        return;
                    }
                }

                DisplayCurUpdateStatus();

                rar_list = UpdateInfoSys.Instance.PatchInfos.Select(p => p.FileName).ToArray();
                if (rar_list == null || rar_list.Length == 0)
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                    DisplayCurUpdateStatus();
                    return;
                }

                // A folder named after the current local time, under the patch folder, collects
                // the unpacked content of all patches before anything is copied out. It is not
                // removed on the failure paths here.
                temp_folder = System.IO.Path.Combine(UpdateInfoSys.Instance.CacheDirectory, UpdateCommFile.PATCH_FILE_NAME_DIR,
                    System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));

                if (!Directory.Exists(temp_folder))
                {
                    Directory.CreateDirectory(temp_folder);
                }

                for (cur_index = 0; cur_index < rar_list.Length; cur_index++)
                {
                    // The 0% progress report is sent only for the first patch. Later patches start
                    // at 50%, since the previous patch already reported 100%.
                    if (cur_index == 0)
                    {
                        ShowInstallProgress(0f, cur_index + 1, rar_list.Length, false, rar_list[cur_index]);
                    }

                    // Both the archive name and its renamed copy must stay inside the patch
                    // folder, because both paths are written to or deleted below.
                    if (!IsInPatchFolder(rar_list[cur_index]) ||
                        !IsInPatchFolder(rar_list[cur_index].Replace(UpdateCommFile.PATCH_FILE_NAME_SEARCH,
                            UpdateCommFile.PATCH_FILE_NAME_SORTT)))
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                        DisplayCurUpdateStatus();
                        return;
                    }

                    string file_name = System.IO.Path.Combine(
                            UpdateInfoSys.Instance.CacheDirectory,
                            UpdateCommFile.PATCH_FILE_NAME_DIR,
                            rar_list[cur_index]);

                    zip_file = System.IO.Path.Combine(UpdateInfoSys.Instance.CacheDirectory, UpdateCommFile.PATCH_FILE_NAME_DIR,
                        rar_list[cur_index].Replace(UpdateCommFile.PATCH_FILE_NAME_SEARCH,
                            UpdateCommFile.PATCH_FILE_NAME_SORTT));

                    // A stale copy is removed first because File.Copy without overwrite throws
                    // when the target exists.
                    if (File.Exists(zip_file))
                    {
                        File.Delete(zip_file);
                    }

                    ShowInstallProgress(50f, cur_index + 1, rar_list.Length, false, rar_list[cur_index]);
                    // The copy is made with ChangeExtension, while zip_file was built by text
                    // replacement. The existence check below fails the install with UpdatingErr
                    // when the two paths do not match.
                    File.Copy(file_name, System.IO.Path.ChangeExtension(file_name, UpdateCommFile.PATCH_FILE_NAME_SORTT));

                    if (!File.Exists(zip_file))
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                        DisplayCurUpdateStatus();
                        return;
                    }

                    // Every archive unpacks into the same temp folder, so a later patch overwrites
                    // files of the same relative path from an earlier one.
                    PKGCompressor.UnzipFile(zip_file, temp_folder);
                    File.Delete(zip_file);

                    // Derived by stripping every occurrence of the SORTT text from the whole zip
                    // path, not only the extension.
                    target_folder = zip_file.Replace(UpdateCommFile.PATCH_FILE_NAME_SORTT, "");
                    // On failure the derived folder is deleted before UpdatingErr is reported, so
                    // no partial copy of it is left behind.
                    if (!GenFileProcess.CopyDirectory(target_folder, temp_folder))
                    {
                        if (Directory.Exists(target_folder))
                        {
                            GenFileProcess.DeleteFolder(target_folder);
                        }

                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                        DisplayCurUpdateStatus();
                        return;
                    }

                    if (Directory.Exists(target_folder))
                    {
                        GenFileProcess.DeleteFolder(target_folder);
                    }

                    ShowInstallProgress(100f, cur_index + 1, rar_list.Length, false, rar_list[cur_index]);
                }

                // Files are copied into the running application's folder only after every archive
                // has unpacked successfully.
                CopyUpdateFiles(temp_folder, System.Windows.Forms.Application.StartupPath);
                PackUpdateFiles(temp_folder);

                // IsOutStart chooses between ContinueUpdate and Updated as the final status.
                if (UpdateInfoSys.Instance.IsOutStart)
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.ContinueUpdate;
                }
                else
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Updated;
                }

                DisplayCurUpdateStatus();
            }
            catch (System.Exception ex)
            {
                ErrorLogProvider.WriteLog(ex);
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                DisplayCurUpdateStatus();
            }
        }

        private void OnStartTimer(object sender, EventArgs e)
        {
            // A Windows Forms timer interval is in milliseconds, so the first tick comes almost at
            // once.
            CheckTimer.Interval = 2;
            CheckTimer.Start();
        }

        /// <summary>
        /// Returns true only when file_name, resolved against the cache patch folder, lands
        /// strictly inside it. For example, "..\x.rar" resolves to the parent folder and fails.
        /// </summary>
        private static bool IsInPatchFolder(string file_name)
        {
            string base_dir = System.IO.Path.GetFullPath(System.IO.Path.Combine(
                UpdateInfoSys.Instance.CacheDirectory,
                UpdateCommFile.PATCH_FILE_NAME_DIR));
            // The trailing separator stops a sibling folder whose name begins with the same text
            // from passing the prefix test.
            if (!base_dir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                base_dir += System.IO.Path.DirectorySeparatorChar;
            }

            // An absolute file_name replaces the base in Path.Combine, so it is judged by its own
            // location.
            string full_path = System.IO.Path.GetFullPath(System.IO.Path.Combine(base_dir, file_name));
            // The comparison ignores case. The length test rejects an empty name or ".", which
            // both resolve to the folder itself.
            return full_path.StartsWith(base_dir, StringComparison.OrdinalIgnoreCase) &&
                full_path.Length > base_dir.Length;
        }
    }
}
