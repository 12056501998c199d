/*
 * Builds a patch list from upgrade file records, and copies or deletes files and directory trees
 * on disk. CreatePatchInfoFile creates the target's parent folder and fills master and software
 * info into a PatchList. It then adds one numbered entry per UpgradeFile record.
 * CopyFilesToDirKeepSrcDirName and CopyFilesToDir pick CopyFile or CopyDirectory by whether the
 * source is a directory, and CopyDirectory recurses through CopyFile and itself. The two delete
 * methods walk a tree depth-first, removing files before their folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace RalreDor.Function
{
	public class GenFileProcess
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreatePatchInfoFile(string filepath, List<DataStruct.PatchInfo> patchInfos)
		{
			// A null list returns at once: no directory is created and nothing is built.
			bool flag = patchInfos == null;
			if (!flag)
			{
				FileInfo fileInfo = new FileInfo(filepath);
				// Makes the parent folder of filepath if it is missing.
				bool flag2 = !Directory.Exists(fileInfo.Directory.ToString());
				if (flag2)
				{
					Directory.CreateDirectory(fileInfo.Directory.ToString());
				}
				DataStruct.Patch.PatchList patchList = new DataStruct.Patch.PatchList(filepath);
				patchList.masterInfo.attribute["dataSource"] = "TalsaTec Dev";
				patchList.masterInfo.attribute["creationTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				patchList.AddBaseMasterInfo();
				DataStruct.Patch.MasterNode header = patchList.header;
				patchList.AddElementInfo(header);
				patchList.wareInfo.value = DataStruct.UpdateInfoSys.Instance.CurwareName;
				patchList.AddSorftwareInfo();
				DataStruct.Patch.MasterNode sorftware = patchList.sorftware;
				patchList.AddElementInfo(sorftware);
				// The loop only runs when the patchInfos argument is non-empty; an empty list
				// yields a file with no patch entries.
				bool flag3 = patchInfos.Count > 0;
				if (flag3)
				{
					// num counts only UpgradeFile entries, so input records of types UpgradeFile,
					// other, UpgradeFile get numbers 1 and 2, with no gap.
					int num = 0;
					foreach (DataStruct.PatchInfo patchInfo in patchInfos)
					{
						DataStruct.UpgradeFileType fileType = patchInfo.FileType;
						bool flag4 = fileType == DataStruct.UpgradeFileType.UpgradeFile;
						if (flag4)
						{
							patchList.InitPatchFileInfo();
							patchList.patchInfo.value = patchInfo.FileName;
							patchList.patchInfo.attribute["version"] = patchInfo.Version;
							patchList.patchInfo.attribute["serial"] = patchInfo.SN;
							patchList.patchInfo.attribute["fileSize"] = patchInfo.FileSize.ToString();
							patchList.patchInfo.attribute["filePath"] = patchInfo.FilePath.Remove(0, DataStruct.UpdateInfoSys.Instance.UpgradeRootUrl.Length).Replace("\\", "/");
							patchList.patchInfo.attribute["releaseTime"] = patchInfo.ReleaseTime.ToString("yyyy-MM-dd HH:mm:ss");
							patchList.patchInfo.attribute["fileSecureToken"] = patchInfo.SHA1;
							patchList.patchNote.value = patchInfo.Note;
							num++;
							patchList.AddPatchFileInfo(num);
							// A clone of PatchFile, not the PatchFile object itself, is what gets
							// added for this entry.
							DataStruct.Patch.ParentNode patchFile = (DataStruct.Patch.ParentNode)patchList.PatchFile.Clone();
							patchList.AddPatchFile(patchFile);
						}
					}
				}
				// The patchs node is added once, after the loop, whether or not any entries were
				// added.
				DataStruct.Patch.MasterNode patchs = patchList.patchs;
				patchList.AddElementComponent(patchs);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CopyFilesToDirKeepSrcDirName(string srcPath, string destDir)
		{
			bool flag = !Directory.Exists(srcPath);
			bool result;
			if (flag)
			{
				// A source that is not a directory is treated as a file; a path that does not
				// exist at all fails in CopyFile and returns false.
				bool flag3 = !CopyFile(srcPath, destDir);
				if (flag3)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			else
			{
				// The source folder's own name is appended, so D:\a\pkg copied to E:\out ends up
				// as E:\out\pkg.
				bool flag4 = !CopyDirectory(srcPath, destDir + "\\" + new DirectoryInfo(srcPath).Name);
				if (flag4)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike CopyFilesToDirKeepSrcDirName, a directory's contents land directly in destDir
		/// with no extra folder level; this one is an instance method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CopyFilesToDir(string srcPath, string destDir)
		{
			bool flag = Directory.Exists(srcPath);
			if (flag)
			{
				bool flag2 = !CopyDirectory(srcPath, destDir);
				if (flag2)
				{
					return false;
				}
			}
			else
			{
				bool flag4 = !CopyFile(srcPath, destDir);
				if (flag4)
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CopyDirectory(string srcDir, string destDir)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(srcDir);
			DirectoryInfo directoryInfo2 = new DirectoryInfo(destDir);
			// Refuses a destination equal to or inside the source, compared case-insensitively;
			// the trailing backslash keeps C:\ab from counting as inside C:\a. Without this check,
			// the destination would show up among the source's subfolders and be copied into
			// itself.
			bool flag = (directoryInfo2.FullName.TrimEnd('\\') + "\\").StartsWith(directoryInfo.FullName.TrimEnd('\\') + "\\", StringComparison.CurrentCultureIgnoreCase);
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = !directoryInfo.Exists;
				if (flag2)
				{
					result = false;
				}
				else
				{
					bool flag3 = !directoryInfo2.Exists;
					if (flag3)
					{
						directoryInfo2.Create();
					}
					FileInfo[] files = directoryInfo.GetFiles();
					for (int i = 0; i < files.Length; i++)
					{
						// The first failed copy returns false at once; files and folders already
						// copied stay in place.
						bool flag4 = !CopyFile(files[i].FullName, directoryInfo2.FullName);
						if (flag4)
						{
							return false;
						}
					}
					DirectoryInfo[] directories = directoryInfo.GetDirectories();
					for (int i = 0; i < directories.Length; i++)
					{
						// Each subfolder recurses with the same checks, into a folder of the same
						// name under the destination.
						bool flag5 = !CopyDirectory(directories[i].FullName, directoryInfo2.FullName + "\\" + directories[i].Name);
						if (flag5)
						{
							return false;
						}
					}
					result = true;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CopyFile(string srcFile, string destDir)
		{
			// A missing source file returns false without creating destDir.
			bool flag = !File.Exists(srcFile);
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(destDir);
				bool flag2 = !directoryInfo.Exists;
				if (flag2)
				{
					directoryInfo.Create();
				}
				string fileName = Path.GetFileName(srcFile);
				// Overwrites any file of the same name; exceptions from File.Copy are not caught
				// and reach the caller.
				File.Copy(srcFile, directoryInfo.FullName + "\\" + fileName, true);
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DeleteFolder(string dir)
		{
			// A folder that does not exist counts as already deleted and returns true.
			bool flag = Directory.Exists(dir);
			bool result;
			if (flag)
			{
				foreach (string text in Directory.GetFileSystemEntries(dir))
				{
					bool flag2 = File.Exists(text);
					if (flag2)
					{
						File.Delete(text);
					}
					else
					{
						bool flag3 = !DeleteFolder(text);
						if (flag3)
						{
							return false;
						}
					}
				}
				// This delete is not recursive, so it succeeds only because the loop has emptied
				// the folder first; exceptions from any delete here reach the caller.
				Directory.Delete(dir);
				result = true;
			}
			else
			{
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DeleteFolder1(string dir)
		{
			bool result;
			// Same walk as DeleteFolder, but any exception turns into false; items already deleted
			// stay deleted.
			try
			{
				bool flag = Directory.Exists(dir);
				if (flag)
				{
					foreach (string text in Directory.GetFileSystemEntries(dir))
					{
						bool flag2 = File.Exists(text);
						if (flag2)
						{
							File.Delete(text);
						}
						else
						{
							bool flag3 = !DeleteFolder1(text);
							if (flag3)
							{
								return false;
							}
						}
					}
					// The recursive delete here also removes any entries the loop left behind.
					Directory.Delete(dir, true);
				}
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GenFileProcess()
		{
		}
	}
}
