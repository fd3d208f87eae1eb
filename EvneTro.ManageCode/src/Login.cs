/*
 * Handles the back-office login page. A signed-in user is sent to Main.aspx, and a post runs
 * userLogin. userLogin first checks the verification cookie against the typed code, then the user
 * name and the MD5 of the password against the User table. On success it refreshes the user cache,
 * writes the login cookie and a 30-day user-name history cookie, and stores the new login count,
 * time and IP. It then logs the login and redirects. On either failure it only sets _loginMessage.
 * getHistoryLoginUser reads the history cookie back for the form.
 */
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
            // The login runs only on a post; a plain visit just shows the form.
            if (Utils.isPost) userLogin();
        }

        /// <summary>
        /// 登录：核对验证码与用户名、MD5密码，写登录Cookie、登录历史与日志后进入后台
        /// </summary>
        void userLogin()
        {
            string userName = Utils.getFormString("username");
            HttpCookie verify = Request.Cookies["RenroraCorpVerify"];
            // A missing or empty cookie fails outright. Otherwise case is ignored, so 'Ab3d'
            // matches 'aB3D'.
            if (verify == null || verify.Value == "" || verify.Value.ToLower() != Utils.getFormString("verifycode").ToLower())
            {
                _loginMessage = "验证码错误!";
                return;
            }
            System.Data.DataTable user = EvneTro.DBUtility.DbHelperSQL.Query("select top 1 * from [User] where username=@username", new System.Data.SqlClient.SqlParameter("@username", userName)).Tables[0];
            // One test covers both an unknown name and a wrong password, and both give the same
            // message.
            if (user.Rows.Count == 0 || user.Rows[0]["password"].ToString() != Utils.GetMD5(Utils.getFormString("password")))
            {
                _loginMessage = "用户名或密码错误!";
                return;
            }
            // Dropping the cached entry first makes loadUserCache build the row again instead of
            // returning the old cache entry.
            EvneTro.Cache.User.delUserCache(userName);
            System.Data.DataRow row = EvneTro.Cache.User.loadUserCache(userName).Rows[0];
            // The stored count plus one goes into both the cookie and the table; for example, 7
            // becomes 8.
            int loginNumber = int.Parse(row["loginnumber"].ToString()) + 1;
            UserControl.setUserCookie(userName, row["password"].ToString(), row["id"].ToString(), row["classid"].ToString(), row["class"].ToString(),
                loginNumber.ToString(), row["addtime"].ToString(), row["lastlogintime"].ToString(), row["lastloginip"].ToString(), row["ipwry"].ToString(), row["power"].ToString());
            EvneTro.Data.User.Amend(int.Parse(row["id"].ToString()), new string[] { "loginnumber", "lastlogintime", "lastloginip" }, new object[] { loginNumber, DateTime.Now, Probe.GetIP() });
            HttpCookie history = new HttpCookie(RenroraProduct.Token + "_UserNameHistory");
            // The name is DES-encrypted and then URL-encoded before being stored in the cookie.
            history.Values.Add("username", Utils.UrlEncode(DESEncrypt.Encrypt(userName)));
            history.Expires = DateTime.Now.AddDays(30);
            Response.Cookies.Set(history);
            // This must come before addUserLog; without it the request would still carry the
            // cookies it arrived with.
            Request.Cookies.Set(Response.Cookies[RenroraProduct.Token + "_Manage"]); // 日志从请求的登录Cookie取用户名
            UserControl.addUserLog(0, "登录后台");
            Jump.into("Main.aspx");
        }



        #endregion
        #region 自定义属性
        /// <summary>
        /// 登录失败的提示
        /// </summary>
        public string _loginMessage = "";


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
                    // With no history cookie, the property returns an empty string.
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
