/*
 * Shows and updates one member record, selected by memberid from the query string, with com
 * deciding the mode (add when absent). On load, alter mode copies the member's row from
 * MemberControl.getMemberInfo into string fields for display. On post, only alter is handled, so a
 * post in add mode changes nothing. The update changes just three columns (class, password and
 * gold) through Member.Amend, then logs the change and shows a message with follow-up links.
 */
using System;
using System.Data;
using System.Web;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Site_MemberManage_Control : _Quote
    {

        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// An absent memberid is 0, which both load and update treat as an invalid request.
        /// </summary>
        public int memberid = Utils.getQueryString("memberid") == "" ? 0 : Utils.getQueryInt("memberid");
        public string _memberClassId = string.Empty;
        public string _memberClassName = string.Empty;
        public string _memberName = string.Empty;
        public string _memberPassword = string.Empty;
        public string _memberGold = string.Empty;
        public string _memberNicheng = string.Empty;
        public string _memberRealname = string.Empty;
        public string _memberSex = string.Empty;
        public string _memberAge = string.Empty;
        public string _memberEmail = string.Empty;
        public string _memberPhone = string.Empty;
        public string _memberOnline = string.Empty;
        public string _memberSeat = string.Empty;
        public string _memberExplain = string.Empty;
        public bool _memberAudit = false;
        public string _memberLastloginIP = string.Empty;
        public string _memberLastloginCity = string.Empty;
        public string _memberAddtime = string.Empty;
        public string _memberLastlogintime = string.Empty;
        public string _memberLoginnumber = string.Empty;


        protected override void Page_OnLoad()
        {
            if (com == "alter")
            {
                loadMemberData();
            }
        }
        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "alter":
                    updateMember();
                    break;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void loadMemberData()
        {

            if (memberid != 0)
            {
                // An id that does not exist leaves every field at its empty default with no
                // message, unlike an id of 0.
                if (EvneTro.Data.Member.Exists("id=" + memberid + ""))
                {
                    DataTable dat = EvneTro.CoreCalls.MemberControl.getMemberInfo("id=" + memberid + "");
                    // Every field comes from the first row of the result, and the existence check
                    // above means a row is expected to be there.
                    _memberClassId = dat.Rows[0]["classid"].ToString();
                    _memberClassName = dat.Rows[0]["classname"].ToString();
                    _memberName = dat.Rows[0]["membername"].ToString();
                    _memberPassword = dat.Rows[0]["password"].ToString();
                    _memberGold = dat.Rows[0]["gold"].ToString();
                    _memberNicheng = dat.Rows[0]["nicheng"].ToString();
                    _memberRealname = dat.Rows[0]["realname"].ToString();
                    // sex and isaudit are compared with the text True, which is the string form of
                    // a true bool column. A sex value of True shows 男, and anything else shows 女.
                    _memberSex = (dat.Rows[0]["sex"].ToString() == "True" ? "男" : "女");
                    _memberAge = dat.Rows[0]["age"].ToString();
                    _memberEmail = dat.Rows[0]["email"].ToString();
                    _memberPhone = dat.Rows[0]["phone"].ToString();
                    _memberOnline = dat.Rows[0]["online"].ToString();
                    _memberSeat = dat.Rows[0]["seat"].ToString();
                    _memberExplain = dat.Rows[0]["explain"].ToString();
                    _memberAudit = (dat.Rows[0]["isaudit"].ToString() == "True" ? true : false);
                    _memberLastloginIP = dat.Rows[0]["lastloginip"].ToString();
                    _memberLastloginCity = dat.Rows[0]["ipcity"].ToString();
                    _memberAddtime = dat.Rows[0]["addtime"].ToString();
                    _memberLastlogintime = dat.Rows[0]["lastlogintime"].ToString();
                    _memberLoginnumber = dat.Rows[0]["loginnumber"].ToString();
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Site_MemberManage.aspx");
            }
        }
        /// <summary>
        /// 更新会员
        /// </summary>
        private void updateMember()
        {
            if (memberid != 0)
            {
                // The stored password is read first so it can be written back unchanged when the
                // form leaves the password blank.
                string password = EvneTro.Data.Member.GetFieldValue("password", "id=" + memberid).ToString();

                string[] key = { "classid", "password", "gold" };
                // Keys and values pair up by position. Class 99 from the select is stored as 0. A
                // password that is blank after trimming keeps the stored value; otherwise the
                // untrimmed text is hashed with GetMD5. Gold is taken as an integer.
                object[] value = { (Utils.getFormInt("memberClass_select") == 99 ? 0 : Utils.getFormInt("memberClass_select")),
                                    (Utils.getFormString("memberPassword_txt").Trim() == "" ? password : Utils.GetMD5(Utils.getFormString("memberPassword_txt"))),
                                    Utils.getFormInt("memberGold_txt")
                                 };

                ReturnInfo reinfo = EvneTro.Data.Member.Amend(memberid, key, value);
                if (reinfo.IsSuccessed == true)
                {
                    // The member name in the log and the message comes from the query string, not
                    // from the form or the database.
                    UserControl.addUserLog(2, "编辑会员[" + EvneTro.Common.Utils.getQueryString("membername") + "]", false);
                    int mold = 1;
                    string message = "更新 [" + EvneTro.Common.Utils.getQueryString("membername") + "] 成功!";
                    string desc = "已成功更新该会员信息,请谨记会员密码!";
                    string[] linkname = { "重新编辑", "添加会员" };
                    // The first link reopens this member in alter mode.
                    string[] linkurl = { "Site_MemberManage_Control.aspx?com=alter&memberid=" + memberid + "", "Site_MemberManage_Control.aspx?com=add" };
                    Jump.intoMsg(mold, message, desc, linkname, linkurl, "Site_MemberManage.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Site_MemberManage.aspx");
            }
        }
    }
}
