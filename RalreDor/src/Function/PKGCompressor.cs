/*
 * Packs files or folder trees into zip archives and unpacks archives back to disk, using
 * SharpZipLib streams and its ZipFile updater. A lazily created single instance holds the deflate
 * level that the two stream-based pack methods read each time they open an archive. Folder packing
 * walks the tree through the recursive listing helpers, turns each full path into an entry name
 * relative to the packed root, and copies every file into its own entry. Both unpack paths read
 * entries in order from a ZipInputStream and use IsInsideFolder to skip any entry whose resolved
 * path would land outside the output folder.
 */
using System;

using System.Collections.Generic;


using System.Text;

using System.IO;

using ICSharpCode.SharpZipLib.Core;

using ICSharpCode.SharpZipLib.Zip;



namespace RalreDor.Function

{
    public class PKGCompressor

    {

        /// <summary>
        /// Shared instance; stays null until Instance is first read.
        /// </summary>
        static PKGCompressor sInstance = null;

        /// <summary>
        /// Deflate level passed to ZipOutputStream.SetLevel; set to 6 by the constructor and
        /// changed only through SetCompressLevel.
        /// </summary>
        int CompressLevel;

        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards.
        /// </summary>
        public static PKGCompressor Instance

        {

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get

            {

                if (sInstance == null)

                {

                    sInstance = new PKGCompressor();

                }

                return sInstance;

            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private PKGCompressor()

        {

            CompressLevel = 6;

        }



        /// <summary>
        /// Takes effect for every later GenerateZipFile or GenerateZipFileFromFolder call;
        /// GenerateZipFileFromFolder1 does not read this level.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCompressLevel(int level)

        {

            PKGCompressor.Instance.CompressLevel = level;

        }



        /// <summary>
        /// Writes a single-entry archive whose entry name is only the file name of fileToZip,
        /// without its directory, and stamps it with the source's last write time and length. File
        /// errors propagate to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GenerateZipFile(string fileToZip, string zipedFilename)

        {

            using (FileStream ZipFile = File.Create(zipedFilename))

            {

                using (ZipOutputStream ZipStream = new ZipOutputStream(ZipFile))

                {

                    ZipStream.SetLevel(PKGCompressor.Instance.CompressLevel);



                    FileInfo fi = new FileInfo(fileToZip);



                    ZipEntry zipEntry = new ZipEntry(Path.GetFileName(fileToZip));

                    zipEntry.DateTime = fi.LastWriteTime;

                    zipEntry.Size = fi.Length;



                    ZipStream.PutNextEntry(zipEntry);



                    byte[] buffer = new byte[4096];

                    using (FileStream streamReader = File.OpenRead(fileToZip))

                    {

                        StreamUtils.Copy(streamReader, ZipStream, buffer);

                    }

                    ZipStream.CloseEntry();

                    // Once ownership is released, Close leaves the FileStream open, so the outer
                    // using block is what closes the file; Finish writes the archive's central
                    // directory before that.
                    ZipStream.IsStreamOwner = false;

                    ZipStream.Finish();

                    ZipStream.Close();



                }

            }



        }



        /// <summary>
        /// Packs every file under folderToZip into entries named relative to that folder with
        /// forward slashes; any exception is swallowed, so a caller cannot tell failure from
        /// success and may be left with a partial or empty zip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GenerateZipFileFromFolder(string folderToZip, string zipedFilename)

        {

            try

            {

                using (FileStream ZipFile = File.Create(zipedFilename))

                {

                    using (ZipOutputStream ZipStream = new ZipOutputStream(ZipFile))

                    {

                        ZipStream.SetLevel(PKGCompressor.Instance.CompressLevel);

                        List<string> files = GetAllFilenamesFromFolder(folderToZip);

                        for (int i = 0; i < files.Count; i++)

                        {

                            string file = files[i];

                            // Skips the output archive when it lies inside the folder being
                            // packed, but only when zipedFilename is given in exactly the
                            // forward-slash full-path form the listing produces.
                            if (!file.Equals(zipedFilename))

                            {

                                FileInfo fi = new FileInfo(file);



                                // Puts the root into the same form as the listed files so
                                // GetRelativePath can strip it as a prefix; for example
                                // "C:\data\pkg" becomes "C:/data/pkg", and "C:/data/pkg/sub/a.txt"
                                // then yields the entry "/sub/a.txt".
                                folderToZip = TranslateBackSlash(Path.GetFullPath(folderToZip));

                                ZipEntry zipEntry = new ZipEntry(GetRelativePath(folderToZip, file));

                                zipEntry.DateTime = fi.LastWriteTime;

                                zipEntry.Size = fi.Length;



                                ZipStream.PutNextEntry(zipEntry);



                                using (FileStream streamReader = File.OpenRead(file))

                                {

                                    byte[] buffer = new byte[4096];

                                    StreamUtils.Copy(streamReader, ZipStream, buffer);

                                }

                                ZipStream.CloseEntry();

                            }

                        }





                        ZipStream.IsStreamOwner = false;

                        ZipStream.Finish();

                        ZipStream.Close();

                    }

                }

            }

            catch (System.Exception)

            {

            }

        }







        /// <summary>
        /// Adds a directory entry for every folder below rootFolder, then each file in the folder,
        /// then recurses into subfolders. Entry names are the paths with the rootFolder prefix cut
        /// off, so they keep a leading backslash.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void compressFile(ZipFile zipFile, string folderToZip, string rootFolder)

        {

            string entryName = folderToZip.Substring(rootFolder.Length);

            // The first call passes the packed folder itself, whose name is non-empty because
            // rootFolder is its parent, so only an exact match of rootFolder would be skipped
            // here.
            if (entryName.Length > 0)

            {

                zipFile.AddDirectory(entryName);

            }

            string[] files = Directory.GetFiles(folderToZip);

            for (int i = 0; i < files.Length; i++)

            {

                string filename = files[i];

                zipFile.Add(filename, filename.Substring(rootFolder.Length));

            }

            files = Directory.GetDirectories(folderToZip);

            foreach (string folder in files)

            {

                compressFile(zipFile, folder, rootFolder);

            }

        }



        /// <summary>
        /// Builds the archive through ZipFile's batched update, in which nothing is written until
        /// CommitUpdate. Returns false after printing the exception, and true otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenerateZipFileFromFolder1(string folderToZip, string zipedFilename)

        {

            try

            {

                ZipFile zipFile = ZipFile.Create(zipedFilename);

                zipFile.BeginUpdate();

                // Uses the parent of folderToZip as the root, so entry names keep the folder's own
                // name; "C:\data\pkg" gives root "C:\data" and entries like "\pkg\a.txt". A path
                // with no backslash makes LastIndexOf return -1, Substring throws, and the method
                // returns false.
                compressFile(zipFile, folderToZip, folderToZip.Substring(0, folderToZip.LastIndexOf("\\")));



                zipFile.CommitUpdate();

                zipFile.Close();

            }

            catch (System.Exception error)

            {

                Console.WriteLine(error.ToString());

                return false;

            }

            return true;

        }



        /// <summary>
        /// Returns filename with the rootFolder prefix removed. The check is ordinal and
        /// case-sensitive, so both strings must use the same slashes and casing, and an exception
        /// is thrown when rootFolder is not a prefix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetRelativePath(string rootFolder, string filename)

        {

            if (filename.Length < rootFolder.Length)

            {

                throw new Exception(string.Format("['{0}'µś» '{1}'ńÜäÕŁÉń▒╗]", filename, rootFolder));

            }

            if (!filename.StartsWith(rootFolder))

            {

                throw new Exception(string.Format("['{0}'µŚĀµ│ĢÕŠŚÕł░ '{1}'ńÜäńøĖÕ»╣ĶĘ»ÕŠä]", filename, rootFolder));

            }

            return filename.Remove(0, rootFolder.Length);

        }



        /// <summary>
        /// Turns every backslash into a forward slash and leaves the rest of the path unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string TranslateBackSlash(string originalPath)

        {

            originalPath = originalPath.Replace(@"\", @"/");

            return originalPath;

        }




        /// <summary>
        /// Throws DirectoryNotFoundException for a missing folder before the recursive walk starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetAllFilenamesFromFolder(string rootFolder)

        {

            if (!Directory.Exists(rootFolder))

            {

                throw new DirectoryNotFoundException(string.Format("ńø«ÕĮĢÕ╝éÕĖĖ: '{0}'.", rootFolder));

            }

            return GetAllFilenamesFromFolder(new DirectoryInfo(rootFolder));

        }



        /// <summary>
        /// Depth-first listing: the files of every subdirectory come before the files directly in
        /// root, and all paths are full paths in forward-slash form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetAllFilenamesFromFolder(DirectoryInfo root)

        {

            List<string> list = new List<string>();



            DirectoryInfo[] children = root.GetDirectories();



            if (children.Length > 0)

            {

                for (int i = 0; i < children.Length; i++)

                {

                    DirectoryInfo d = children[i];

                    list.AddRange(GetAllFilenamesFromFolder(d));

                }

            }

            FileInfo[] files = root.GetFiles();

            if (files.Length > 0)

            {

                for (int i = 0; i < files.Length; i++)

                {

                    FileInfo file = files[i];

                    list.Add(TranslateBackSlash(file.FullName));

                }

            }

            return list;

        }



        /// <summary>
        /// Returns the total byte length of all files under folderPath, counting nested folders
        /// through recursion; a missing folder at any level throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long GetFolderSize(string folderPath)

        {

            long length = 0;

            if (!Directory.Exists(folderPath))

            {

                throw new DirectoryNotFoundException(string.Format("ńø«ÕĮĢÕ╝éÕĖĖ: '{0}'.", folderPath));

            }



            DirectoryInfo dir = new DirectoryInfo(folderPath);

            FileInfo[] fileArr = dir.GetFiles();



            DirectoryInfo[] subDir = dir.GetDirectories();



            for (int i = 0; i < subDir.Length; i++)

            {

                string path = subDir[i].FullName;

                length += GetFolderSize(path);

            }



            for (int i = 0; i < fileArr.Length; i++)

            {

                FileInfo fileObj = fileArr[i];

                length = length + fileObj.Length;

            }



            return length;

        }





        /// <summary>
        /// Extracts into the directory part of savePath, not into savePath itself; for example
        /// "D:\out\pkg.zip" extracts into "D:\out\". Any exception stops the extraction silently,
        /// and entries already written stay on disk.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnzipFile(string zipFile, string savePath)

        {

            try

            {

                string finaloutPath = Path.GetDirectoryName(savePath);

                if (!Directory.Exists(finaloutPath))

                {

                    Directory.CreateDirectory(finaloutPath);

                }

                if (!finaloutPath.EndsWith(@"\"))

                {

                    finaloutPath = finaloutPath + @"\";

                }



                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFile)))

                {

                    ZipEntry theEntry;

                    while ((theEntry = s.GetNextEntry()) != null)

                    {

                        string directoryName = string.Empty;

                        string fileDir = theEntry.Name;

                        // For the entry "sub/a.txt", Path.GetDirectoryName gives "sub", so
                        // directoryName is "sub\" and fileName is "a.txt".
                        if (!String.IsNullOrEmpty(fileDir))

                            directoryName = Path.GetDirectoryName(fileDir) + @"\";



                        string fileName = Path.GetFileName(fileDir);



                        // Entries whose combined path resolves outside the output folder, for
                        // example through ".." segments, are skipped instead of written.
                        if (!IsInsideFolder(finaloutPath, finaloutPath + directoryName + fileName))

                        {

                            continue;

                        }



                        if (!Directory.Exists(finaloutPath + directoryName))

                        {

                            Directory.CreateDirectory(finaloutPath + directoryName);

                        }



                        // A directory entry such as "sub/" has an empty file name, so only its
                        // folder is created above and no file is written.
                        if (!String.IsNullOrEmpty(fileName))

                        {

                            if (File.Exists(finaloutPath + directoryName + fileName))

                            {

                                File.Delete(finaloutPath + directoryName + fileName);

                            }

                            using (FileStream streamWriter = File.Create(finaloutPath + directoryName + fileName))

                            {

                                int size = 2048;

                                byte[] data = new byte[2048];

                                // Read returns bytes of the current entry only and returns 0 at
                                // that entry's end, which ends the loop before GetNextEntry moves
                                // on.
                                while (true)

                                {

                                    size = s.Read(data, 0, data.Length);

                                    if (size > 0)

                                    {

                                        streamWriter.Write(data, 0, size);

                                    }

                                    else

                                    {

                                        break;

                                    }

                                }

                                streamWriter.Close();

                            }

                        }

                    }

                    s.Close();

                }

            }

            catch (System.Exception)

            {

            }

        }



        /// <summary>
        /// Extracts next to the archive itself, into the part of path before its last '/'. A path
        /// without '/' makes Substring throw before anything is opened, and that exception reaches
        /// the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnzipFile(string path)

        {

            // With everyFile set to 1, i % everyFile is always 0, so the 20 ms pause runs after
            // every entry; 50 entries add about one second.
            int i = 0, everyFile = 1;

            // Sets a static SharpZipLib default, so UTF-8 entry-name decoding also applies to
            // every later archive operation in the process.
            ZipConstants.DefaultCodePage = Encoding.UTF8.CodePage;

            String dir = path.Substring(0, path.LastIndexOf('/'));

            ZipEntry theEntry;

            ZipInputStream strmZipInputStream = new ZipInputStream(File.OpenRead(path));

            while ((theEntry = strmZipInputStream.GetNextEntry()) != null)

            {

                SaveToFile(theEntry, strmZipInputStream, dir);

                i++;

                if (i % everyFile != 0) continue;

                System.Threading.Thread.Sleep(20);

            }

            try

            {

                strmZipInputStream.Close();

            }

            catch (System.Exception)

            {

            }

        }



        /// <summary>
        /// Writes one entry under strPath. Directory entries create their folder and write no data,
        /// and any failure is swallowed so the caller's loop moves on to the next entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SaveToFile(ZipEntry entry, ZipInputStream s, string strPath)

        {

            try

            {

                if (!String.IsNullOrEmpty(entry.Name))

                {

                    string fullPath = strPath + "/" + entry.Name;



                    // The trailing "/" on the base makes the check use the folder itself as its
                    // root, so a name that climbs out with ".." is dropped.
                    if (!IsInsideFolder(strPath + "/", fullPath))

                    {

                        return;

                    }



                    if (isFolder(fullPath))

                    {

                        if (!Directory.Exists(fullPath))

                        {

                            Directory.CreateDirectory(fullPath);

                        }

                        return;

                    }



                    if (File.Exists(fullPath))

                    {

                        File.Delete(fullPath);

                    }



                    // Creates missing parent folders, because an archive can list a file without a
                    // separate entry for its directory.
                    string directoryName = Path.GetDirectoryName(fullPath);

                    if (!Directory.Exists(directoryName))

                    {

                        Directory.CreateDirectory(directoryName);

                    }



                    using (FileStream streamWriter = File.Create(fullPath))

                    {

                        int size = 2048;

                        byte[] data = new byte[2048];



                        while (true)

                        {

                            size = s.Read(data, 0, data.Length);

                            if (size > 0)

                            {

                                streamWriter.Write(data, 0, size);

                            }

                            else

                            {

                                break;

                            }

                        }

                        streamWriter.Close();

                    }

                }

            }

            catch (System.Exception)

            {

            }

        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath and ends both with a separator before the
        /// prefix test, so that "D:\out" does not match "D:\outside\x". The comparison ignores
        /// case, and a candidate equal to the base itself passes.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string candidate)

        {

            string separator = Path.DirectorySeparatorChar.ToString();

            string root = Path.GetFullPath(baseFolder);

            if (!root.EndsWith(separator))

            {

                root += separator;

            }

            string target = Path.GetFullPath(candidate) + separator;

            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);

        }



        /// <summary>
        /// Treats only a trailing '/' as marking a directory entry. The input must not be empty;
        /// SaveToFile always passes a non-empty path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool isFolder(string input)

        {

            if (input[input.Length - 1] == '/')

            {

                return true;

            }

            return false;

        }



    }

}
