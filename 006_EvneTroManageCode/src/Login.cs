using System;
using System.Web;
using System.Data.Odbc;
using System.Web.UI.WebControls;
using System.Web.Caching;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.ManageCode
{
    /// <summary>
    /// 说明：登录控制层[Login.cs]
    /// </summary>
    public class Login : System.Web.UI.Page
    {
        #region 私有方法
        protected void Page_Load(object sender, EventArgs e)
        {
            //判断是否登录
            if (UserControl.UserLogin)
            {
                //返回主页
                Jump.into("Main.aspx");
            }
        }



        #endregion
        #region 自定义属性

        /// <summary>
        /// 获取用户登录历史
        /// </summary>
        public static string getHistoryLoginUser
        {
            get
            {
                HttpCookie UserInfo = System.Web.HttpContext.Current.Request.Cookies[RenroraProduct.Token + "_UserNameHistory"];
                if (UserInfo == null)
                {
                    return "";
                }
                else
                {
                    return Utils.UrlDecode(DESEncrypt.Decrypt(UserInfo.Values.Get("username")));
                }
            }
        }
        #endregion
    }
}
