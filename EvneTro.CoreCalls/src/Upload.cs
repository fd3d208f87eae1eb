/*
 * Keeps rows in the Data.Upload store that describe uploaded files. setUpload always inserts a
 * row. operUpload renames the existing row with the same name and deletes the old file, or inserts
 * a new row marked unused. updateUploadIsuse marks a row as used. Every name placed in a where
 * clause first goes through sqlEscape, which doubles single quotes so the name fits inside the
 * quoted literal.
 */
using System;
using EvneTro.Common;
using EvneTro.Data;


namespace EvneTro.CoreCalls
{
    public class Upload
    {
        /// <summary>
        /// 上传文件的相关信息
        /// </summary>
        /// <param name="picName">文件名称</param>
        /// <param name="folder">文件夹</param>
        /// <param name="suffix">缩略图后缀</param>
        /// <param name="upContent">备注</param>
        /// <param name="isuse">是否已经使用</param>
        public static void setUpload(string picName, string folder, string suffix, string upContent, Boolean isuse)
        {
            Model.Upload userUp = new Model.Upload();
            userUp.addtime = DateTime.Now;
            userUp.isuse = isuse;
            userUp.name = picName;
            userUp.suffix = suffix;
            userUp.updatetime = DateTime.Now;
            userUp.useinfo = upContent;
            userUp.folder = folder;
            Data.Upload.Add(userUp);
        }
        /// <summary>
        /// 根据文件名称检查是否已经存在如果存在则进行更新操作
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="newFileName">新文件名</param>
        /// <param name="folder">文件夹</param>
        /// <param name="suffix">缩略图后缀</param>
        /// <param name="upContent">备注</param>
        public static void operUpload(string fileName, string newFileName, string folder, string suffix, string upContent)
        {
            Model.Upload userUp = new Model.Upload();
            // The lookup uses the old file name, so, for example, O'Brien.jpg becomes the clause
            // name='O''Brien.jpg'.
            if (Data.Upload.Exists("name='" + sqlEscape(fileName) + "'"))//存在
            {
                // Name, suffix and folder are changed together on every row that matches the old
                // name.
                Data.Upload.Amend(
                                "name='" + sqlEscape(fileName) + "'",
                                new string[3] { "name", "suffix", "folder" }, 
                                new object[3] { newFileName, suffix, folder }
                    );
                // The path is formed by plain concatenation, so folder must end with a separator.
                // The old name is combined with the new folder argument, and the file at
                // newFileName is not touched.
                if (System.IO.File.Exists(Utils.getRootPath() + folder + fileName))
                {
                    System.IO.File.Delete(Utils.getRootPath() + folder + fileName);
                }
            }
            else
            {
                userUp.addtime = DateTime.Now;
                // New rows start with isuse false, and updateUploadIsuse can later set it to true.
                userUp.isuse = false;
                userUp.name = newFileName;
                userUp.suffix = suffix;
                userUp.updatetime = DateTime.Now;
                userUp.useinfo = upContent;
                userUp.folder = folder;
                Data.Upload.Add(userUp);
            }
        }
        /// <summary>
        /// 更新文件使用状态(1.2以前版本)
        /// </summary>
        /// <param name="picName">文件名</param>
        public static void updateUploadIsuse(string picName)
        {
            if (Data.Upload.Exists("name='" + sqlEscape(picName) + "'"))//存在
            {
                Data.Upload.Amend("name='" + sqlEscape(picName) + "'", "isuse", true);
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string sqlEscape(string value)
        {
            // Null passes through unchanged. For example, a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
