/*
 * Computes MD5 or SHA-1 digests of a file's contents and turns each digest byte into text with a
 * format string fetched through GetString. The blockletter flag picks which of two stored format
 * strings is used. The MD5 method catches any failure and returns an empty string, while
 * exceptions from opening or reading the file in the SHA-1 method reach the caller.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RalreDor.Function
{
    public class DataValidation
    {
        public static string GetMD5HashFromFile(string fileName, bool blockletter)
        {
            try
            {
                // FileShare.Read lets other readers keep the file open while it is hashed.
                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] array = new MD5CryptoServiceProvider().ComputeHash(fileStream);
                fileStream.Close();
                StringBuilder stringBuilder = new StringBuilder();
                // MD5 yields 16 bytes, so the result joins 16 formatted bytes in order.
                for (int num = 0; num < array.Length; num++)
                {
                    if (!blockletter)
                    {
                        stringBuilder.Append(array[num].ToString(GetString(6314)));
                    }
                    else
                    {
                        stringBuilder.Append(array[num].ToString(GetString(6306)));
                    }
                }
                return stringBuilder.ToString();
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, ends here.
                return "";
            }
        }

        public static string GetSHA1HashFromFile(string fileName, bool blockletter)
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] array = new SHA1CryptoServiceProvider().ComputeHash(fileStream);
            fileStream.Close();
            StringBuilder stringBuilder = new StringBuilder();
            // SHA-1 yields 20 bytes, each appended in order.
            for (int num = 0; num < array.Length; num++)
            {
                if (!blockletter)
                {
                    stringBuilder.Append(array[num].ToString(GetString(6314)));
                }
                else
                {
                    stringBuilder.Append(array[num].ToString(GetString(6306)));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Resolves a numeric id to text through UpdaterStrings.Get.
        /// </summary>
        internal static string GetString(int id)
        {
            return RalreDor.UpdaterStrings.Get(id);
        }
    }
}
