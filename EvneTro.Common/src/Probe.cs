/*
 * Reads facts about the current HTTP request and the hosting machine: the client address, a
 * browser name with major version and an operating-system label matched from the User-Agent
 * header, and the server's address, OS version, runtime version and web server string. The
 * request-based members all go through the Request property, so they need HttpContext.Current to
 * be set and fail outside a request. The two User-Agent methods scan an ordered table, return the
 * first hit and fall back to "未知", so the order of the rows decides the answer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Web;

namespace EvneTro.Common
{
    /// <summary>
    /// 客户端与服务器信息
    /// </summary>
    public static class Probe
    {
        private static HttpRequest Request
        {
            // Throws NullReferenceException when called outside a request, because
            // HttpContext.Current is then null.
            get { return HttpContext.Current.Request; }
        }

        private static string userAgent
        {
            // A missing header becomes "", so the regex and IndexOf scans below never receive
            // null.
            get { return Request.UserAgent ?? ""; }
        }

        /// <summary>
        /// 客户端 IP（REMOTE_ADDR；代理头可伪造，不采用）
        /// </summary>
        public static string GetIP()
        {
            string ip = Request.UserHostAddress;
            return string.IsNullOrEmpty(ip) ? "0.0.0.0" : ip;
        }

        /// <summary>
        /// 浏览器名称和主版本号，如 "Chrome 120"
        /// </summary>
        public static string GetBrowser()
        {
            string ua = userAgent;
            // Rows are tried top to bottom and the first match wins, so a row whose token also
            // appears in the user agents of a later row must come before it; group 1 of each
            // pattern captures the major version digits.
            string[,] names = {
                { "Edge", @"Edg(?:e|A|iOS)?/(\d+)" }, { "Opera", @"(?:OPR|Opera)/(\d+)" }, { "Firefox", @"Firefox/(\d+)" },
                { "Chrome", @"(?:Chrome|CriOS)/(\d+)" }, { "Safari", @"Version/(\d+)[^ ]* .*Safari/" },
                { "IE", @"MSIE (\d+)" }, { "IE", @"Trident/.*rv:(\d+)" } };
            for (int i = 0; i < names.GetLength(0); i++)
            {
                Match m = Regex.Match(ua, names[i, 1]);
                if (m.Success)
                    return names[i, 0] + " " + m.Groups[1].Value;
            }
            return "未知";
        }

        /// <summary>
        /// 客户端操作系统
        /// </summary>
        public static string GetSystemCheck()
        {
            string ua = userAgent;
            string[,] names = {
                { "Windows NT 10.0", "Windows 10" }, { "Windows NT 6.3", "Windows 8.1" }, { "Windows NT 6.2", "Windows 8" },
                { "Windows NT 6.1", "Windows 7" }, { "Windows NT 6.0", "Windows Vista" }, { "Windows NT 5.1", "Windows XP" },
                { "Windows", "Windows" }, { "Android", "Android" }, { "iPhone", "iOS" }, { "iPad", "iOS" },
                { "Mac OS X", "Mac OS" }, { "Linux", "Linux" } };
            for (int i = 0; i < names.GetLength(0); i++)
            {
                // The search ignores case, and the versioned NT rows sit ahead of the bare
                // "Windows" row; the mobile rows precede "Mac OS X" and "Linux" because those user
                // agents also carry these tokens.
                if (ua.IndexOf(names[i, 0], StringComparison.OrdinalIgnoreCase) >= 0)
                    return names[i, 1];
            }
            return "未知";
        }

        /// <summary>
        /// 服务器 IP：LOCAL_ADDR，取不到时用本机第一个 IPv4 地址
        /// </summary>
        public static string GetServerIP()
        {
            // LOCAL_ADDR is the address the request arrived on; when it is empty, a DNS lookup of
            // the host's own name is used and its first IPv4 entry wins, with the loopback text as
            // the last resort.
            string ip = Request.ServerVariables["LOCAL_ADDR"];
            if (!string.IsNullOrEmpty(ip))
                return ip;
            foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (a.AddressFamily == AddressFamily.InterNetwork)
                    return a.ToString();
            }
            return "127.0.0.1";
        }

        public static string GetServerSystemCheck()
        {
            return Environment.OSVersion.ToString();
        }

        public static string GetNetFramework()
        {
            return Environment.Version.ToString();
        }

        public static string GetIIS()
        {
            return Request.ServerVariables["SERVER_SOFTWARE"] ?? "";
        }
    }
}
