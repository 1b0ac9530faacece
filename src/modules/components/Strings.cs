/*
 * Both methods turn any object into trimmed text and differ only in what a blank value becomes.
 */
using System;

namespace file_upload_v2019.modules.components
{
    /// <summary>
    /// null、""、空白处理的几个方法
    /// </summary>
    public class Strings
    {
        /// <summary>
        /// 字符串为null或空白则返回null，否则返回值
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string getNullString(object s)
        {
            if (s == null)
            {
                return null;
            }
            else if (s.ToString().Trim() != "")
            {
                // Trims the ToString result, so 5 becomes "5" and "  a " becomes "a".
                return s.ToString().Trim();
            }
            else
            {
                // Blank input such as "   " gives null here, unlike getEmptyString.
                return null;
            }
        }
        /// <summary>
        /// 字符串为null则返回null，是空白返回""，否则返回值
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string getEmptyString(object s)
        {
            if (s == null)
            {
                return null;
            }
            else if (s.ToString().Trim() != "")
            {
                return s.ToString().Trim();
            }
            else
            {
                // Blank input gives "" here, so callers can tell null input apart from blank
                // input.
                return "";
            }
        }
    }
}
