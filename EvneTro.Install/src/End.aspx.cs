/*
 * Runs the last install step on every page load. It overwrites the site-root Default.aspx with a
 * page that redirects by URL suffix. It then registers the URL-rewrite HTTP module in Web.config
 * if that entry is absent. Finally it reads the back-end folder name from appSettings into the
 * public ManageName field. Both files are written before the config read, so a missing ManagePath
 * key throws only after those writes are done. The module check stops repeated loads from adding
 * duplicate entries.
 */
using System;
using System.Data.Sql;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvneTro.Common;
using System.IO;
using System.Text;
using System.Xml;
using EvneTro.Model;
using EvneTro.Data;

namespace EvneTro.Install
{
    /// <summary>
    /// 安装结束页面
    /// </summary>
    public partial class End : System.Web.UI.Page
    {
        /// <summary>
        /// 后台页面路径
        /// </summary>
        public string ManageName = "";
        /// <summary>
        /// 页面Load事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            getURL();
        }
        /// <summary>
        /// 后台链接路径设置
        /// </summary>
        private void getURL()
        {
            setDefault();
            addHttpModule();
            // ManagePath is the folder name InstallDB writes and moves the back end to; a missing
            // key returns null, and ToString then throws.
            ManageName = System.Configuration.ConfigurationManager.AppSettings["ManagePath"].ToString();
        }

        /// <summary>
        /// 添加HttpModule到web.config
        /// </summary>
        private void addHttpModule()
        {
            //添加HTTPMODULE
            XmlDocument xml = new XmlDocument();
            //从当前目录加载XML文件
            xml.Load(System.Web.HttpContext.Current.Server.MapPath("/") + "Web.config");

            //获取节点
            XmlNode xmlNode = xml.SelectSingleNode("configuration/system.web/httpModules");
            // When the httpModules section is missing it is created, along with system.web if that
            // is missing too, so the append below has a parent.
            if (xmlNode == null)
            {
                XmlNode webNode = xml.SelectSingleNode("configuration/system.web") ?? xml.SelectSingleNode("configuration").AppendChild(xml.CreateElement("system.web"));
                xmlNode = webNode.AppendChild(xml.CreateElement("httpModules"));
            }
            //已存在则不重复添加
            if (xmlNode.SelectSingleNode("add[@name='RenroraCorpHttpModule']") != null)
            {
                // Returning here also skips Save, so Web.config is rewritten only when a module
                // entry is actually added.
                return;
            }
            //添加元素
            XmlElement xe = xml.CreateElement("add");
            // The type value takes the form "class, assembly". The name must match the one in the
            // duplicate check above, or each load would add another entry.
            xe.SetAttribute("type", "EvneTro.HttpModule.UrlRewrite,EvneTro.HttpModule");
            xe.SetAttribute("name", "RenroraCorpHttpModule");
            //加入到节点中
            xmlNode.AppendChild(xe);
            //保存文件
            xml.Save(System.Web.HttpContext.Current.Server.MapPath("/") + "Web.config");
        }
        /// <summary>
        /// 默认首页的设置
        /// </summary>
        private void setDefault()
        {
            // Passing false truncates any existing Default.aspx, replacing whatever page was at
            // the site root.
            StreamWriter sw = new StreamWriter(System.Web.HttpContext.Current.Server.MapPath("/") + "Default.aspx", false);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<%@ Page Language=\"C#\" %>");
            sb.AppendLine("<script type=\"text/C#\" language=\"c#\" runat= \"server\">");
            sb.AppendLine("//页面开始执行");
            sb.AppendLine("private void Page_Load(object sender, System.EventArgs e) ");
            sb.AppendLine("{");
            sb.AppendLine("//判断是否已安装");
            sb.AppendLine("//判断使用后缀执行URL跳转");
            // The generated page reads the configured suffix at request time, so "html" redirects
            // to /default.html. A suffix matching none of the five cases leaves the page blank
            // with no redirect.
            sb.AppendLine("switch (EvneTro.CoreCalls.GetSiteConfig.siteConfigSuffix.ToString())");
            sb.AppendLine("{");
            sb.AppendLine("case \"none\":");
            sb.AppendLine("Response.Redirect(\"/default/\");");
            sb.AppendLine("break;");
            sb.AppendLine("case \"htm\":");
            sb.AppendLine("Response.Redirect(\"/default.htm\");");
            sb.AppendLine("break;");
            sb.AppendLine("case \"html\":");
            sb.AppendLine("Response.Redirect(\"/default.html\");");
            sb.AppendLine("break;");
            sb.AppendLine("case \"shtm\":");
            sb.AppendLine("Response.Redirect(\"/default.shtm\");");
            sb.AppendLine("break;");
            sb.AppendLine("case \"shtml\":");
            sb.AppendLine("Response.Redirect(\"/default.shtml\");");
            sb.AppendLine("break;");
            sb.AppendLine("}");
            sb.AppendLine("} ");
            sb.AppendLine("</script>");
            sw.Write(sb.ToString());
            // Close flushes the text, built in full and written in a single Write call, and
            // releases the file.
            sw.Close();
        }
    }
}
