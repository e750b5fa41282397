/*
 * Shared helpers: MD5 hex digests, HTML tag stripping with optional truncation, and a COUNT query
 * through SqlHelper.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using mttShopBL;

namespace SengGuipin
{
    /// <summary>
    /// 公用方法
    /// </summary>
    public class clsCommon
    {
        /// <summary>
        /// MD5加密（32位大写）
        /// </summary>
        public static string strMd5(string str)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
            // BitConverter yields pairs like "0A-1B"; removing the dashes leaves 32 uppercase hex
            // digits.
            return BitConverter.ToString(hash).Replace("-", "");
        }
        /// <summary>
        /// 增值服务密码的加密（两次MD5）
        /// </summary>
        public static string strMd5Admin(string str)
        {
            // The second hash runs over the first one's hex text, not over its raw bytes.
            return strMd5(strMd5(str));
        }
        /// <summary>
        /// 去掉HTML标记
        /// </summary>
        public static string FilterHTML(string str)
        {
            // Removes everything from each < to the next >, then trims; a < with no closing >
            // stays.
            return Regex.Replace(str, "<[^>]*>", "").Trim();
        }
        /// <summary>
        /// 去掉HTML标记并截取长度
        /// </summary>
        public static string FilterHTML(string str, int length)
        {
            str = FilterHTML(str);
            return str.Length > length ? str.Substring(0, length) : str;
        }
        /// <summary>
        /// 记录数
        /// </summary>
        public static object CountTable(string name, string table, string where, string column)
        {
            // If the query fails, getDtb returns null and reading Rows then throws.
            return SqlHelper.getDtb(name, "SELECT COUNT(" + column + ") FROM " + table + " " + where).Rows[0][0];
        }
    }
}
