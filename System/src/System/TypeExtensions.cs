/*
 * Parses an enum member name into T, returning defaultValue instead of throwing when the name is
 * null or unknown or T is not an enum.
 */
using System;
#pragma warning disable 1591

namespace System
{
    public static class TypeExtensions
    {
        /// <summary>
        /// 将枚举名转换为泛型枚举
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this string enumName, T defaultValue = default)
        {
            try
            {
                // Matching is case-sensitive, and numeric strings also parse.
                return (T)Enum.Parse(typeof(T), enumName);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
