/*
 * Request helpers for pages: reading form and query values with "" or 0 as defaults, testing the
 * method and the referrer, finding the site root, URL encoding, MD5 hashing, byte-size formatting
 * and a reachability check for a URL. The request members go through HttpContext.Current and need
 * a live request; the others do not.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace EvneTro.Common
{
    /// <summary>
    /// 请求参数、站点路径与常用工具
    /// </summary>
    public static class Utils
    {
        private static HttpRequest Request
        {
            get { return HttpContext.Current.Request; }
        }

        /// <summary>
        /// 取表单值，不存在时返回 ""
        /// </summary>
        public static string getFormString(string name)
        {
            // The collection returns null for a missing key; it becomes "" so callers can call
            // string methods on the result directly.
            return Request.Form[name] ?? "";
        }

        /// <summary>
        /// 取表单整数值，不存在或非数字时返回 0
        /// </summary>
        public static int getFormInt(string name)
        {
            int i;
            // Whitespace is trimmed before parsing; "12a", an empty value or a number outside the
            // int range all give 0, so 0 cannot be told apart from a missing value.
            return int.TryParse(getFormString(name).Trim(), out i) ? i : 0;
        }

        /// <summary>
        /// 取 URL 参数，不存在时返回 ""
        /// </summary>
        public static string getQueryString(string name)
        {
            return Request.QueryString[name] ?? "";
        }

        /// <summary>
        /// 取 URL 整数参数，不存在或非数字时返回 0
        /// </summary>
        public static int getQueryInt(string name)
        {
            int i;
            return int.TryParse(getQueryString(name).Trim(), out i) ? i : 0;
        }

        /// <summary>
        /// 是否 POST 请求
        /// </summary>
        public static bool isPost
        {
            // The comparison is case-sensitive against the upper-case method name.
            get { return Request.HttpMethod == "POST"; }
        }

        /// <summary>
        /// POST 是否带有表单内容
        /// </summary>
        public static bool isPostValue
        {
            get { return Request.Form.Count > 0; }
        }

        /// <summary>
        /// 来路是否为本站（没有来路时为 false）
        /// </summary>
        public static bool isPrevUrl
        {
            get
            {
                Uri prev;
                // UrlReferrer throws UriFormatException on a malformed Referer header, and that
                // case counts as not coming from this site.
                try { prev = Request.UrlReferrer; }
                catch (UriFormatException) { return false; }
                // Only the host names are compared, ignoring case; scheme and port are not
                // compared, so another port on the same host still counts as this site.
                return prev != null && string.Equals(prev.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// 站点根目录的物理路径，以目录分隔符结尾
        /// </summary>
        public static string getRootPath()
        {
            // If AppDomainAppPath is null, the base directory is used instead; a separator is
            // appended only when the path does not already end in either slash.
            string root = HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory;
            char last = root[root.Length - 1];
            return last == '\\' || last == '/' ? root : root + System.IO.Path.DirectorySeparatorChar;
        }

        public static string UrlEncode(string s)
        {
            return HttpUtility.UrlEncode(s ?? "");
        }

        public static string UrlDecode(string s)
        {
            return HttpUtility.UrlDecode(s ?? "");
        }

        /// <summary>
        /// UTF-8 文本的 MD5，32 位小写十六进制（安装时写入的管理员密码也由此生成）
        /// </summary>
        public static string GetMD5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder(32);
                // Each of the 16 hash bytes becomes two lower-case hex digits, which gives 32
                // characters; null is hashed as if it were "".
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 字节数格式化，如 "12.3 KB"
        /// </summary>
        public static string FormatLength(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int u = 0;
            // Example: 1536000 bytes becomes 1500 KB, then 1.46484375 MB, printed as "1.46 MB";
            // values under 1024 print as whole bytes, and TB is the top unit however large the
            // value.
            while (size >= 1024 && u < units.Length - 1)
            {
                size /= 1024;
                u++;
            }
            return size.ToString(u == 0 ? "0" : "0.##") + " " + units[u];
        }

        /// <summary>
        /// 网址能否访问（http/https，返回 2xx/3xx 为真），出错返回 false
        /// </summary>
        public static bool IsUrlExists(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return false;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
                // A HEAD request asks only for headers, so no body is downloaded; the timeout is
                // 10 seconds.
                req.Method = "HEAD";
                req.Timeout = 10000;
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    // GetResponse throws on 4xx and 5xx, and the catch turns that into false;
                    // redirects are followed by default, so the status checked is the final one.
                    return (int)resp.StatusCode < 400;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
