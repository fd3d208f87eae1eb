/*
 * Converts between a directory and a zip archive, the template package format: Compress zips a
 * whole directory into one file, and Decompress checks every entry path before it extracts
 * anything. Both methods first normalize separators through FileHelper.fixPath. Both turn any
 * exception into a GZipResult with Errors set, so callers test the flag rather than catching.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace EvneTro.Common.Compression
{
    /// <summary>
    /// 压缩/解压结果
    /// </summary>
    public class GZipResult
    {
        public bool Errors { get; set; }
    }

    /// <summary>
    /// 模板打包：目录与 zip 格式的 .template 文件互转
    /// </summary>
    public class GZip
    {
        /// <summary>
        /// 把 sourceDir 整个目录打包为 targetDir\archiveName（已存在则覆盖）
        /// </summary>
        public GZipResult Compress(string sourceDir, string targetDir, string archiveName)
        {
            try
            {
                sourceDir = FileHelper.fixPath(sourceDir);
                targetDir = FileHelper.fixPath(targetDir);
                Directory.CreateDirectory(targetDir);
                // GetFileName drops any directory part of archiveName, so the archive always lands
                // directly in targetDir.
                string archive = Path.Combine(targetDir, Path.GetFileName(archiveName));
                // CreateFromDirectory fails when the destination file already exists, so an old
                // archive is removed first.
                if (File.Exists(archive))
                    File.Delete(archive);
                ZipFile.CreateFromDirectory(sourceDir, archive);
                return new GZipResult { Errors = false };
            }
            catch (Exception)
            {
                return new GZipResult { Errors = true };
            }
        }

        /// <summary>
        /// 把 sourceDir\archiveName 解压到 targetDir；条目路径落在 targetDir 之外时整个拒绝
        /// </summary>
        public GZipResult Decompress(string sourceDir, string targetDir, string archiveName)
        {
            try
            {
                sourceDir = FileHelper.fixPath(sourceDir);
                // The trailing separator stops a sibling such as "tpl2" from passing a prefix
                // check meant for "tpl".
                string target = Path.GetFullPath(FileHelper.fixPath(targetDir)).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(sourceDir, Path.GetFileName(archiveName))))
                {
                    // Every entry is checked before anything is written, so a rejected archive
                    // leaves no partial extraction.
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (!Path.GetFullPath(Path.Combine(target, FileHelper.fixPath(entry.FullName))).StartsWith(target, StringComparison.Ordinal))
                            return new GZipResult { Errors = true };
                    }
                    Directory.CreateDirectory(target);
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string path = Path.GetFullPath(Path.Combine(target, FileHelper.fixPath(entry.FullName)));
                        // An entry with an empty Name ends in a separator and stands for a
                        // directory, so it is created rather than extracted.
                        if (entry.Name == "")
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.ExtractToFile(path, true);
                    }
                }
                return new GZipResult { Errors = false };
            }
            catch (Exception)
            {
                return new GZipResult { Errors = true };
            }
        }
    }
}
