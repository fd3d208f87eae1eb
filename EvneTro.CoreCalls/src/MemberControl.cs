/*
 * Keeps a member's login state in one browser cookie named from RenroraProduct.Token plus
 * "_Member". setMemberCookie writes seventeen sub-values, each passed through DESEncrypt.Encrypt
 * and then Utils.UrlEncode, and getLoginCookie reads one sub-value back. The static properties
 * read the request cookie again on every access. IsMemberLogin combines three of them to decide
 * whether a member is signed in. Online status, explanation and nickname are not stored in the
 * cookie, so getLoginInfo fetches them from view_member through getMemberInfo. getMemberInfo also
 * adds computed seat and ipcity columns, and delLoginInfo overwrites the cookie with empty values.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 公共调用
    /// </summary>
    public class MemberControl : System.Web.UI.Page
    {
        #region 通用Member调用
        /// <summary>
        /// 判断是否已经登录如果已经登录则为True否则是False
        /// </summary>
        public static bool MemberLogin
        {
            // This is re-evaluated on each access, which decrypts three cookie values every time.
            get { return IsMemberLogin(); }
        }
        /// <summary>
        /// 会员编号
        /// </summary>
        public static String nowMemberID
        {
            get { return getLoginCookie("memberid").ToString(); }
        }
        /// <summary>
        /// 会员组编号
        /// </summary>
        public static String nowMemberClassID
        {
            get { return getLoginCookie("memberclassid").ToString(); }
        }
        /// <summary>
        /// 会员组名称
        /// </summary>
        public static String nowMemberClassName
        {
            get { return getLoginCookie("memberclassname").ToString(); }
        }
        /// <summary>
        /// 会员用户名
        /// </summary>
        public static String nowMemberName
        {
            get { return getLoginCookie("membername").ToString(); }
        }
        /// <summary>
        /// 会员头像
        /// </summary>
        public static String nowMemberPic
        {
            get { return getLoginCookie("memberpic").ToString(); }
        }
        /// <summary>
        /// 会员真实姓名
        /// </summary>
        public static String nowMemberRealName
        {
            get { return getLoginCookie("memberrealname").ToString(); }
        }
        /// <summary>
        /// 会员性别
        /// </summary>
        public static String nowMemberSex
        {
            get { return getLoginCookie("membersex").ToString(); }
        }
        /// <summary>
        /// 会员年龄
        /// </summary>
        public static String nowMemberAge
        {
            get { return getLoginCookie("memberage").ToString(); }
        }
        /// <summary>
        /// 会员邮箱
        /// </summary>
        public static String nowMemberEmail
        {
            get { return getLoginCookie("memberemail").ToString(); }
        }
        /// <summary>
        /// 会员电话
        /// </summary>
        public static String nowMemberPhone
        {
            get { return getLoginCookie("memberphone").ToString(); }
        }
        /// <summary>
        /// 会员城市
        /// </summary>
        public static String nowMemberSeat
        {
            get { return getLoginCookie("memberseat").ToString(); }
        }
        /// <summary>
        /// 会员积分
        /// </summary>
        public static String nowMemberGold
        {
            get { return getLoginCookie("membergold").ToString(); }
        }
        /// <summary>
        /// 会员注册时间
        /// </summary>
        public static String nowMemberAddtime
        {
            get { return getLoginCookie("memberaddtime").ToString(); }
        }
        /// <summary>
        /// 会员上次登陆时间
        /// </summary>
        public static String nowMemberLastLoginTime
        {
            get { return getLoginCookie("memberlastlogintime").ToString(); }
        }
        /// <summary>
        /// 会员上次登陆IP
        /// </summary>
        public static String nowMemberLastLoginIP
        {
            get { return getLoginCookie("memberlastloginip").ToString(); }
        }
        /// <summary>
        /// 会员上次登陆IPCity
        /// </summary>
        public static String nowMemberLastLoginIPCity
        {
            get { return getLoginCookie("memberlastloginipcity").ToString(); }
        }
        /// <summary>
        /// 会员登陆次数
        /// </summary>
        public static String nowMemberLoginNumber
        {
            get { return getLoginCookie("memberloginnumber").ToString(); }
        }
        /// <summary>
        /// 在线状态
        /// </summary>
        public static String nowMemberOnline
        {
            // This and the next two properties query the database on each read, keyed by the
            // member id held in the cookie.
            get { return getLoginInfo("online"); }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public static String nowMemberExplain
        {
            get { return getLoginInfo("explain"); }
        }
        /// <summary>
        /// 用户昵称
        /// </summary>
        public static String nowMemberNickname
        {
            get { return getLoginInfo("nicheng"); }
        }
        /// <summary>
        /// 查找当前用户的信息
        /// </summary>
        public static String getLoginInfo(string findName)
        {
            // When no member is logged in, the result is the fixed text 未登录, not an empty string.
            if (MemberLogin)
            {
                // The where clause is the text "id=" followed by the cookie's member id. Row 0 is
                // indexed directly, so a matching view_member row must exist, or an
                // IndexOutOfRangeException follows.
                return MemberControl.getMemberInfo("id=" + nowMemberID).Rows[0][findName].ToString();
            }
            else
            {
                return "未登录";
            }
        }
        /// <summary>
        /// 获得登陆Cookie值
        /// </summary>
        /// <param name="cookieName">cookie名字</param>
        public static String getLoginCookie(string cookieName)
        {
            // The cookie name must match the one setMemberCookie writes, so both are built from
            // the same Token setting.
            HttpCookie myCookie = HttpContext.Current.Request.Cookies[RenroraProduct.Token + "_Member"];
            // If the cookie is absent, every field reads as "", and that empty value is what makes
            // IsMemberLogin return false.
            return myCookie == null ? "" : Utils.UrlDecode(DESEncrypt.Decrypt(myCookie.Values.Get(cookieName)));
        }
        /// <summary>
        /// 判断是否已经登陆,
        /// </summary>
        /// <returns>如果已经登录则为True否则是False</returns>
        public static Boolean IsMemberLogin()
        {
            // Only id, name and class id are checked, and all three must be non-empty. The other
            // cookie fields play no part in the login test.
            if (nowMemberID != "" && nowMemberName != "" &&
                nowMemberClassID.ToString() != "")
                return true;
            else
                return false;
        }
        /// <summary>
        /// 设置会员登陆cookie
        /// </summary>
        public static void setMemberCookie(string memberID, string memberClassID, string memberClassName, string memberName, string memberPic, string memberRealName, string memberSex, string memberAge, string memberEmail, string memberPhone, string memberSeat, string memberGold, string memberAddtime, string memberLastLoginTime, string memberLastLoginIP, string memberLastLoginIPCity, string memberLoginNumber)
        {
            // A single cookie holds all seventeen fields as sub-keys under the names
            // getLoginCookie reads.
            HttpCookie myCookie = new HttpCookie(RenroraProduct.Token + "_Member");
            // The expiry is one month from the moment of writing, and each new write pushes it
            // forward again.
            myCookie.Expires = DateTime.Now.AddMonths(1);
            myCookie.Values.Add("memberid", Utils.UrlEncode(DESEncrypt.Encrypt(memberID)));
            myCookie.Values.Add("memberclassid", Utils.UrlEncode(DESEncrypt.Encrypt(memberClassID)));
            myCookie.Values.Add("memberclassname", Utils.UrlEncode(DESEncrypt.Encrypt(memberClassName)));
            myCookie.Values.Add("membername", Utils.UrlEncode(DESEncrypt.Encrypt(memberName)));
            myCookie.Values.Add("memberpic", Utils.UrlEncode(DESEncrypt.Encrypt(memberPic)));
            myCookie.Values.Add("memberrealname", Utils.UrlEncode(DESEncrypt.Encrypt(memberRealName)));
            myCookie.Values.Add("membersex", Utils.UrlEncode(DESEncrypt.Encrypt(memberSex)));
            myCookie.Values.Add("memberage", Utils.UrlEncode(DESEncrypt.Encrypt(memberAge)));
            myCookie.Values.Add("memberemail", Utils.UrlEncode(DESEncrypt.Encrypt(memberEmail)));
            myCookie.Values.Add("memberphone", Utils.UrlEncode(DESEncrypt.Encrypt(memberPhone)));
            myCookie.Values.Add("memberseat", Utils.UrlEncode(DESEncrypt.Encrypt(memberSeat)));
            myCookie.Values.Add("membergold", Utils.UrlEncode(DESEncrypt.Encrypt(memberGold)));
            myCookie.Values.Add("memberaddtime", Utils.UrlEncode(DESEncrypt.Encrypt(memberAddtime)));
            myCookie.Values.Add("memberlastlogintime", Utils.UrlEncode(DESEncrypt.Encrypt(memberLastLoginTime)));
            myCookie.Values.Add("memberlastloginip", Utils.UrlEncode(DESEncrypt.Encrypt(memberLastLoginIP)));
            myCookie.Values.Add("memberlastloginipcity", Utils.UrlEncode(DESEncrypt.Encrypt(memberLastLoginIPCity)));
            myCookie.Values.Add("memberloginnumber", Utils.UrlEncode(DESEncrypt.Encrypt(memberLoginNumber)));
            // Set replaces any response cookie of the same name that was added earlier in this
            // request.
            HttpContext.Current.Response.Cookies.Set(myCookie);
        }
        /// <summary>
        /// 获得会员信息
        /// </summary>
        /// <param name="where">SQL额外筛选条件</param>
        /// <returns>DT</returns>
        public static DataTable getMemberInfo(string where)
        {
            // Rows come from view_member, filtered by the caller's where text and sorted by id,
            // largest first. The other arguments are passed through to _ViewQuery.GetList as
            // shown.
            DataTable tmp = _ViewQuery.GetList("view_member", 0, "*", where, "id desc");
            // These two columns are not in the view. They are added here and filled for every row
            // by the loop below.
            tmp.Columns.Add("seat", Type.GetType("System.String"));
            tmp.Columns.Add("ipcity", Type.GetType("System.String"));
            foreach (DataRow row in tmp.Rows)
            {
                //省市地区名称
                string _sree = "";
                // Non-empty seat1 to seat3 values are joined, each followed by a comma, so empty
                // parts leave no gaps. For example "11", "" and "3" give "11,3,", which is then
                // passed to GetXmlData.getSeat.
                if (row["seat1"].ToString() != "") _sree += row["seat1"].ToString() + ",";
                if (row["seat2"].ToString() != "") _sree += row["seat2"].ToString() + ",";
                if (row["seat3"].ToString() != "") _sree += row["seat3"].ToString() + ",";
                row["seat"] = GetXmlData.getSeat(_sree);//会员城市读取

                // A new IPScaner is created for each row, and it fills ipcity from that row's
                // lastloginip.
                Common.IpUtils.IPScaner ip_util = new Common.IpUtils.IPScaner();
                //登陆IP地区位置读取
                row["ipcity"] = ip_util.IPLocation(row["lastloginip"].ToString());
            }
            return tmp;
        }
        /// <summary>
        /// 退出登陆并清空Cookie
        /// </summary>
        public static void delLoginInfo()
        {
            // When no member is logged in, nothing is written and the method returns.
            if (!MemberLogin) return;
            // Writing empty values makes nowMemberID "" on later requests, so IsMemberLogin then
            // returns false.
            setMemberCookie("", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            HttpContext.Current.Request.Cookies[RenroraProduct.Token + "_Member"].Expires = DateTime.Now.AddDays(-7);
        }
        #endregion
    }
}
