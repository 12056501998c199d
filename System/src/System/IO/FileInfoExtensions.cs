/*
 * Computes MD5 digests of files and makes sure a file's parent directory exists. GetMD5 decides by
 * file size whether to stream the file or read it whole; the other two hash methods can be called
 * directly when the size is already known.
 */
using System.Security.Cryptography;
using System.IO;

namespace System.IO
{
    public static class FileInfoExtensions
    {
        /// <summary>
        /// 获取大文件的 MD5 值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] GetMD5ForLargeFile(this FileInfo fi)
        {
            MD5 md5 = null;
            FileStream fileStream = null;
            try
            {
                md5 = new MD5CryptoServiceProvider();
                // FileShare.ReadWrite lets the file be opened even while other handles have it
                // open for reading or writing.
                fileStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                var result = md5.ComputeHash(fileStream);
                return result;
            }
            finally
            {
                // do no forget close FileStream
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] GetMD5ForSmallFile(this FileInfo fi)
        {
            return new MD5CryptoServiceProvider().ComputeHash(File.ReadAllBytes(fi.FullName));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] GetMD5(this FileInfo fi)
        {
            // 10 * 1024 * 1024 is 10,485,760 bytes; larger files are streamed, and files at or
            // under that size are read fully into memory. FileInfo.Length throws
            // FileNotFoundException if the file does not exist.
            if (fi.Length > 10 * 1024 * 1024)
            {
                return fi.GetMD5ForLargeFile();
            }
            else
            {
                return fi.GetMD5ForSmallFile();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static FileInfo MakeDirectories(this FileInfo fi)
        {
            if (!fi.Directory.Exists)
            {
                // Create also builds every missing ancestor directory; returning fi allows
                // chaining before the file is written.
                fi.Directory.Create();
            }
            return fi;
        }
    }
}
