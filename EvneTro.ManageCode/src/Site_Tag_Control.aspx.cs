/*
 * Adds or edits a tag with a name, url, color and bold flag, taking the mode from the com query
 * value and the record from tagid. In alter mode, load fills the public fields the form shows from
 * the stored tag. On post, addTag builds a new tag or updateTag changes the fetched one from the
 * form fields. Both then log the action, refresh the tag cache and show a result message with
 * links to edit again or add another. A zero tagid in alter mode shows only a warning.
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
    public class Site_Tag_Control : _Quote
    {
        #region 变量 和 属性
        /// <summary>
        /// An absent com value means add. Page_OnPost lower-cases it but Page_OnLoad compares it
        /// exactly, so Alter would update on post without prefilling the form.
        /// </summary>
        public string com = Utils.getQueryString("com")==""?"add": Utils.getQueryString("com");
        /// <summary>
        /// Zero stands for no tag, and both loadTagData and updateTag refuse to work with it.
        /// </summary>
        public int tagid = Utils.getQueryString("tagid") == "" ? 0 : Utils.getQueryInt("tagid");
        /// <summary>
        /// tagname is only carried into the re-edit link after an update; the tag is never looked
        /// up by it.
        /// </summary>
        public string tagname = Utils.getQueryString("tagname");
        //用于Tag
        public string _tagName = string.Empty;
        /// <summary>
        /// These stay empty or false in add mode; loadTagData fills them only for a nonzero tagid.
        /// </summary>
        public string _tagUrl = string.Empty;
        public string _tagColor = string.Empty;
        public bool _tagIsBlod = false;
        #endregion
        protected override void Page_OnLoad()
        {
            if (com == "alter") { loadTagData();}
        }

        protected override void Page_OnPost()
        {
            //判断提交的行为属于添加还是编辑
            switch (com.ToLower())
            { 
                // A com value other than add or alter matches no case, so nothing is saved.
                case "add":
                    addTag(); break;
                case "alter":
                    updateTag(); break;
            }
        }
        /// <summary>
        /// 加载Tag
        /// </summary>
        private void loadTagData()
        {
            if (tagid != 0)
            {
                Model.Tag tag = new Model.Tag();
                // The freshly made instance is replaced at once by the tag fetched by id.
                tag = Data.Tag.GetModel("id", tagid);
                _tagName = tag.name.ToString();
                _tagUrl = tag.url.ToString();
                _tagColor = tag.color.ToString();
                _tagIsBlod = tag.isbold;
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_warn, "非法请求", "您的操作不正确,非法请求本站系统!", "Site_Tag.aspx");
            }
        }
        /// <summary>
        /// 更新Tag
        /// </summary>
        private void updateTag()
        {
            if (tagid != 0)
            {
                Model.Tag tag = new Model.Tag();
                // Fields not on the form keep the values already stored, because the fetched tag
                // is changed in place.
                tag = Data.Tag.GetModel("id", tagid);
                tag.isbold = (Utils.getFormString("tagIsbold_chk") == "0" ? 1 : 0) == 0 ? false : true;
                tag.name = Utils.getFormString("tagName_text");
                tag.url = Utils.getFormString("tagUrl_txt");
                // The color comes from a hidden field and is stored exactly as posted.
                tag.color = Utils.getFormString("tagColor_hide");
                if (Data.Tag.Update(tag))
                {
                    CoreCalls.UserControl.addUserLog(2, "编辑了Tag[" + Utils.getFormString("tagName_text") + "]!", false);
                    // The tag cache is refreshed only after a successful update.
                    EvneTro.Cache.Tag.setUpdateTagCache();
                    Jump.intoMsg(Jump.EnumMessage.message_ok, "更新 [" + Utils.getFormString("tagName_text") + "] 成功!", "已成功更新Tag!", new string[] { "重新编辑", "继续添加" }, new string[] {"Site_Tag_Control.aspx?com=alter&tagid=" + tagid + "&tagname=" + tagname, "Site_Tag_Control.aspx?com=add" },"Site_Tag.aspx");
                }
                else
                {
                    Jump.intoMsg(Jump.EnumMessage.message_err, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_warn, "非法请求", "您的操作不正确,非法请求本站系统!", "Site_Tag.aspx");
            }
        }
        /// <summary>
        /// 添加Tag
        /// </summary>
        private void addTag()
        {
            Model.Tag tag = new Model.Tag();
            tag.isbold = (Utils.getFormString("tagIsbold_chk") == "0" ? 1 : 0) == 0 ? false : true;
            tag.name = Utils.getFormString("tagName_text");
            tag.url = Utils.getFormString("tagUrl_txt");
            tag.color = Utils.getFormString("tagColor_hide");
            // A new tag always starts with issearch set to false; updateTag leaves this flag as it
            // was stored.
            tag.issearch = false;
            ReturnInfo rt = Data.Tag.Add(tag);
            if (rt.IsSuccessed)
            {
                CoreCalls.UserControl.addUserLog(1, "添加了Tag[" + Utils.getFormString("tagName_text") + "]", false);
                // The cache is refreshed only when the insert succeeded.
                EvneTro.Cache.Tag.setUpdateTagCache();
                // rt.ReturnValue becomes the tagid of the re-edit link, so that link opens the tag
                // just added.
                Jump.intoMsg(Jump.EnumMessage.message_ok, "添加Tag [" + Utils.getFormString("tagName_text") + "] 成功!", "已成功添加Tag!", new string[] { "重新编辑", "继续添加" }, new string[] { "Site_Tag_Control.aspx?com=alter&tagid=" + rt.ReturnValue +"&tagname="+Utils.getFormString("tagName_text"), "Site_Tag_Control.aspx?com=add" }, "Site_Tag.aspx");
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_err, "添加失败!", "请检查各项填写是否正确!");
            }
        }
    }
}
