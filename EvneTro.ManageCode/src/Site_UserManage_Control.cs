/*
 * Adds or edits a back-office account, with com selecting the mode (add when absent) and userid
 * selecting the account. On load, alter mode reads the account's class, name and stored password
 * into fields for the form. On post, add inserts a new User with a hashed password and current
 * login data, while alter updates class, name and password. Each successful save is logged and
 * followed by a message page with links to edit again or add another.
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
    public class Site_UserManage_Control : _Quote
    {
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// An absent userid is 0, which load and update treat as an invalid request.
        /// </summary>
        public int userid = Utils.getQueryString("userid") == "" ? 0 : Utils.getQueryInt("userid");
        public string _userClassId = string.Empty;
        public string _userName = string.Empty;
        public string _userPassword = string.Empty;

        protected override void Page_OnLoad()
        {
            if (com == "alter")
            {
                loadUserData();
            }
        }
        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "add":
                    addUser();
                    break;
                case "alter":
                    updateUser();
                    break;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void loadUserData()
        {
 
            if (userid != 0)
            {
                EvneTro.Model.User user = new EvneTro.Model.User();
                user = EvneTro.Data.User.GetModel("id", userid);

                _userClassId    = user.classid.ToString();
                _userName       = user.username.ToString();
                // The stored password value goes into the form field. updateUser depends on
                // getting that same text back to recognise a password that was left unchanged.
                _userPassword   = user.password.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Site_UserManage.aspx");
            }
        }
        /// <summary>
        /// 添加管理员
        /// </summary>
        private void addUser()
        {
            EvneTro.Model.User user = new EvneTro.Model.User();
            user.username = Utils.getFormString("userName_txt");
            user.password = Utils.GetMD5(Utils.getFormString("userPassword_txt"));
            // A new account starts with zero logins, and its last login time and IP are set from
            // this request.
            user.loginnumber = 0;
            user.lastlogintime = System.DateTime.Now;
            user.addtime = System.DateTime.Now;
            user.lastloginip = Probe.GetIP();
            // The class is stored exactly as submitted here, whereas updateUser maps 99 to 0.
            user.classid = Utils.getFormInt("userClass_select");

            ReturnInfo reinfo = EvneTro.Data.User.Add(user);
            if (reinfo.IsSuccessed == true)
            {
                UserControl.addUserLog(1, "添加后台帐户[" + Utils.getFormString("userName_txt") + "]", false);

                int mold = 1;
                string message = "添加帐户 [ [" + Utils.getFormString("userName_txt") + "] ] 成功!";
                string desc = "已成功添加一个帐户!";
                string[] linkname = { "返回编辑", "继续添加" };
                // ReturnValue becomes the userid of the re-edit link.
                string[] linkurl = { "Site_UserManage_Control.aspx?com=alter&userid=" + reinfo.ReturnValue + "", "Site_UserManage_Control.aspx?com=add" };
                Jump.intoMsg(mold, message, desc, linkname, linkurl, "Site_UserManage.aspx");
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        /// <summary>
        /// 更新管理员
        /// </summary>
        private void updateUser()
        {
            if (userid != 0)
            {
                // The stored password is read so it can be compared with the submitted one below.
                string password=EvneTro.Data.User.GetFieldValue("password", "id="+userid).ToString();

                string[] key = { "classid", "username", "password" };
                // Class 99 is stored as 0. If the submitted password equals the stored value, as
                // it does when the prefilled field is left alone, that value is kept. Any other
                // text, even an empty one, is hashed with GetMD5.
                object[] value = { (Utils.getFormString("userClass_select") == "99" ? "0" : Utils.getFormString("userClass_select")), 
                                    Utils.getFormString("userName_txt"), 
                                    (Utils.getFormString("userPassword_txt") == password ? password : Utils.GetMD5(Utils.getFormString("userPassword_txt"))) };

                ReturnInfo reinfo = EvneTro.Data.User.Amend(userid, key, value);
                if (reinfo.IsSuccessed == true)
                {
                    //成功后清空所有与用户有关的数据缓存
                    EvneTro.Cache.User.delUserCache(Utils.getFormString("userName_txt"));

                    // When userName_hide differs from the submitted name, log rows that carry the
                    // old name are rewritten to the new one.
                    if (Utils.getFormString("userName_hide") != Utils.getFormString("userName_txt"))
                    {
                        //同步日志中的管理员名称
                        EvneTro.Data.User_Log.Amend("username='" + Utils.getFormString("userName_hide").Replace("'", "''") + "'", "username", Utils.getFormString("userName_txt"));
                    }
                    UserControl.addUserLog(2, "编辑帐户[" + Utils.getFormString("userName_txt") + "]", false);
                    int mold = 1;
                    string message = "更新 [" + Utils.getFormString("userName_txt") + "] 成功!";
                    string desc = "已成功更新该用户信息,请谨记用户密码!";
                    string[] linkname = { "重新编辑", "添加用户" };
                    string[] linkurl = { "Site_UserManage_Control.aspx?com=alter&userid=" + userid + "", "Site_UserManage_Control.aspx?com=add" };
                    Jump.intoMsg(mold, message, desc, linkname, linkurl, "Site_UserManage.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Site_UserManage.aspx");
            }
        }
    }
}
