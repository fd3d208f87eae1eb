/*
 * Wraps file and directory work for the site. Site-relative paths are resolved under
 * Utils.getRootPath by mapRoot and refused when they resolve outside it, while the absolute-path
 * methods use their argument after fixPath converts backslashes for Linux. Folder deletion by
 * DeleteFolders is limited to directories below the site root. fileDown only fetches http or https
 * URLs and swallows its own failures.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace EvneTro.Common
{
    /// <summary>
    /// 文件与目录操作
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 调用方写的 \ 分隔符在 Linux 上换成 /（Windows 上原样）
        /// </summary>
        internal static string fixPath(string path)
        {
            // A null path is returned as null.
            return Path.DirectorySeparatorChar == '/' && path != null ? path.Replace('\\', '/') : path;
        }

        /// <summary>
        /// 站点根目录下的相对路径（可带前导 / 或 \）转为物理路径；落在根目录之外时返回 null
        /// </summary>
        private static string mapRoot(string relPath)
        {
            string root = Path.GetFullPath(Utils.getRootPath());
            // GetFullPath resolves ".." segments before the prefix check, so "../x" maps outside
            // the root and yields null.
            string full = Path.GetFullPath(Path.Combine(root, (fixPath(relPath) ?? "").TrimStart('/')));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full : null;
        }

        /// <summary>
        /// 站点相对路径的文件是否存在（存在返回 true）
        /// </summary>
        public static bool isFileNone(string relPath)
        {
            string full = mapRoot(relPath);
            return full != null && File.Exists(full);
        }

        /// <summary>
        /// 物理路径的文件是否存在（存在返回 true）
        /// </summary>
        public static bool isFileNones(string absPath)
        {
            return File.Exists(fixPath(absPath));
        }

        /// <summary>
        /// 删除站点相对路径的文件，不存在时不做任何事
        /// </summary>
        public static void FileDel(string relPath)
        {
            string full = mapRoot(relPath);
            if (full != null && File.Exists(full))
                File.Delete(full);
        }

        /// <summary>
        /// 写入（覆盖）文本文件，UTF-8，目录不存在时创建
        /// </summary>
        public static void WriteFile(string absPath, string content)
        {
            absPath = fixPath(absPath);
            // GetFullPath gives a relative path a concrete directory to create.
            string dir = Path.GetDirectoryName(Path.GetFullPath(absPath));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // Null content writes an empty file, and Encoding.UTF8 also writes a byte-order mark.
            File.WriteAllText(absPath, content ?? "", Encoding.UTF8);
        }

        /// <summary>
        /// 读取整个文本文件
        /// </summary>
        public static string ReadFile(string absPath)
        {
            return File.ReadAllText(fixPath(absPath), Encoding.UTF8);
        }

        /// <summary>
        /// 清空目录（保留目录本身，不存在时创建）
        /// </summary>
        public static void DeleteFolder(string absPath)
        {
            DirectoryInfo dir = new DirectoryInfo(fixPath(absPath));
            if (!dir.Exists)
            {
                dir.Create();
                return;
            }
            foreach (FileInfo f in dir.GetFiles())
            {
                // Resetting the attributes lets read-only files be deleted.
                f.Attributes = FileAttributes.Normal;
                f.Delete();
            }
            foreach (DirectoryInfo d in dir.GetDirectories())
                d.Delete(true);
        }

        /// <summary>
        /// 删除目录及其全部内容；相对路径按站点根目录解析，根目录本身及其之外的目录不删除
        /// </summary>
        public static void DeleteFolders(string path)
        {
            path = fixPath(path);
            if (string.IsNullOrEmpty(path))
                return;
            string root = Path.GetFullPath(Utils.getRootPath());
            // Rooted paths are taken as given, and any other path goes through mapRoot and may
            // come back null.
            string full = Path.IsPathRooted(path) ? Path.GetFullPath(path) : mapRoot(path);
            // The length check refuses the root itself: with root "D:\site\" and path "/", full
            // equals the root, so nothing is deleted.
            if (full == null || !full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                || full.TrimEnd('/', '\\').Length <= root.TrimEnd('/', '\\').Length)
                return;
            if (Directory.Exists(full))
                Directory.Delete(full, true);
        }

        /// <summary>
        /// 通过 HTTP 下载文件到 saveDir（目录不存在时创建）。
        /// 失败时不留下文件也不抛出：调用方随后解压，以解压结果判断成败。
        /// </summary>
        public static void fileDown(string url, string saveDir, string fileName)
        {
            saveDir = fixPath(saveDir);
            // GetFileName keeps only the last part of fileName, so the download always lands in
            // saveDir.
            string target = Path.Combine(saveDir, Path.GetFileName(fixPath(fileName) ?? ""));
            try
            {
                // A relative or malformed URL throws here and is caught below.
                Uri uri = new Uri(url);
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                    return;
                if (!Directory.Exists(saveDir))
                    Directory.CreateDirectory(saveDir);
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(uri, target);
                }
            }
            catch (Exception)
            {
                // On any failure, a file at target is removed, whether it is partial or was
                // already there.
                if (File.Exists(target))
                    File.Delete(target);
            }
        }
    }
}
