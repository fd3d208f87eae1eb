/*
 * Lists the database backup files in the site's Backup\DataBase folder for an admin page. Its load
 * and post hooks are empty, so the page's only data comes from the static getDataBaseFileList
 * property.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvneTro.CoreCalls;
using EvneTro.Common;
using System.Data;
using System.IO;

namespace EvneTro.ManageCode
{
    public class Data_BackupRestore : _Quote
    {
        public static DataTable getDataBaseFileList
        {
            get
            {
                // GetFiles throws if the folder does not exist. An empty folder yields an empty
                // table.
                System.IO.FileInfo[] arrFi = new DirectoryInfo(Utils.getRootPath() + "Backup\\DataBase\\").GetFiles();
                DataTable dat = new DataTable();
                // All four columns are typed as strings, so fi.Length and LastWriteTime are stored
                // as their text forms.
                dat.Columns.Add("filename", System.Type.GetType("System.String"));
                dat.Columns.Add("filepath", System.Type.GetType("System.String"));
                dat.Columns.Add("filesize", System.Type.GetType("System.String"));
                dat.Columns.Add("addtime", System.Type.GetType("System.String"));

                foreach (FileInfo fi in arrFi)
                {
                    DataRow dr = dat.NewRow();
                    dr["filename"] = fi.Name;
                    // filepath is a fixed URL-style folder, the same for every row, rather than
                    // each file's disk location.
                    dr["filepath"] = "/Backup/DataBase/";
                    dr["filesize"] = fi.Length;
                    dr["addtime"] = (fi.LastWriteTime);
                    dat.Rows.Add(dr);
                }

                // The filter keeps only files with a filesize above zero, which drops empty files,
                // and asks for the newest addtime first.
                return DatHelper.DatSelect(dat, "filesize>0", "addtime desc");
            }
        }

        protected override void Page_OnLoad()
        {
        }

        protected override void Page_OnPost()
        {
        }
    }
}
