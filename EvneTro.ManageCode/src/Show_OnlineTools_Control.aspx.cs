/*
 * Backs the form that adds or edits one online contact tool entry, chosen by com (default add) and
 * id. Field initializers read the query and load every tool type for the type dropdown. In alter
 * mode, the load fills the string fields from the stored entry. On post, the entry is added or
 * updated; on success the online tools cache is refreshed, the action is logged and a result
 * message is shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.CoreCalls;
using EvneTro.Cache;
using OnlineTools = EvneTro.Cache.OnlineTools;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Show_OnlineTools_Control : _Quote
    {
        public string _typeid = string.Empty, _account = string.Empty, _orderid = string.Empty, _typeName = string.Empty;
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// An empty id becomes 0, which updateOnlineTools answers with the illegal-request message.
        /// </summary>
        public int oid = Utils.getQueryString("id") == "" ? 0 : Utils.getQueryInt("id");
        /// <summary>
        /// This is a field initializer, so it runs on every request, posts included.
        /// </summary>
        public DataTable _onlineToolsTypeDat = EvneTro.Data.Online_Tools_Type.GetList(0, "1=1", "id asc");


        protected override void Page_OnLoad()
        {
            if (com == "alter")
            {
                this.loadOnlineToolsData();
            }
        }

        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "add":
                    this.addOnlineTools();
                    break;
                case "alter":
                    this.updateOnlineTools();
                    break;
            }
        }

        void loadOnlineToolsData()
        {
            Model.Online_Tools model = new EvneTro.Model.Online_Tools();
            // The new instance is replaced by the record fetched by id, and its typeid, account
            // and orderid are turned into strings for the form.
            model = EvneTro.Data.Online_Tools.GetModel("id", oid);
            _typeid = model.typeid.ToString();
            _account = model.account.ToString();
            _orderid = model.orderid.ToString();
        }

        void addOnlineTools()
        {
            Model.Online_Tools model = new EvneTro.Model.Online_Tools();
            model.typeid = Utils.getFormInt("type_select");
            model.account = Utils.getFormString("account_txt");
            // New entries go to the end of the ordering: orderid is one more than the current
            // largest, so a largest value of 4 gives 5.
            model.orderid = EvneTro.Data.Online_Tools.GetMax("orderid", "1=1") + 1;
            ReturnInfo _rinfo = EvneTro.Data.Online_Tools.Add(model);
            if (_rinfo.IsSuccessed)
            {
                UserControl.addUserLog(1, "添加在线通讯[" + Utils.getFormString("account_txt") + "]");
                // The cache is refreshed only after a successful add, so readers of the
                // OnlineTools cache see the new entry.
                OnlineTools.setUpdateOnlineToolsCache();
                Jump.intoMsg(1, "添加在线通讯 [ " + Utils.getFormString("account_txt") + " ] 成功!",
                             "已成功添加一个在线通讯!", new string[] { "返回编辑", "继续添加" },
                             new string[] { "Show_OnlineTools_Control.aspx?com=alter&id=" + _rinfo.ReturnValue, "Show_OnlineTools_Control.aspx?com=add" }, "Show_OnlineTools.aspx");
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        void updateOnlineTools()
        {
            if (oid != 0)
            {
                Model.Online_Tools model = new EvneTro.Model.Online_Tools();
                // Only typeid and account are replaced. orderid keeps its stored value, so an edit
                // does not move the entry in the ordering.
                model = EvneTro.Data.Online_Tools.GetModel("id", oid);
                model.typeid = Utils.getFormInt("type_select");
                model.account = Utils.getFormString("account_txt");
                if (EvneTro.Data.Online_Tools.Update(model))
                {
                    UserControl.addUserLog(2, "更新在线通讯[" + Utils.getFormString("account_txt") + "]");
                    OnlineTools.setUpdateOnlineToolsCache();
                    Jump.intoMsg(1, "更新在线通讯 [ " + Utils.getFormString("account_txt") + " ] 成功!",
                                 "已成功更新在线通讯!", new string[] { "重新编辑", "添加在线通讯" },
                                 new string[] { "Show_OnlineTools_Control.aspx?com=alter&id=" + oid, "Show_OnlineTools_Control.aspx?com=add" }, "Show_OnlineTools.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Show_OnlineTools.aspx");
            }
        }
    }
}
