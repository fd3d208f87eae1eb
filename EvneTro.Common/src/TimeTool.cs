/*
 * Formats dates for output: one method reformats date text in the invariant culture, the other
 * turns a past time into a short relative phrase.
 */
using System;
using System.Globalization;

namespace EvneTro.Common
{
    /// <summary>
    /// 时间格式化
    /// </summary>
    public static class TimeTool
    {
        /// <summary>
        /// 把时间文本按 format 输出（与区域无关，结果可拼入 SQL）；无法解析时返回 ""
        /// </summary>
        public static string ConvertDate(string dateText, string format)
        {
            DateTime dt;
            // The current culture is tried first, then the invariant culture, so text in either
            // form is accepted; the output is written in the invariant culture.
            if (DateTime.TryParse(dateText, out dt) || DateTime.TryParse(dateText, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return dt.ToString(format, CultureInfo.InvariantCulture);
            return "";
        }

        /// <summary>
        /// 距现在的相对时间，如 "3分钟前"、"2天前"；一个月以上或将来的时间显示日期
        /// </summary>
        public static string DateStringFromNow(DateTime dt)
        {
            TimeSpan span = DateTime.Now - dt;
            // A future time (negative span) or a span of 30 days or more falls back to a plain
            // date; otherwise the first unit under its limit is used, truncated, e.g. a 95-minute
            // span gives "1小时前".
            if (span.TotalSeconds < 0 || span.TotalDays >= 30)
                return dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (span.TotalMinutes < 1)
                return "刚刚";
            if (span.TotalHours < 1)
                return (int)span.TotalMinutes + "分钟前";
            if (span.TotalDays < 1)
                return (int)span.TotalHours + "小时前";
            return (int)span.TotalDays + "天前";
        }
    }
}
