/*
 * Builds new DataTables from existing data: DatSelect filters and sorts rows, getPageData slices
 * out one page, and getFileData lists the files of site-relative directories with their size and
 * time. Each result is a fresh table whose schema comes from Clone and whose rows are copied by
 * ImportRow. Changing the result therefore never touches the source table.
 */
using System;
using System.Data;
using System.IO;

namespace EvneTro.Common
{
    /// <summary>
    /// DataTable 筛选、分页与目录文件列表
    /// </summary>
    public static class DatHelper
    {
        /// <summary>
        /// 按 DataView 语法筛选，返回结构相同的新表（不会返回缓存中的原表）
        /// </summary>
        public static DataTable DatSelect(DataTable dt, string filter)
        {
            // An empty sort keeps the row order that Select returns.
            return DatSelect(dt, filter, "");
        }

        /// <summary>
        /// 筛选并排序（如 "addtime desc"），返回新表
        /// </summary>
        public static DataTable DatSelect(DataTable dt, string filter, string sort)
        {
            if (dt == null)
                return new DataTable();
            DataTable result = dt.Clone();
            foreach (DataRow row in dt.Select(filter, sort))
                result.ImportRow(row);
            return result;
        }

        /// <summary>
        /// 取第 pageIndex 页（从 1 开始）的行，返回新表
        /// </summary>
        public static DataTable getPageData(DataTable dt, int pageSize, int pageIndex)
        {
            if (dt == null)
                return new DataTable();
            DataTable result = dt.Clone();
            // Page numbers below 1 count as page 1. With pageSize 10 and pageIndex 3, start is 20
            // and rows 20 to 29 are copied, fewer on the last page. No rows are copied when
            // pageSize is 0 or less.
            int start = (Math.Max(pageIndex, 1) - 1) * pageSize;
            for (int i = start; i < dt.Rows.Count && i < start + pageSize; i++)
                result.ImportRow(dt.Rows[i]);
            return result;
        }

        /// <summary>
        /// 列出站点相对目录（如 "/upload/DownLoad/"）下的文件，新文件在前。
        /// 列：filename 文件名，filepath 站点相对路径（含文件名），filesize 字节数，addtime 修改时间。
        /// count 为文件总数，totalSize 为总字节数；dirs 为 null 时返回空表。
        /// </summary>
        public static DataTable getFileData(string[] dirs, ref int count, ref long totalSize)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("filename", typeof(string));
            dt.Columns.Add("filepath", typeof(string));
            dt.Columns.Add("filesize", typeof(long));
            dt.Columns.Add("addtime", typeof(DateTime));
            count = 0;
            totalSize = 0;
            if (dirs != null)
            {
                foreach (string dir in dirs)
                {
                    // Leading slashes are stripped because Path.Combine discards the root when its
                    // second part is rooted.
                    DirectoryInfo info = new DirectoryInfo(Path.Combine(Utils.getRootPath(), dir.TrimStart('/', '\\')));
                    if (!info.Exists)
                        continue;
                    // "upload/DownLoad" and "/upload/DownLoad/" both give "/upload/DownLoad/".
                    string relDir = "/" + dir.Trim('/', '\\') + "/";
                    // Only files directly in the directory are listed, not files in its
                    // subdirectories.
                    foreach (FileInfo f in info.GetFiles())
                    {
                        dt.Rows.Add(f.Name, relDir + f.Name, f.Length, f.LastWriteTime);
                        totalSize += f.Length;
                    }
                }
            }
            count = dt.Rows.Count;
            dt.DefaultView.Sort = "addtime desc";
            // ToTable returns a new table in the view's sorted order, newest first.
            return dt.DefaultView.ToTable();
        }
    }
}
