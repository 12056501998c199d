/*
 * Reads the host program's install folder and the parsed update feed, and turns both into the
 * state and text that the updater shows. CheckCurrentSoftwareInfo finds a known executable and
 * records its product name, description, type, upgrade URL folder and version on the shared
 * UpdateInfoSys singleton. The node readers turn ParentNode/SubNode trees into InformInfo notices
 * and PatchInfo patches. The Judge methods compare feed entries against the running version.
 * GetMajorVersion and GetSecondVersion split an "a.b.c.d" version, and detection, patch checks and
 * the latest-version pick all rely on that split, so they must agree on the four-part form. The
 * remaining helpers build display text: a styled notice, a size and notes summary, and patch file
 * names ordered by serial number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Diagnostics;
using RalreDor.DataStruct;
using RalreDor.DataStruct.Patch;
using RalreDor.Controls.Component;
using RalreDor.Properties;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace RalreDor.Function
{
    /// <summary>
    /// Only static methods and no fields of its own; the only state it changes is
    /// UpdateInfoSys.Instance, which CheckCurrentSoftwareInfo and SortNoticeByDate write.
    /// </summary>
    public class InfoArrange
    {
        /// <summary>
        /// 检验当前运行主机软件信息
        /// </summary>
        /// <param name="appStartPath"></param>
        /// <returns></returns>
        public static bool CheckCurrentSoftwareInfo(string appStartPath)
        {
            // Stays false unless the scan runs to the end of the file list; the catch block also
            // forces it back to false.
            bool result = false;
            try
            {
                // A null or empty path skips everything and returns false, leaving the singleton
                // untouched.
                if (appStartPath != null && appStartPath != "")
                {
                    // A missing folder returns false before any file is read.
                    if (!Directory.Exists(appStartPath)) return false;

                    //获取主机运行的文件名
                    string[] fileArray = InfoDetection.GetFilesBySuffix(appStartPath, UpdateFileSuffix.ProgramFileExtEXE);

                    string fileName = "";
                    int suffixIndex = 0;
                    FileInfo fileInfo = null;
                    FileVersionInfo fileVersionInfo = null;

                    // A null array skips the loop and falls through with result still false.
                    if (fileArray != null)
                    {
                        if (fileArray.Length <= 0) return false;

                        // Every returned file is examined. If several names match, later matches
                        // overwrite the name, description, type and version fields, while
                        // UpgradeRootUrl gets each folder appended in turn.
                        for (int i = 0; i < fileArray.Length; i++)
                        {
                            fileInfo = new FileInfo(fileArray[i]);

                            fileVersionInfo = FileVersionInfo.GetVersionInfo(fileArray[i]);
                            // Upper-casing both sides makes the search ignore case; the index is
                            // later used to cut the extension off, e.g. "iBeam.exe" gives 5 and
                            // ProcessName "iBeam".
                            suffixIndex = fileInfo.Name.ToUpper().IndexOf(".exe".ToUpper());
                            fileName = fileInfo.Name;

                            // The match is exact and case-sensitive; a name not listed falls to
                            // default and changes nothing. Every case sets the same seven fields
                            // and differs only in the resources, the type value and the folder.
                            switch (fileName)
                            {
                                case "iBeam.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_iBeam;
                                    UpdateInfoSys.Instance.WareDescription = Resources.iBeam_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_iBeam;
                                    // The product folder is appended with +=, so calling this
                                    // method a second time appends it again to the same root.
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "iBeam";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    // The executable's last write time is recorded as its release
                                    // time.
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "MultiBeamSurvey.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_MultiBeamSurvey;
                                    UpdateInfoSys.Instance.WareDescription = Resources.MultiBeamSurvey_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Multibeam;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "MultiBeam";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "IPostProcessing.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_IPostProcessing;//图形数据后处理服务
                                    UpdateInfoSys.Instance.WareDescription = Resources.IPostProcessing_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iPost_Processing;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "IPostProcessing";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "Commons.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_Commons;
                                    UpdateInfoSys.Instance.WareDescription = Resources.Commons_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iFlow;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "iFlow";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "InstrumentConstruction.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_Control_Construct;//控制施工子系统
                                    UpdateInfoSys.Instance.WareDescription = Resources.Control_Construct_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Construction;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "Construction";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "UnderPosition.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_Under_Position;
                                    UpdateInfoSys.Instance.WareDescription = Resources.Under_Position_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_UnderPosition;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "UnderPosition";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "SounderSurvey.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_Sounder_Survey;
                                    UpdateInfoSys.Instance.WareDescription = Resources.Sounder_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Sounder;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "Sounder";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "SingleSurvey.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_Single_Beam_Survey;//单波束测深子系统
                                    UpdateInfoSys.Instance.WareDescription = Resources.Single_Beam_Survey_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_SingleSurvey;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "SingleSurvey";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                case "iFlowH.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.pro_iFlowH;
                                    UpdateInfoSys.Instance.WareDescription = Resources.iFlowH_Description;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iFlowH;
                                    UpdateInfoSys.Instance.UpgradeRootUrl += "iFlowH";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersionInfo.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, suffixIndex);
                                    break;
                                default:
                                    break;
                            }

                        }
                        // Reached whenever the loop finishes, even if no file name matched a case,
                        // so true does not mean a product was recognised.
                        result = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // The message is kept only locally; the caller sees false, and fields set before
                // the failure remain on the singleton.
                string meg = ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 按发布时间升序进行排序
        /// </summary>
        public static void SortNoticeByDate()
        {
            if (UpdateInfoSys.Instance.InformInfos.Count > 0)
            {
                // OrderBy is a stable ascending sort, so notices with equal dates keep their
                // earlier order; the sorted copy replaces the singleton's list.
                List<InformInfo> diggs = UpdateInfoSys.Instance.InformInfos.OrderBy(d => d.ReleaseDate).ToList();
                UpdateInfoSys.Instance.InformInfos = diggs;
            }
        }

        /// <summary>
        /// 设置通知内容样式
        /// </summary>
        /// <param name="info"></param>
        /// <param name="richTextBox"></param>
        public static void SetInformContentStyle(InformInfo info, ref InformRichBox richTextBox)
        {
            // New fonts are created on every call.
            Font font1, font2, font3;
            string strInfo = "";
            int index;

            // Clearing first means the first recorded index is 0, so each later Select covers
            // exactly the text just appended.
            richTextBox.Clear();

            // Each segment follows the same pattern: note the current text length, append, then
            // select from that length for the appended length so that only the new segment is
            // styled.
            index = richTextBox.Text.Length;

            font3 = new Font("微软雅黑", 10, FontStyle.Bold);

            // The title carries its own line break, and the break is inside the selection, so the
            // bold 10pt centered format covers the whole title line.
            strInfo = info.Title + Environment.NewLine;

            richTextBox.AppendText(strInfo);
            richTextBox.Select(index, strInfo.Length);
            richTextBox.SelectionFont = font3;
            richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.DarkSlateGray);

            // Only the date part is shown, e.g. "2018-05-24", in 8pt black, also centered.
            strInfo = info.ReleaseDate.ToString("yyyy-MM-dd");

            index = richTextBox.Text.Length;

            richTextBox.AppendText(strInfo);
            richTextBox.Select(index, strInfo.Length);

            font1 = new Font("微软雅黑", 8, FontStyle.Regular);

            richTextBox.SelectionFont = font1;
            richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);

            strInfo = info.Content;

            // This break ends the date line; the branch below adds one more break before the body,
            // so a blank line separates the date from the content.
            richTextBox.AppendText(Environment.NewLine);

            // Content containing the "SplitLine" marker is renamed to "MdSplitLine" and rebuilt
            // line by line; other content is appended as one block.
            if (strInfo.Contains("SplitLine"))
            {
                strInfo = strInfo.Replace("SplitLine", "MdSplitLine");

                // Splitting on both '\r' and '\n' turns each "\r\n" into an empty element, e.g.
                // "a\r\nb" becomes ["a", "", "b"]; the empty check below drops these, so blank
                // source lines disappear as well.
                string[] infoArray = strInfo.Split(new char[] { '\r', '\n' });

                string tempStr = "";

                for (int i = 0; i < infoArray.Length; i++)
                {
                    tempStr = infoArray[i];
                    // Each non-empty line goes on its own new line and gets 9pt, left-aligned,
                    // black formatting.
                    if (tempStr != "")
                    {
                        richTextBox.AppendText(Environment.NewLine);

                        index = richTextBox.Text.Length;

                        richTextBox.AppendText(tempStr);
                        richTextBox.Select(index, tempStr.Length);

                        font2 = new Font("微软雅黑", 9, FontStyle.Regular);

                        richTextBox.SelectionFont = font2;
                        richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                        richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
                    }
                }
            }
            else
            {
                // The unsplit body keeps its original line breaks and gets the same 9pt
                // left-aligned style as a single selection.
                richTextBox.AppendText(Environment.NewLine);

                index = richTextBox.Text.Length;

                richTextBox.AppendText(strInfo);
                richTextBox.Select(index, strInfo.Length);

                font2 = new Font("微软雅黑", 9, FontStyle.Regular);

                richTextBox.SelectionFont = font2;
                richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
            }
        }

        /// <summary>
        /// 判断是否有最新信息
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static bool JudgeNewableInfo(ParentNode node)
        {
            bool result = false;
            try
            {
                // A feed item counts as new if any "title" child has an UpdateDateTime attribute;
                // the loop keeps scanning after a hit, which does not change the result.
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("title") && subNode.attribute.ContainsKey("UpdateDateTime"))
                        {
                            result = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // A null node or null child data throws and ends here, and the method returns
                // false.
                string msg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 根据父节点获取InformInfo对象
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static InformInfo GetInformInfoByParentNode(ParentNode node)
        {
            try
            {
                // Fields not found in the node keep whatever this constructor set.
                InformInfo informInfo = new InformInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    // If several "title" or "content" children exist, the last one wins.
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("title"))
                        {
                            informInfo.Title = subNode.value;

                            if (subNode.attribute.ContainsKey("UpdateDateTime"))
                            {
                                // The date must match "yyyy-MM-dd HH:mm:ss" exactly; any other
                                // form throws FormatException, and the catch discards the whole
                                // notice, not just its date.
                                informInfo.ReleaseDate = DateTime.ParseExact(subNode.attribute["UpdateDateTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture);//"2018-05-24 13:51:32"
                            }
                        }
                        if (subNode.name.Equals("content"))
                        {
                            informInfo.Content = subNode.value;
                        }

                    }
                }

                return informInfo;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // Callers receive default(InformInfo) on any failure, so they must check for it
                // before use.
                return default(InformInfo);
            }
        }
                
        /// <summary>
        /// 获取程序大版本
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string GetMajorVersion(string version)
        {
            string majorVersion = "";
            string[] verArr = null;
            if (version.Contains("."))
            {
                verArr = version.Split(new char[] { '.' });
                if (verArr != null && verArr.Length == 4)
                    majorVersion = verArr[0] + "." + verArr[1] + "." + verArr[2];
                else
                    majorVersion = version;
            }
            else
            {
                majorVersion = "";
            }

            return majorVersion;
        }

        /// <summary>
        /// 获取程序小版本
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string GetSecondVersion(string version)
        {
            string secondVersion = "";
            string[] verArr = null;
            if (version.Contains("."))
            {
                verArr = version.Split(new char[] { '.' });
                if (verArr != null && verArr.Length == 4)
                    secondVersion = verArr[3];
                else
                    secondVersion = "0";
            }
            else
            {
                secondVersion = "";
            }

            return secondVersion;
        }
        
        /// <summary>
        /// 判断可用补丁
        /// </summary>
        /// <param name="node"></param>
        /// <param name="majorVersion"></param>
        /// <param name="secondVersion"></param>
        /// <returns></returns>
        public static bool JudgeUsablePatch(ParentNode node, string majorVersion, string secondVersion)
        {
            // Returns true when any Attachment child is a newer build of the same major version;
            // entries that fail a check are simply skipped.
            bool result = false;
            string value = "";
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    int currSecondVer = 0;
                    int dubSecondVer = 0;

                    foreach (SubNode subNode in node.subNodes)
                    {
                        // Only "Attachment" children describe patches; "Note" and other children
                        // are ignored here.
                        if (!subNode.name.Equals("Attachment"))
                        {
                            continue;
                        }

                        if (subNode.attribute.ContainsKey("ReleaseVersion"))
                        {
                            value = subNode.attribute["ReleaseVersion"];

                            // Adding the dot to the prefix keeps "1.2.3" from matching "1.2.30.x".
                            // An empty major or second version means the running version is
                            // unknown, so nothing counts as usable.
                            if (majorVersion != "" && secondVersion != "" && value.StartsWith(majorVersion + "."))
                            {
                                currSecondVer = 0;
                                dubSecondVer = 0;

                                if (int.TryParse(GetSecondVersion(value), out currSecondVer))
                                {
                                    if (int.TryParse(secondVersion, out dubSecondVer))
                                    {
                                        if (currSecondVer > dubSecondVer)
                                        {
                                            result = true;
                                        }
                                    }
                                }
                            }

                        }

                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // Any exception returns what had been found so far; it does not force false.
                return result;
            }
        }

        /// <summary>
        /// 根据补丁序列号判断可用补丁包
        /// </summary>
        /// <param name="node"></param>
        /// <param name="majorVersion"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public static bool JudgeUsablePatch1(ParentNode node, string majorVersion, string serialNumber)
        {
            // Same major-version filter as JudgeUsablePatch, but newness is decided by the patch's
            // serialNumber attribute compared with the given serial number.
            bool result = false;
            string value = "";
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    long currSecondVer = 0;
                    long dubSecondVer = 0;

                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (!subNode.name.Equals("Attachment"))
                        {
                            continue;
                        }

                        // Entries without both ReleaseVersion and serialNumber are ignored.
                        if (subNode.attribute.ContainsKey("ReleaseVersion") && subNode.attribute.ContainsKey("serialNumber"))
                        {
                            value = subNode.attribute["ReleaseVersion"];

                            if (majorVersion != "" && serialNumber != "" && value.StartsWith(majorVersion + "."))
                            {
                                string serialNumberToCheck = subNode.attribute["serialNumber"];

                                currSecondVer = 0;
                                dubSecondVer = 0;

                                // Serial numbers are parsed as long, so large serials compare
                                // numerically, e.g. 20180601 > 20180523 gives true; a non-numeric
                                // serial on either side skips the entry.
                                if (long.TryParse(serialNumberToCheck, out currSecondVer) && long.TryParse(serialNumber, out dubSecondVer))
                                {

                                    if (currSecondVer > dubSecondVer)
                                    {
                                        result = true;
                                    }

                                }

                            }

                        }

                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                string meg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 根据父节点获取补丁包信息
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static PatchInfo GetPatchInfoByParentNode(ParentNode node)
        {
            try
            {
                // Attributes missing from the node keep the constructor's values.
                PatchInfo patch = new PatchInfo(true);

                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    // With several Attachment children, each one overwrites FileName and only the
                    // attributes it carries, so absent attributes keep values from an earlier
                    // attachment.
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("Attachment"))
                        {
                            patch.FileName = subNode.value;

                            if (subNode.attribute.ContainsKey("ReleaseVersion"))
                            {
                                patch.Version = subNode.attribute["ReleaseVersion"];
                            }
                            if (subNode.attribute.ContainsKey("serialNumber"))
                            {
                                patch.SN = subNode.attribute["serialNumber"];
                            }
                            if (subNode.attribute.ContainsKey("FileSize"))
                            {
                                // long.Parse throws on a non-numeric size, which sends the whole
                                // patch to the catch and returns default(PatchInfo).
                                patch.FileSize = long.Parse(subNode.attribute["FileSize"]);
                            }
                            if (subNode.attribute.ContainsKey("DownloadPatchUrl"))
                            {
                                patch.Url = subNode.attribute["DownloadPatchUrl"];
                            }
                            if (subNode.attribute.ContainsKey("UpdateDateTime"))
                            {
                                // Same exact date format as the notices; a mismatch discards the
                                // whole patch.
                                patch.ReleaseTime = DateTime.ParseExact(subNode.attribute["UpdateDateTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture);//"2018-05-23 17:58:40"
                            }
                            if (subNode.attribute.ContainsKey("SHA1"))
                            {
                                patch.SHA1 = subNode.attribute["SHA1"];
                            }
                            // The file type is set only when the name ends with "_CN" in any case;
                            // other names keep the constructor's type.
                            if (patch.FileName != null && patch.FileName.ToUpper().EndsWith("_CN"))
                            {
                                patch.FileType = UpgradeFileType.UpgradeFile;
                            }
                        }
                        if (subNode.name.Equals("Note"))
                        {
                            patch.Note = subNode.value;
                        }

                    }


                }

                return patch;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return default(PatchInfo);
            }
        }
                
        /// <summary>
        /// 获取最新的版本信息
        /// </summary>
        /// <param name="patches"></param>
        /// <returns></returns>
        public static string GetLastVersionInfo(List<PatchInfo> patches)
        {
            // Holds the best version seen so far and is returned; an empty or null list gives "".
            string secondVersion = "";
            try
            {
                if (patches != null && patches.Count > 0)
                {
                    string currMajorVer = "";//当前程序大版本
                    string currSecondVer = "";//当前程序小版本
                    string compareSecondVer = "";

                    int currSecondVerInt = 0;//当前程序小版本
                    int compareSecondVerInt = 0;

                    for (int i = 0; i < patches.Count; i++)
                    {
                        // The first patch sets the baseline, so its major version decides which
                        // later patches can compete.
                        if (i == 0)
                        {
                            secondVersion = patches[i].Version;
                        }
                        else
                        {
                            currSecondVer = "";
                            compareSecondVer = "";

                            currMajorVer = GetMajorVersion(secondVersion);

                            if (patches[i].Version.StartsWith(currMajorVer))
                            {
                                currSecondVer = GetSecondVersion(secondVersion);
                                compareSecondVer = GetSecondVersion(patches[i].Version);

                                // A fourth part that is not numeric on either side leaves the
                                // current best unchanged; only a strictly higher build replaces
                                // it.
                                if (int.TryParse(currSecondVer, out currSecondVerInt) && int.TryParse(compareSecondVer, out compareSecondVerInt) && compareSecondVerInt > currSecondVerInt)
                                {
                                    secondVersion = patches[i].Version;
                                }
                            }

                        }

                    }

                }

                return secondVersion;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // A failure, such as a patch with a null Version, gives "" rather than a partial
                // result.
                return "";
            }

        }

        /// <summary>
        /// 获取补丁包提示信息
        /// </summary>
        /// <param name="patches"></param>
        /// <returns></returns>
        public static string[] GetUpgradeNoteInfos(List<PatchInfo> patches)
        {
            try
            {
                List<string> noteList = new List<string>();
                if (patches != null && patches.Count > 0)
                {
                    // Notes are gathered in list order; null or empty notes add nothing.
                    foreach (PatchInfo info in patches)
                    {
                        if (info.Note != null && info.Note != "")
                        {
                            // A note containing the "MdIndent" marker is split at every ';' and
                            // all pieces are added as separate lines, including empty pieces and
                            // the marker text itself, e.g. "MdIndent a;MdIndent b" gives two
                            // entries.
                            if (info.Note.Contains("MdIndent"))
                            {
                                //分行
                                string[] noteArray = info.Note.Split(new char[] { ';' });
                                if (noteArray != null && noteArray.Length > 0)
                                {
                                    noteList.AddRange(noteArray);
                                }
                            }
                            else
                            {
                                //未分行
                                noteList.Add(info.Note);
                            }
                        }
                    }
                }
                return noteList.ToArray();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // Failure returns null, while an empty or null input list returns an empty array,
                // so callers must handle both.
                return null;
            }
        }
                
        /// <summary>
        /// 获取补丁包大小和
        /// </summary>
        /// <param name="patches"></param>
        /// <returns></returns>
        public static long GetUpgradeFileSummarySize(List<PatchInfo> patches)
        {
            // Sum of every patch's FileSize in bytes; a null or empty list gives 0.
            long upgradePackSize = 0;

            if (patches != null && patches.Count > 0)
            {
                foreach (PatchInfo info in patches)
                {
                    upgradePackSize += info.FileSize;
                }
            }

            return upgradePackSize;
        }

        /// <summary>
        /// 获取安排信息表
        /// </summary>
        /// <param name="majorVersion"></param>
        /// <param name="secondVersion"></param>
        /// <param name="newwareVersion"></param>
        /// <param name="upgradePackSize"></param>
        /// <param name="upgradeNotes"></param>
        /// <returns></returns>
        public static string GetArrangeUpdateInfo(string majorVersion,string secondVersion, string newwareVersion, long upgradePackSize, string[] upgradeNotes)
        {
            string temp = "";
            string split = Environment.NewLine;
            float size = 0;

            temp = temp + (Resources.arange_currVersion) + majorVersion + "."
                + secondVersion + Resources.arange_chang_to + newwareVersion + split;

            // The unit is chosen by strict comparisons on powers of 1024; 1024 * 1024 * 1024 still
            // fits in an int, so these limits do not overflow.
            if (upgradePackSize > 1024 * 1024 * 1024)
            {
                size = (float)upgradePackSize / 1024 / 1024 / 1024;
                temp = temp + (Resources.arange_upgradePackMsg) + " " + size.ToString("#0.00") + "GB" + split;
            }
            else if (upgradePackSize > 1024 * 1024 && upgradePackSize < 1024 * 1024 * 1024)
            {
                // Example: 5,242,880 bytes divides to 5.0 and prints "5.00MB"; "#0.00" uses the
                // current culture's decimal separator.
                size = (float)upgradePackSize / 1024 / 1024;
                temp = temp + (Resources.arange_upgradePackMsg) + " " + size.ToString("#0.00") + "MB" + split;
            }
            else if (upgradePackSize > 1024 && upgradePackSize < 1024 * 1024)
            {
                size = (float)upgradePackSize / 1024;
                temp = temp + (Resources.arange_upgradePackMsg) + " " + size.ToString("#0.00") + "KB" + split;
            }
            else
            {
                // Sizes up to 1024 bytes are printed as a whole number with "B".
                size = upgradePackSize;
                temp = temp + (Resources.arange_upgradePackMsg) + " " + size.ToString("0") + "B" + split;
            }

            if (upgradeNotes != null && upgradeNotes.Length > 0)
            {
                // A single note goes on the same line as the heading; several notes each get their
                // own line under it.
                if (upgradeNotes.Length == 1)
                {
                    temp = temp + (Resources.arrange_upradeTitle) + upgradeNotes[0] + split;
                }
                else
                {
                    temp = temp + (Resources.arrange_upradeTitle) + split;

                    foreach (string item in upgradeNotes)
                    {
                        temp = temp + item + split;
                    }
                }
            }

            return temp;
        }
        
        /// <summary>
        /// 根据序列号排列补丁顺序
        /// </summary>
        /// <param name="patches"></param>
        /// <returns></returns>
        public static string[] GetPatchOrderList(PatchInfo[] patches)
        {
            // Returns patch file names in ascending serial-number order; patches without a usable
            // serial are left out.
            List<string> result = new List<string>();
            List<long> snNumList = new List<long>();
            Dictionary<long, string> patchNameDic = new Dictionary<long, string> { };

            if (patches != null && patches.Length > 0)
            {
                foreach (PatchInfo patch in patches)
                {
                    try
                    {
                        // A null or non-numeric SN makes long.Parse throw, and the catch drops
                        // that patch.
                        long sn = long.Parse(patch.SN);

                        // A duplicate serial makes Dictionary.Add throw before the number is
                        // listed, so only the first patch with that serial is kept and the lookup
                        // below always finds its key.
                        patchNameDic.Add(sn, patch.FileName);

                        snNumList.Add(sn);
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message;
                    }
                }

                // Ascending numeric sort, e.g. serials 30, 10, 20 give the file names for 10, 20,
                // 30 in that order.
                snNumList.Sort();


                if (snNumList.Count > 0)
                {
                    for (int i = 0; i < snNumList.Count; i++)
                    {
                        result.Add(patchNameDic[snNumList[i]]);
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// 获取分割线字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetSplitLine(int length)
        {
            // Builds a run of backslashes; @"\" is one backslash, so length 5 gives five
            // characters. Zero or a negative length gives "".
            string split = "";

            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    split += @"\";
                }
            }

            return split;
        }

        /// <summary>
        /// 获取空白字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetSpace(int length)
        {
            // Builds that many spaces; zero or a negative length gives "".
            string space = "";

            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    space += " ";
                }
            }

            return space;
        }

        /// <summary>
        /// 判断是否更新文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsUpdateFile(string filePath)
        {
            // An empty path is never an update file.
            if (filePath != "")
            {
                string[] comFiles = UpdateCommFile.UPDATE_FILES;

                string comFile = "";

                for (int i = 0; i < comFiles.Length; i++)
                {
                    comFile = comFiles[i];

                    // A case-insensitive suffix match, so any path whose text ends with a listed
                    // name counts, whatever folder comes before it.
                    if ((filePath.ToLower()).EndsWith((comFile).ToLower()))
                    {
                        return true;

                    }
                }
            }

            return false;
        }
    }
}
