/*
 * Downloads a page's text with WebClient, decoding it with the named encoding; any failure, an
 * unknown encoding name included, is returned as the exception message instead of being thrown.
 */
using System;
using System.Net;
using System.Text;

namespace Acquisition
{
    /// <summary>
    /// 采集远程网页
    /// </summary>
    public class getRemoteHtml
    {
        /// <summary>
        /// 取得网址的网页文本，出错时返回错误信息
        /// </summary>
        public static string GetHtml(string url, string encoding)
        {
            try
            {
                WebClient client = new WebClient();
                client.Encoding = Encoding.GetEncoding(encoding);
                return client.DownloadString(url);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
