/*
 * Handles the database step of installation when the form is posted. It reads the server, database
 * name, login and password, then probes the server through master to reject SQL Server 2000 and to
 * report whether the named database already exists. Next it writes the connection string and
 * back-end folder name into Web.config, which can also rename that folder on disk, guarded by
 * isInsideRoot. Results reach the page only through the public fields _dbMessage and _exist. The
 * config write runs even when the probe failed, and its own failure replaces any probe message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using System.Xml.XPath;
 
using EvneTro.Common;
using EvneTro.Install;

using System.Data.OleDb;
 

namespace EvneTro.Install
{
    /// <summary>
    /// 安装--数据库页
    /// </summary>
    public partial class InstallDB : System.Web.UI.Page
    {
        /// <summary>
        /// 数据库显示框
        /// </summary>
        public string _dbMessage = "";
        /// <summary>
        /// 文件是否存在
        /// <para>0不存在</para>
        /// <para>1存在</para>
        /// </summary>
        public string _exist = "0";
        /// <summary>
        /// 页面Load加载
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Utils.isPost)
            {
                getDBname();
            }
        }

        /// <summary>
        ///获取用户信息
        /// </summary>
        private void getDBname()
        {
            string dbcon_txt=Utils.getFormString("dbcon_txt");
            string dbname_txt=Utils.getFormString("dbname_txt");
            string dbuser_txt=Utils.getFormString("dbuser_txt");
            string dbpw_txt=Utils.getFormString("dbpw_txt");


            try
            {
                // The credentials are tried against master first, so a bad server or login throws
                // and lands in the catch below. In T-SQL, SUBSTRING with start 0 returns the first
                // 26 characters of the version text.
                object obj =DbHelperSQL.GetSingle("USE [master] select substring(@@VERSION,0,27)", "server=" + dbcon_txt + ";database=master;uid=" + dbuser_txt + ";pwd=" + dbpw_txt + ";");
                switch (obj.ToString())
                { 
                    case "2000":
                        _dbMessage = "<span class=\"R\">系统检测您当前数据库版本为Sql Server2000,请升级至2005版本再进行安装！</span>";
                         break;
                    default:
                         // Single quotes in the name are doubled so it stays one literal.
                         // GetSingle turns "no such row" into 0, so the text "0" means the
                         // database is absent.
                         object obj1 = DbHelperSQL.GetSingle("USE [master] SELECT name FROM sysdatabases WHERE name = N'" + (dbname_txt ?? "").Replace("'", "''") + "'", "server=" + dbcon_txt + ";database=master;uid=" + dbuser_txt + ";pwd=" + dbpw_txt + ";");
                         if (obj1.ToString() == "0")
                         {
                             _dbMessage = "系统检测 “" + dbname_txt + "” 数据库尚未安装，是否现在安装?";
                             // _exist tells the page whether the install targets a new database
                             // (0) or an existing one (1).
                             _exist = "0";
                         }
                         else
                         {
                             _dbMessage = "系统检测 “" + dbname_txt + "” 数据库已存在，请确保是空数据库，否则将安装失败!";
                             _exist = "1";
                         }
                         break;
                }


            }
			catch
			{
			     // Any exception from either probe ends here with the connection message, and
			     // _exist keeps its value.
			     _dbMessage = "<span class=\"R\">数据库连接失败，请返回上一页检查数据库连接!</span>";
			}

            // This runs whether or not the probe succeeded, so the posted values are saved to
            // Web.config even for an unreachable server.
            try
            {
                //写配置文件
                setWebConfig(dbcon_txt, dbname_txt, dbuser_txt, dbpw_txt);
            }
            catch
            {
                // This overwrites any message from the probe, so a config write failure is the one
                // reported.
                _dbMessage = "<span class=\"R\">系统检测出web.config文件没有读写权限！</span>";
            }
        }
        /// <summary>
        /// 修改配置文件（后台路径）
        /// </summary>
        /// <param name="dbcon">数据库服务器地址</param>
        /// <param name="database">数据库名称</param>
        /// <param name="uid">数据库登录账号</param>
        /// <param name="pwd">数据库密码</param>
        private string setWebConfig(string dbcon, string database, string uid, string pwd)
        {
            // _ext ends as "1" only if the last ManagePath pass validated and its folder move, or
            // no-op, succeeded; getDBname does not use the return value.
            string _ext = "0";
            XMLWriter xw = new XMLWriter(System.Web.HttpContext.Current.Server.MapPath("/Web.config"));
            //修改配置文件
            XmlNodeList appSettings = xw.GetXmlChildNodes("configuration/appSettings");
            if (appSettings != null)
            {
                foreach (XmlNode xn in appSettings)
                {
                    if (xn.Attributes != null)
                    {
                        for (int i = 0; i < xn.Attributes.Count; i++)
                        {

                            // Each appSettings entry is matched on its first attribute and edited
                            // in its second, so the key must come before the value. The loop
                            // repeats the edit once per attribute; on the second pass the stored
                            // name already matches, so no second move happens.
                            switch (xn.Attributes.Item(0).Value)
                            { 
                                //连接字符串
                                case "ConnectionString":
                                    // The string is rebuilt from the raw form fields, not from the
                                    // method's parameters, in server, database, uid, pwd order.
                                    xn.Attributes.Item(1).Value = "server=" + Utils.getFormString("dbcon_txt") + ";database=" + Utils.getFormString("dbname_txt") + ";uid=" + Utils.getFormString("dbuser_txt") + ";pwd=" + Utils.getFormString("dbpw_txt") + ";";
                                    break;
                                //后台文件夹名称
                                case "ManagePath":
                                    string _managePath = Utils.getFormString("directory_txt");
                                    string _siteRoot = System.Web.HttpContext.Current.Server.MapPath("/");
                                    // A name that escapes the root or resolves to the root itself,
                                    // such as "..\x" or "", is refused; break leaves only the
                                    // switch, so the disk and the stored value stay unchanged.
                                    if (!isInsideRoot(_siteRoot, _managePath))
                                    {
                                        _ext = "0";
                                        break;
                                    }
                                    try
                                    {
                                        if (_managePath != xn.Attributes.Item(1).Value)
                                        {
                                            //更改后台文件夹名称
                                            System.IO.DirectoryInfo d = new DirectoryInfo(_siteRoot + xn.Attributes.Item(1).Value);
                                            // This renames the current back-end folder under the
                                            // root. If it fails, for example because the target
                                            // already exists, _ext becomes 0, but the new name is
                                            // still written below.
                                            d.MoveTo(_siteRoot + _managePath);
                                        }
                                        _ext = "1";
                                    }
                                    catch
                                    {
                                        _ext = "0";
                                    }
                                    xn.Attributes.Item(1).Value = _managePath;
                                    break;
                            }
                        }
                    }
                }
            }
            return _ext;
        }

        /// <summary>
        /// Resolves name against root and accepts it only if the result lies strictly below root.
        /// With root C:\site\, "Manage2" becomes C:\site\Manage2 and is accepted, while "..\other"
        /// becomes C:\other and is rejected. An empty name resolves to the root itself and fails
        /// the length test, and path errors return false.
        /// </summary>
        private static bool isInsideRoot(string root, string name)
        {
            try
            {
                // Adding one separator makes the prefix test match whole folder names, so C:\site2
                // does not pass as inside C:\site.
                string baseDir = Path.GetFullPath(root).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(root + (name ?? ""));
                return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)
                    && full.Length > baseDir.Length;
            }
            catch
            {
                return false;
            }
        }
    }
}
