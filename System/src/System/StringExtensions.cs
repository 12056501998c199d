/*
 * Extension helpers on strings: MD5 hashing and byte conversion under a named encoding, hex
 * decoding, cutting out text between two markers, fixed-size slicing and rejoining, repetition,
 * joining, dictionary-driven replacement and case-insensitive wildcard matching. Slice feeds
 * IsometricInsert, and the dictionary Replace overload builds Wildcard's regex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
#pragma warning disable 1591

namespace System
{
    public static class StringExtensions
    {
        #region 加密相关
        /// <summary>
        /// 获取MD5，加密后的字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encodeName"></param>
        /// <returns></returns>
        public static string GetMD5String(this string input, string encodeName = "UTF-8")
        {
            var hashBytes = GetMD5(input, encodeName);
            var sb = new StringBuilder();
            // Each byte becomes two lowercase hex digits, e.g. 10 gives "0a", so the 16-byte MD5
            // hash yields a 32-character string.
            for (var i = 0; i < hashBytes.Length; i++)
                sb.Append(hashBytes[i].ToString("x2"));
            return sb.ToString();
        }
        /// <summary>
        /// 获取MD5
        /// </summary>
        /// <param name="input"></param>
        /// <param name="encodeName"></param>
        /// <returns></returns>
        public static byte[] GetMD5(this string input, string encodeName = "UTF-8")
        {
            // Encoding.GetEncoding throws for an unknown encoding name, and a null input throws
            // from GetBytes.
            return MD5.Create().ComputeHash(Encoding.GetEncoding(encodeName).GetBytes(input));
        }
        /// <summary>
        /// 获取字符串的byte数组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="encodeName"></param>
        /// <returns></returns>
        public static byte[] GetBytes(this string str, string encodeName = "UTF-8")
        {
            return Encoding.GetEncoding(encodeName).GetBytes(str);
        }
        #endregion

        /// <summary>
        /// Hex字符串转byte数组
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static byte[] HexStringToBytes(this string hexString)
        {
            // Two characters form each byte and an odd trailing character is dropped: "ABC" gives
            // one byte, 0xAB. A non-hex pair makes Convert.ToInt32 throw.
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                var val = Convert.ToInt32(hexString.Substring(i * 2, 2), 16);
                bytes[i] = (byte)val;
            }
            return bytes;
        }

        /// <summary>
        /// 获取中间字符
        /// </summary>
        /// <param name="sourse">Hello World!</param>
        /// <param name="startTag">llo</param>
        /// <param name="endTag">!</param>
        /// <returns>World</returns>
        public static string MiddleExcerpt(this string sourse, string startTag, string endTag)
        {
            var result = string.Empty;
            // Only the first startTag and the first endTag after it count, and both tags are
            // excluded: "Hello World!" with "llo" and "!" gives start 2, rightStr " World!", end
            // 6, result " World" with its leading space. A missing tag returns an empty string.
            var start = sourse.IndexOf(startTag);
            if (start != -1)
            {
                var rightStr = sourse.Substring(start + startTag.Length);
                var end = rightStr.IndexOf(endTag);
                if (end != -1)
                {
                    result = rightStr.Remove(end);
                }
            }
            return result;
        }
        /// <summary>
        /// 等量分割字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="size"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string IsometricInsert(this string source,int size,string value)
        {
            // E.g. "abcdefg", size 3, value "-" slices to "abc", "def", "g" and returns
            // "abc-def-g"; the separator goes only between pieces.
            return string.Join(value, source.Slice(size));
        }
        /// <summary>
        /// 按指定数量切割字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static List<string> Slice(this string source,int size)
        {
            var result = new List<string>();
            var index = 0;
            try
            {
                // Substring throws once fewer than size characters remain, and the catch then adds
                // that remainder of length source.Length % size. For "abcdefg" and size 3, "abc"
                // and "def" are added, Substring(6, 3) throws, and the catch adds "g".
                for (; index < source.Length; index += size)
                {
                    result.Add(source.Substring(index, size));
                }
            }
            catch (Exception)
            {
                result.Add(source.Substring(index, source.Length % size));
            }
            return result;
        }
        /// <summary>
        /// 获取多个重复后的字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="times"></param>
        /// <returns></returns>
        public static string Times(this string source,int times)
        {
            var result = new StringBuilder();
            // The test runs before the decrement, so times 3 appends three copies and zero or
            // negative times returns an empty string.
            while (times-- > 0)
            {
                result.Append(source);
            }
            return result.ToString();
        }
        /// <summary>
        /// 获取多个重复后的字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="times"></param>
        /// <returns></returns>
        public static string Times(this char source, int times)
        {
            var result = new StringBuilder();
            while (times-- > 0)
            {
                result.Append(source);
            }
            return result.ToString();
        }

        #region 数组Linq扩展
        /// <summary>
        /// 合并具有指定间隔符的字符串
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Combine(this IEnumerable<string> source, string joinString = "")
        {
            return string.Join(joinString, source);
        }
        #endregion

        #region 模式匹配
        /// <summary>
        /// 以匹配字典批量更改字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        public static string Replace(this string source, Dictionary<string, string> dictionary)
        {
            // Pairs apply one after another in the dictionary's enumeration order, so a later key
            // can match text inserted by an earlier value.
            foreach (var pair in dictionary)
            {
                source = source.Replace(pair.Key, pair.Value);
            }
            return source;
        }
        /// <summary>
        /// 使用通配符判断字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="wildcard">
        /// 支持使用符号：
        /// *	：任意数量的字符
        /// #	：零个或一个字符
        /// </param>
        /// <returns></returns>
        public static bool Wildcard(this string source, string wildcard)
        {
            //设置替换键值对
            const string pattern = "^{0}$";
            // Regex.Escape turns * and # into \* and \#, so these keys find exactly the wildcard
            // symbols while every other metacharacter stays literal.
            var dis = new Dictionary<string, string>
            {
                { @"\*", ".*"},
                { @"\#", ".?" },
            };
            //映射替换，并合成正则表达式
            var regex = string.Format(pattern, Regex.Escape(wildcard).Replace(dis));
            return Regex.IsMatch(source, regex, RegexOptions.IgnoreCase);
        }
        #endregion
    }

}
