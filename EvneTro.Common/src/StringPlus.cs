/*
 * String helpers for page output: stripping markup to plain text, cutting text to a display width,
 * building random names and dropping a trailing separator.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace EvneTro.Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public static class StringPlus
    {
        private static readonly Random Rand = new Random();

        /// <summary>
        /// 去除 HTML 标签（script/style 连同内容），&amp;nbsp; 变为空格；其余实体保持转义，结果仍可直接输出到页面
        /// </summary>
        public static string RemoveHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
                return "";
            // Script and style blocks are removed first along with their content, so their code
            // does not survive as text; the backreference \1 makes the closing tag match the
            // opening one.
            string s = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Comments and all remaining tags are removed; Singleline lets a tag or comment span
            // line breaks.
            s = Regex.Replace(s, @"<!--.*?-->|<[^>]*>", "", RegexOptions.Singleline);
            s = Regex.Replace(s, "&nbsp;", " ", RegexOptions.IgnoreCase);
            return Regex.Replace(s, @"\s+", " ").Trim();
        }

        /// <summary>
        /// 按显示宽度截取（汉字等全角字符计 2），截断时追加 tail
        /// </summary>
        public static string StrCut(string s, int len, string tail)
        {
            if (string.IsNullOrEmpty(s))
                return "";
            int width = 0;
            for (int i = 0; i < s.Length; i++)
            {
                // Example with len 5 and "ab中文": a gives 1, b gives 2, 中 gives 4, 文 gives 6 > 5,
                // so the result is "ab中" plus tail; tail is added on top of len.
                width += s[i] > 0xFF ? 2 : 1;
                if (width > len)
                    return s.Substring(0, i) + tail;
            }
            return s;
        }

        /// <summary>
        /// 不带扩展名的随机文件名：时间戳加 4 位随机数
        /// </summary>
        public static string GetRandFileName()
        {
            // The 17-digit timestamp plus four random digits gives a 21-character name; two calls
            // in the same millisecond differ only in the random part.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + GetRandString(4, "0123456789");
        }

        /// <summary>
        /// 从 charset 中随机取 length 个字符
        /// </summary>
        public static string GetRandString(int length, string charset)
        {
            StringBuilder sb = new StringBuilder(length);
            // Random is not thread-safe, so concurrent callers use the shared Rand only under this
            // lock.
            lock (Rand)
            {
                for (int i = 0; i < length; i++)
                    sb.Append(charset[Rand.Next(charset.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 去掉末尾的 ch（如 "1,2,3," 变为 "1,2,3"），不以 ch 结尾时原样返回
        /// </summary>
        public static string DelLastChar(string s, string ch)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(ch) || !s.EndsWith(ch, StringComparison.Ordinal))
                return s ?? "";
            return s.Substring(0, s.Length - ch.Length);
        }
    }
}
