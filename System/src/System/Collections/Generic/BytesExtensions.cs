/*
 * Extension methods that turn byte sequences into text (comma-separated hex, packed hex, Base64 or
 * decoded characters), hash them with MD5, fold them into a one-byte sum, and pad them to a fixed
 * length. Each method enumerates or copies the input itself, so any IEnumerable<byte> works,
 * including lazy ones, and no method keeps state between calls. GetMD5String builds on GetMD5, and
 * both padding methods join the input and the filler through Merge from IEnumerableExtensions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace System.Collections.Generic
{
    public static class BytesExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToHexCodeString(this IEnumerable<Byte> data)
        {
            List<String> stringData = new List<String>();
            foreach (var item in data)
            {
                // "{0:X}" has no width, so bytes below 0x10 stay one character: {0x0A, 0xFF} gives
                // "A, FF".
                stringData.Add(String.Format("{0:X}", item));
            }
            return String.Join(", ", stringData.ToArray());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToHexString(this IEnumerable<Byte> data, string format = "{0:X2}")
        {
            var sb = new StringBuilder();
            foreach (var item in data)
            {
                // The default "{0:X2}" writes every byte as two digits with no separator, so
                // {0x0A, 0xFF} gives "0AFF"; a format passed by the caller must use placeholder
                // index 0.
                sb.AppendFormat(format, item);
            }
            return sb.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToBase64String(this IEnumerable<Byte> data)
        {
            return Convert.ToBase64String(data.ToArray());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeToString(this IEnumerable<Byte> data, string encode = "utf-8")
        {
            // GetEncoding throws for a name the runtime does not know; the default name is UTF-8.
            return System.Text.Encoding.GetEncoding(encode).GetString(data.ToArray());
        }

        /// <summary>
        /// MD5 计算
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] GetMD5(this IEnumerable<Byte> data)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            return md5.ComputeHash(data.ToArray());
        }

        /// <summary>
        /// MD5 计算
        /// </summary>
        /// <param name="capital">是否大写</param>
        /// <returns>MD5 string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetMD5String(this IEnumerable<Byte> data, bool capital = true)
        {
            var hashBytes = data.GetMD5();
            // A 16-byte MD5 digest gives 32 hex characters; capital picks "X2" for uppercase or
            // "x2" for lowercase.
            string format = capital ? "X2" : "x2";
            var sb = new System.Text.StringBuilder();
            for (var i = 0; i < hashBytes.Length; ++i)
                sb.Append(hashBytes[i].ToString(format));
            return sb.ToString();
        }

        /// <summary>
        /// 求校验和
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte CheckSum(this IEnumerable<Byte> data)
        {
            byte sum = 0x00;
            foreach (byte item in data)
            {
                // Byte addition wraps modulo 256 in the default unchecked context, so 0xF0 plus
                // 0x20 leaves 0x10; an empty input returns 0.
                sum += item;
            }
            return sum;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] PadRight(this IEnumerable<byte> data, int len, byte placeholder = 0)
        {
            int c = data.Count();
            // Input already at or past len comes back as an unchanged copy and is never truncated.
            if (c >= len)
            {
                return data.ToArray();
            }
            var padding = new byte[len - c];
            for (int i = 0; i < padding.Length; i++) padding[i] = placeholder;
            // Example: {1, 2} with len 4 and placeholder 0 becomes {1, 2, 0, 0}.
            return data.Merge<byte>(padding).ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] PadLeft(this IEnumerable<byte> data, int len, byte placeholder = 0)
        {
            int c = data.Count();
            if (c >= len)
            {
                return data.ToArray();
            }
            var padding = new byte[len - c];
            for (int i = 0; i < padding.Length; i++) padding[i] = placeholder;
            // Same rule as PadRight with the filler placed first: {1, 2} with len 4 becomes {0, 0,
            // 1, 2}.
            return padding.Merge<byte>(data).ToArray();
        }
    };

}
