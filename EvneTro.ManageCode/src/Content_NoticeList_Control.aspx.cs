/*
 * Backs the admin form that either creates a notice or edits an existing one, chosen by the com
 * query value. Page_OnLoad fills the public _notice fields from the stored record when com is
 * alter, so the form can show them. Page_OnPost copies the posted fields into a Notice model and
 * either adds it or updates the stored record. Both write paths log the action through
 * UserControl.addUserLog and then show a result message through Jump.intoMsg, with links to edit
 * the record again or add another.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Content_NoticeList_Control : _Quote
    {
        /// <summary>
        /// An empty or missing com becomes add, so a bare URL opens a blank creation form.
        /// Page_OnLoad compares com as written, while Page_OnPost lowercases it first, so com=Alter
        /// updates on post but does not prefill the form. Any value other than add or alter makes
        /// both hooks do nothing.
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// An empty toid becomes 0, and loadData and updateNotice both answer 0 with the
        /// illegal-request message that points back to Content_NoticeList.aspx.
        /// </summary>
        public int toid = Utils.getQueryString("toid") == "" ? 0 : Utils.getQueryInt("toid");
        public string _noticeTitle = string.Empty;
        public string _noticeContent = string.Empty;
        public string _noticeTitleColor = string.Empty;
        public bool _noticeTitleIsBlod = false;
        public string _noticeKey = string.Empty;
        public string _noticeDescription = string.Empty;

        protected override void Page_OnLoad()
        {
            if (com == "alter")
            {
                this.loadData();
            }
        }

        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "add":
                    this.addNotice();
                    break;
                case "alter":
                    this.updateNotice();
                    break;
            }
        }

        void loadData()
        {
            if (toid != 0)
            {
                Model.Notice model = new EvneTro.Model.Notice();
                // The new instance is discarded as soon as GetModel's result is assigned, so only
                // the fetched record's values reach the fields.
                model = EvneTro.Data.Notice.GetModel("id", toid);
                _noticeTitle = model.title.ToString();
                _noticeTitleColor = model.t_color.ToString();
                _noticeTitleIsBlod = model.t_isbold;
                _noticeContent = model.content.ToString();
                _noticeKey = model.keyword.ToString();
                _noticeDescription = model.description.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_NoticeList.aspx");
            }
        }
        void updateNotice()
        {

            if (toid != 0)
            {
                Model.Notice model = new EvneTro.Model.Notice();
                // The stored record is loaded first so that columns the form does not post, such
                // as addtime, keep their stored values when Update writes the record back.
                model = EvneTro.Data.Notice.GetModel("id", toid);
                // The record's userid becomes the user who edited it last.
                model.userid = UserControl.nowUserID;
                model.content = Utils.getFormString("noticeContent_txt");
                model.description = Utils.getFormString("noticeDescription_text");
                model.keyword = Utils.getFormString("noticekey_text");
                model.t_color = Utils.getFormString("noticeTitleColor_hide");
                // A posted value of 0 sets bold to true. An unchecked box, which gives an empty
                // string, or any other value sets it to false.
                model.t_isbold = Utils.getFormString("noticeTitleisbold_chk") == "0" ? true : false;
                model.title = Utils.getFormString("noticeTitle_text");
                model.updatetime = DateTime.Now;
                if (EvneTro.Data.Notice.Update(model))
                {
                    UserControl.addUserLog(2, "编辑了公告[" + Utils.getFormString("noticeTitle_text") + "]!");
                    // The re-edit link carries the same toid, so following it reopens this record
                    // in alter mode.
                    Jump.intoMsg(1, "更新 [" + Utils.getFormString("noticeTitle_text") + "] 成功!", "已成功更新公告!", new string[] { "重新编辑", "继续添加" },
                                  new string[] { "Content_NoticeList_Control.aspx?com=alter&toid=" + toid, "Content_NoticeList_Control.aspx?com=add" }, "Content_NoticeList.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_NoticeList.aspx");
            }
        }
        void addNotice()
        {
            // A new notice gets addtime and updatetime from two separate DateTime.Now reads, so
            // the two can differ by a tick.
            Model.Notice model = new EvneTro.Model.Notice();

            model.content = Utils.getFormString("noticeContent_txt");
            model.description = Utils.getFormString("noticeDescription_text");
            model.keyword = Utils.getFormString("noticekey_text");
            model.t_color = Utils.getFormString("noticeTitleColor_hide");
            model.t_isbold = Utils.getFormString("noticeTitleisbold_chk") == "0" ? true : false;
            model.title = Utils.getFormString("noticeTitle_text");
            model.updatetime = DateTime.Now;
            model.addtime = DateTime.Now;
            model.userid = UserControl.nowUserID;
            // On success, ReturnValue is put into the re-edit link as the toid, so that link opens
            // the record just created in alter mode.
            ReturnInfo _rinfo = EvneTro.Data.Notice.Add(model);
            if (_rinfo.IsSuccessed)
            {
                UserControl.addUserLog(1, "添加了公告[" + Utils.getFormString("noticeTitle_text") + "]");
                Jump.intoMsg(1, "添加 [" + Utils.getFormString("noticeTitle_text") + "] 成功!", "已成功添加公告!", new string[] { "重新编辑", "继续添加" },
                               new string[] { "Content_NoticeList_Control.aspx?com=alter&toid=" + _rinfo.ReturnValue, "Content_NoticeList_Control.aspx?com=add" }, "Content_NoticeList.aspx");
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
    }
}
