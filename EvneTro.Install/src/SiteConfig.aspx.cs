/*
 * Saves the site-settings form on load. It updates site record 1 with the title and URL suffix and
 * stores user 1's name with an MD5 hash of the password. It then reports install details to a
 * remote web service and redirects to End.aspx. Any failure of the remote call is swallowed, so it
 * cannot stop the redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvneTro.Common;


namespace EvneTro.Install
{
    /// <summary>
    /// 网站配置页
    /// </summary>
    public partial class SiteConfig : System.Web.UI.Page
    {
        /// <summary>
        /// 页面Load事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // setConfig runs only when IsPostBack is false and Utils.isPost holds.
            if (!IsPostBack)
            {
                if (Utils.isPost)
                {
                    setConfig();
                }
            }
        }
        /// <summary>
        /// 网站配置设置
        /// </summary>
        private  void setConfig()
        {
            EvneTro.Model.Site_Config CM =new EvneTro.Model.Site_Config();
            // The stored record supplies the fallback title, and the object constructed on the
            // line above is replaced.
            CM = EvneTro.Data.Site_Config.GetModel("id", 1);

            string sitetitle=Utils.getFormString("sitetitle_txt");
            string sitesuffix = Utils.getFormString("sitesuffix_select");
            string username = Utils.getFormString("username_txt");
            string password = Utils.getFormString("password_txt");

            string realname = Utils.getFormString("realname_txt");
            string phone = Utils.getFormString("phone_txt");
            string email = Utils.getFormString("email_txt");



            string[] _column_family = new string[] { "name", "suffix" };
            // A blank title keeps the stored name. The suffix is saved as posted and later drives
            // the redirect in the Default.aspx that End.aspx generates.
            object[] _value_family = new object[] { 
                                                    sitetitle == "" ? CM.name : sitetitle, sitesuffix
                                                  };
            string[] _column_family1 = new string[] { "username", "password" };
            // Only the MD5 hash of the password is stored; the posted value is hashed as is, even
            // when empty.
            object[] _value_family1 = new object[] { 
                                                     username, Utils.GetMD5(password)
                                                   };

            // Columns and values are matched by position, so each pair of arrays must keep the
            // same length and order.
            EvneTro.Data.Site_Config.Amend(1, _column_family, _value_family);
            EvneTro.Data.User.Amend(1, _column_family1, _value_family1);

            // Values go to the remote method in this order: product name and edition, host,
            // contact name, email, phone, then browser, IP and system data from Probe.
            object[] _webPara = new object[] { 
                EvneTro.CoreCalls.RenroraProduct.getProductName() + " " + EvneTro.CoreCalls.RenroraProduct.getProductEdition(), 
                Request.Url.Host, 
                realname, 
                email, 
                phone, 
                Probe.GetBrowser(), 
                Probe.GetIP(), 
                Probe.GetSystemCheck()
            };
            try
            {
                object obj_webService = WebServiceHelper.loadWebservice("http://service.example/InstallStatisUser.asmx", 
                                                       "Service.Web", 
                                                       "InstallStatisUser", 
                                                       "setInstallUser", 
                                                       _webPara);
            }
            catch
            {
            }
            // This is reached whether or not the report succeeded, and Response.Redirect ends the
            // request here.
            Response.Redirect("End.aspx");
        }
    }
}
