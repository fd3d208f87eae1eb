/*
 * Adds or edits one bottom link record from an admin form, taking the mode from the com query
 * value and the record from bid. On load in alter mode it copies the stored name, url and target
 * into public fields that the page markup reads. On post it either builds a new record or updates
 * the fetched one from the form fields. It then writes a user log entry, refreshes the bottom link
 * cache and shows a result message with follow-up links. A zero bid in alter mode leads only to a
 * warning message, with no data access.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Model;
using EvneTro.Data;
using EvneTro.Cache;

namespace EvneTro.ManageCode
{
    public class Bottom_Manage_Control :_Quote
    {
        /// <summary>
        /// An absent com value means add, and any other value is kept as given. Page_OnPost
        /// lower-cases it but Page_OnLoad compares it exactly, so a value such as Alter updates on
        /// post but does not prefill the form.
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// Zero stands for no record, and both loaBottomData and updateBottom refuse to work with
        /// it.
        /// </summary>
        public int bid = Utils.getQueryString("bid") == "" ? 0 : Utils.getQueryInt("bid");
        #region 变量 和 属性
        //用于底部链接的属性
        public string _bottomName = string.Empty;
        /// <summary>
        /// These start empty or false and stay that way in add mode; loaBottomData fills them only
        /// when editing a nonzero bid.
        /// </summary>
        public string _bottomUrl = string.Empty;
        public bool _bottomTarget = false;
        #endregion
        protected override void Page_OnLoad()
        {
            if (com == "alter") { loaBottomData(); }
        }

        protected override void Page_OnPost()
        {
            //判断提交的行为属于添加还是编辑
            switch (com.ToLower())
            {
                // A com value other than add or alter matches no case, so nothing is saved.
                case "add":
                    addBottom(); break;
                case "alter":
                    updateBottom(); break;
            }
        }
        /// <summary>
        /// 加载底部链接
        /// </summary>
        private void loaBottomData()
        {
            if (bid != 0)
            {
                Model.Bottom bottomLink = new Model.Bottom();
                // The freshly made instance is replaced at once by the record fetched by id.
                bottomLink = Data.Bottom.GetModel("id", bid);
                _bottomName = bottomLink.name.ToString();
                _bottomUrl = bottomLink.url.ToString();
                _bottomTarget = bottomLink.target;
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_warn, "非法请求", "您的操作不正确,非法请求本站系统!", "Bottom_Manage.aspx");
            }
        }
        /// <summary>
        /// 更新底部链接
        /// </summary>
        private void updateBottom()
        {
            if (bid != 0)
            {
                Model.Bottom bottomLink = new Model.Bottom();
                bottomLink = Data.Bottom.GetModel("id", bid);
                bottomLink.name = Utils.getFormString("bottomTitle_txt");
                bottomLink.url = Utils.getFormString("bottomUrl_txt");
                // Only the radio value "0" gives false; any other value, an empty one included,
                // gives true.
                bottomLink.target = (Utils.getFormString("bottomLinkTarget_radio") == "0" ? 0 : 1) == 0 ? false : true;
                bottomLink.updatetime =System.DateTime.Now;
                if (Data.Bottom.Update(bottomLink))
                { 
                    CoreCalls.UserControl.addUserLog(2, "编辑了[" + Utils.getFormString("bottomTitle_txt") + "]底部链接!", false);
                    // The cache is refreshed only after a successful update, so readers of the
                    // cached links see the new values.
                    EvneTro.Cache.Bottom.setUpdateBottomCache();
                    Jump.intoMsg(Jump.EnumMessage.message_ok, "更新 " + Utils.getFormString("bottomTitle_txt") + " 成功!", "已成功更新一个底部链接!", new string[] {"重新编辑","添加链接"}, new string[] {"Bottom_Manage_Control.aspx?com=alter&bid="+bid,"Bottom_Manage_Control.aspx?com=add"}, "Bottom_Manage.aspx");
                }
                else
                {
                    Jump.intoMsg(Jump.EnumMessage.message_err, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_warn, "非法请求", "您的操作不正确,非法请求本站系统!", "Bottom_Manage.aspx");
            }
        }
        /// <summary>
        /// 添加底部链接
        /// </summary>
        private void addBottom()
        {
            Model.Bottom bottomLink = new Model.Bottom();
            bottomLink.name = Utils.getFormString("bottomTitle_txt");
            bottomLink.url = Utils.getFormString("bottomUrl_txt");
            // Same rule as when editing: only "0" gives false, anything else gives true.
            bottomLink.target =(Utils.getFormString("bottomLinkTarget_radio") == "0" ? 0 : 1) == 0 ? false : true;
            // The new link goes after all the others. It takes the largest orderid in the table
            // plus one, so a current maximum of 7 gives 8.
            bottomLink.orderid =Data.Bottom.GetMax("orderid","1=1")+1;
            bottomLink.updatetime = System.DateTime.Now;
            bottomLink.addtime = System.DateTime.Now;
            ReturnInfo rt = Data.Bottom.Add(bottomLink);
            if (rt.IsSuccessed)
            {
                CoreCalls.UserControl.addUserLog(1, "添加了底部链接[" + Utils.getFormString("bottomTitle_txt") + "]", false);
                // The cache is refreshed only when the insert succeeded.
                EvneTro.Cache.Bottom.setUpdateBottomCache();
                // rt.ReturnValue is placed as the bid of the re-edit link, so that link opens the
                // record just added.
                Jump.intoMsg(Jump.EnumMessage.message_ok, "添加 " + Utils.getFormString("bottomTitle_txt") + " 成功!", "已成功添加一个底部链接!", new string[] { "返回编辑", "继续添加" }, new string[] { "Bottom_Manage_Control.aspx?com=alter&bid=" + rt.ReturnValue, "Bottom_Manage_Control.aspx?com=add" }, "Bottom_Manage.aspx");
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_err, "添加失败!", "请检查各项填写是否正确!");
            }
        }
    }
}
