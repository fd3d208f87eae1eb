/*
 * Serializes a DataTable into a JSON array with one object per row, keyed by column name, and
 * writes every value as an escaped string.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace EvneTro.Common
{
    /// <summary>
    /// DataTable 转 JSON
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 转为行对象数组，值一律为字符串，如 [{"id":"1","title":"x"}]；null 或空表为 []
        /// </summary>
        public static string DataTableConvertJson(DataTable dt)
        {
            StringBuilder sb = new StringBuilder("[");
            if (dt != null)
            {
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    // A comma goes before every row except the first, so no trailing comma
                    // appears.
                    sb.Append(r == 0 ? "{" : ",{");
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        if (c > 0)
                            sb.Append(',');
                        object v = dt.Rows[r][c];
                        // DateTime values use a fixed format and all other values use the
                        // invariant culture, so 1.5 stays "1.5" on any server locale. DBNull
                        // becomes "".
                        string text = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                            : Convert.ToString(v, CultureInfo.InvariantCulture);
                        appendString(sb, dt.Columns[c].ColumnName);
                        sb.Append(':');
                        appendString(sb, text);
                    }
                    sb.Append('}');
                }
            }
            return sb.Append(']').ToString();
        }

        private static void appendString(StringBuilder sb, string s)
        {
            sb.Append('"');
            // A null string is written as an empty JSON string.
            foreach (char ch in s ?? "")
            {
                switch (ch)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (ch < 0x20 || ch == '\u2028' || ch == '\u2029')
                            sb.Append("\\u").Append(((int)ch).ToString("x4"));
                        else
                            sb.Append(ch);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
