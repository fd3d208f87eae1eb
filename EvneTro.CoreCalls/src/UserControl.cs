/*
 * Manages an administrator's login through a cookie named from RenroraProduct.Token plus
 * "_Manage", encoded field by field in the same way as the member cookie. Static properties
 * decrypt one field per access, and IsUserLogin and IsUserPower build on them. IsUserPower maps a
 * page URL to a menu id through the cached menu dictionary, then looks for that id in the
 * comma-separated power list stored in the cookie. addUserLog writes log rows that record the user
 * name, IP and a page path. For type 0, a row is written only when no log row was added in the
 * last ten minutes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Cache;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 公共调用
    /// </summary>
    public class UserControl : System.Web.UI.Page
    {
        #region 管理员调用
        /// <summary>
        /// 判断是否已经登录
        /// </summary>
        /// <value>如果已经登录则为True否则是False</value>
        public static bool UserLogin
        {
            get { return IsUserLogin(); }
        }

        //判断用户是否有权使用此功能
        public bool UserPower
        {
            // This is an instance property, unlike the others, and it checks the current request's
            // FilePath.
            get { return IsUserPower(HttpContext.Current.Request.FilePath.ToString()); }
        }
        /// <summary>
        /// 当前用户名
        /// </summary>
        public static String nowUserName
        {
            get { return getLoginCookie("username").ToString(); }
        }
        /// <summary>
        /// 当前用户密码
        /// </summary>
        public static String nowUserPassword
        {
            get { return getLoginCookie("userpassword").ToString(); }
        }
        /// <summary>
        /// 当前权限列表
        /// </summary>
        public static String nowUserPower
        {
            get { return getLoginCookie("userpower").ToString(); }
        }
        /// <summary>
        /// 当前用户系统编号
        /// </summary>
        public static int nowUserID
        {
            // int.Parse throws FormatException when the cookie is missing or the value is empty,
            // so this must only be read when a user id is present.
            get { return int.Parse(getLoginCookie("userid").ToString()); }
        }
        /// <summary>
        /// 当前用户组名
        /// </summary>
        public static String nowUserClassName
        {
            get { return getLoginCookie("userclassname").ToString(); }
        }
        /// <summary>
        /// 当前用户组ID
        /// </summary>
        public static String nowUserClassID
        {
            get { return getLoginCookie("userclassid").ToString(); }
        }
        /// <summary>
        /// 当前登陆次数
        /// </summary>
        public static int nowUserNumber
        {
            get { return int.Parse(getLoginCookie("userloginnumber").ToString()); }
        }
        /// <summary>
        /// 当前上次登陆时间
        /// </summary>
        public static String nowUserLastlogintime
        {
            get { return getLoginCookie("userlastlogintime").ToString(); }
        }
        /// <summary>
        /// 当前上次登陆IP
        /// </summary>
        public static String nowUserLastloginip
        {
            get { return getLoginCookie("userlastloginip").ToString(); }
        }
        /// <summary>
        /// 当前上次登陆地点
        /// </summary>
        public static String nowUserLastloginipCity
        {
            get { return getLoginCookie("userlastloginipcity").ToString(); }
        }
        /// <summary>
        /// 设置管理登陆cookie
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="userPassword">密码</param>
        /// <param name="userID">UID</param>
        /// <param name="userClassID">组ID</param>
        /// <param name="userClassName">组名</param>
        /// <param name="userLoginNumber">登陆次数</param>
        /// <param name="userAddtime">注册时间</param>
        /// <param name="userLastLoginTime">上次登陆时间</param>
        /// <param name="userLastLoginIP">上次登陆IP</param>
        /// <param name="userLastLoginIpCity">上次登陆地点</param>
        /// <param name="userPower">权限列表</param>
        public static void setUserCookie(string userName, string userPassword, string userID, string userClassID, string userClassName, string userLoginNumber, string userAddtime, string userLastLoginTime, string userLastLoginIP, string userLastLoginIpCity, string userPower)
        {
            // The cookie name must match the one getLoginCookie and delLoginInfo use.
            HttpCookie myCookie = new HttpCookie(RenroraProduct.Token + "_Manage");
            // Group "1" gets a cookie that lasts seven days. Every other group id, including "",
            // gets thirty minutes from the time of writing.
            if (userClassID == "1")//如果是管理员组，则一周内免登录
            {
                myCookie.Expires = DateTime.Now.AddDays(7);
            }
            else //如果是其他组的，则只有30分钟有效
            {
                myCookie.Expires = DateTime.Now.AddMinutes(30);
            }
            myCookie.Values.Add("username", Utils.UrlEncode(DESEncrypt.Encrypt(userName)));//用户名
            myCookie.Values.Add("userpassword", Utils.UrlEncode(DESEncrypt.Encrypt(userPassword)));//密码
            myCookie.Values.Add("userid", Utils.UrlEncode(DESEncrypt.Encrypt(userID)));//ID
            myCookie.Values.Add("userclassid", Utils.UrlEncode(DESEncrypt.Encrypt(userClassID)));//组ID
            myCookie.Values.Add("userclassname", Utils.UrlEncode(DESEncrypt.Encrypt(userClassName)));//组名
            myCookie.Values.Add("userloginnumber", Utils.UrlEncode(DESEncrypt.Encrypt(userLoginNumber)));//登陆次数
            myCookie.Values.Add("useraddtime", Utils.UrlEncode(DESEncrypt.Encrypt(userAddtime)));//注册日期
            myCookie.Values.Add("userlastlogintime", Utils.UrlEncode(DESEncrypt.Encrypt(userLastLoginTime)));//上次登陆时间
            myCookie.Values.Add("userlastloginip", Utils.UrlEncode(DESEncrypt.Encrypt(userLastLoginIP)));//上次登陆IP
            myCookie.Values.Add("userlastloginipcity", Utils.UrlEncode(DESEncrypt.Encrypt(userLastLoginIpCity)));//上次登陆IP地区
            myCookie.Values.Add("userpower", Utils.UrlEncode(DESEncrypt.Encrypt(userPower)));//权限列表 
            HttpContext.Current.Response.Cookies.Set(myCookie);
        }

        /// <summary>
        /// 获得登陆Cookie值
        /// </summary>
        /// <param name="cookieName">cookie名字</param>
        public static String getLoginCookie(string cookieName)
        {
            HttpCookie myCookie = HttpContext.Current.Request.Cookies[RenroraProduct.Token + "_Manage"];
            return myCookie == null ? "" : Utils.UrlDecode(DESEncrypt.Decrypt(myCookie.Values.Get(cookieName)));
        }
        /// <summary>
        /// 判断是否已经登陆
        /// </summary>
        /// <returns>如果已经登录则为True否则是False</returns>
        public static Boolean IsUserLogin()
        {
            // Because && short-circuits, nowUserID is only parsed when name and password are both
            // non-empty. A cookie with those two fields but no usable id makes int.Parse throw
            // here instead of returning false.
            if (nowUserName != "" && nowUserPassword != ""
                && nowUserID.ToString() != "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// 验证指定页面是否有权限访问
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>拥有权限则返回True/否则返回False</returns>
        public static Boolean IsUserPower(string url)
        {
            if (IsUserLogin() == false) return false;//验证是否登录
            // Group "1" passes every page without a look at the power list.
            if (nowUserClassID == "1") return true;//验证是否是超级管理员
            // Only exact lowercase matches with these two names pass this check. A value with a
            // leading path, such as "/main.aspx", goes on to the list check.
            if (url.ToLower() == "main.aspx" || url.ToLower() == "home.aspx")return true;//验证是否是首页
            Boolean reault = false;
            String nowPower = getLoginCookie("userpower").ToString();//获得权限列表
            string[] sArray = nowPower.Split(new Char[] { ',' });//拆分权限列表
            String menuID = getMenuXmlUrl(url.ToLower());//根据URL获得对应菜单ID
            // The last element is not checked, so the list is read as if it ends with a comma. For
            // example "3,7," splits into "3", "7" and "", and only "3" and "7" are compared. An
            // entry after the final comma is never matched.
            for (int i = 0; i < sArray.Length - 1; i++)//验证用户是否拥有权限
            {
                if (menuID == sArray[i].ToLower())//如果拥有则退出循环
                {
                    reault = true;
                    break;
                }
                else
                {
                    reault = false;
                }
            }
            return reault;
        }

        /// <summary>
        /// 退出登陆并清空Cookie
        /// </summary>
        public static void delLoginInfo()
        {
            if (!UserLogin) return;
            setUserCookie("", "", "", "", "", "", "", "", "", "", "");
            HttpContext.Current.Request.Cookies[RenroraProduct.Token + "_Manage"].Expires = DateTime.Now.AddDays(-7);
        }
        /// <summary>
        /// 写用户日志：页面记自身地址，ajax 处理程序记来源页地址，与三参数调用的用法一致
        /// </summary>
        public static void addUserLog(int type, String content)
        {
            // The log records the referring page when the handler is not a Page, such as an ajax
            // handler, and the current page otherwise.
            addUserLog(type, content, !(System.Web.HttpContext.Current.Handler is System.Web.UI.Page));
        }
        /// <summary>
        /// 写用户日志
        /// </summary>
        public static void addUserLog(int type, String content,bool isLast)
        {
            Model.User_Log Log = new Model.User_Log();
            switch (type)
            {
                case 0:
                    // The time window is checked against every log row, whatever its user or type.
                    // For example, any row added at 10:05 blocks a type-0 entry at 10:12, and the
                    // next one can only be written after 10:15.
                    if (!Data.User_Log.Exists("addtime >'" + TimeTool.ConvertDate(DateTime.Now.AddMinutes(-10).ToString(), "yyyy-MM-dd HH:mm:ss").ToString() + "' and addtime <'" + TimeTool.ConvertDate(DateTime.Now.ToString(), "yyyy-MM-dd HH:mm:ss").ToString() + "'"))
                    {
                        Log.addtime = DateTime.Now;
                        Log.intro = content;
                        Log.ip = Probe.GetIP();
                        // A referrer path is used only when isLast is true and a referrer exists.
                        // Otherwise the path of the current request is logged.
                        Log.objectpage = (isLast && System.Web.HttpContext.Current.Request.UrlReferrer != null) ? System.Web.HttpContext.Current.Request.UrlReferrer.AbsolutePath.ToString() : System.Web.HttpContext.Current.Request.Url.AbsolutePath.ToString();
                        Log.type = type;
                        Log.username = nowUserName;
                        Data.User_Log.Add(Log);
                    }
                    break;
                // Types other than 0 are always written, with no time check.
                default:
                    Log.addtime = DateTime.Now;
                    Log.intro = content;
                    Log.ip = Probe.GetIP();
                    Log.objectpage = (isLast && System.Web.HttpContext.Current.Request.UrlReferrer != null) ? System.Web.HttpContext.Current.Request.UrlReferrer.AbsolutePath.ToString() : System.Web.HttpContext.Current.Request.Url.AbsolutePath.ToString();
                    Log.type = type;
                    Log.username = nowUserName;
                    Data.User_Log.Add(Log);
                    break;
            }
        }

        /// <summary>
        /// 拥有或添加权限列表/获取指定菜单ID是否拥有权限
        /// </summary>
        /// <param name="menuID">菜单ID</param>
        /// <param name="powerList">权限列表</param>
        /// <returns>拥有权限则返回True/否则返回False</returns>
        public static Boolean IsUserClassPower(string menuID, string powerList)
        {
            // Unlike IsUserPower, this checks every element, including the last one, and compares
            // both sides in lowercase. For example, menu "7" against "3,7" gives true, and ""
            // against "3,7," also gives true because of the empty trailing entry.
            Boolean result = false;
            String nowPower = powerList.ToString();//获得权限列表
            
            string[] sArray = nowPower.Split(new Char[] { ',' });//拆分权限列表
            //菜单ID与权限表进行验证
            for (int i = 0; i < sArray.Length; i++)
            {
                if (menuID.ToLower() == sArray[i].ToLower())//如果拥有则退出循环
                {
                    result = true;
                    break;
                }
                else
                {
                    result = false;
                }
            }
            
            return result;
        }
        /// <summary>
        /// 根据URL获得菜单XML的ID
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>对应的菜单ID，不存在则返回空字符串</returns>
        private static string getMenuXmlUrl(string url)
        {
            Dictionary<string, string> menuList = Menu.loadMenuCache();//获取菜单列表
            // The lookup key is url as given, while the read uses url.ToLower(). IsUserPower
            // passes an already lowercased URL, so both are the same there.
            if (menuList.ContainsKey(url))
            {
                return menuList[url.ToLower()];
            }
            else
            {
                // A URL with no menu entry maps to "".
                return "";
            }
        }
        #endregion
    }
}
