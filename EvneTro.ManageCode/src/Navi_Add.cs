/*
 * Adds or edits a navigation column, chosen by com ("add" by default, or "alter"). The module list
 * and the top-level columns (parent=0) are queried when the page object is built, so they load on
 * every request, including posts. On load, "alter" runs loadNaviData to copy the stored column
 * into public fields. On post, com is lowercased and sent to addNavi or updateNavi. After a
 * successful save, both clear the navigation cache, rebuild the rewrite XML and refresh the
 * URL-rewrite cache, then show a message with links to edit again or add another.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Navi_Add : _Quote
    {
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// A missing naviid becomes 0, which updateNavi and loadNaviData refuse.
        /// </summary>
        public int naviid = Utils.getQueryString("naviid") == "" ? 0 : Utils.getQueryInt("naviid");

        public string _naviModule = string.Empty;
        public string _naviParent = string.Empty;
        public string _naviName = string.Empty;
        public string _naviEn_name = string.Empty;
        public string _naviJumpLink = string.Empty;
        public bool _naviTarget = false;
        public string _naviRewrite = string.Empty;
        public bool _naviIsHide = false;
        public string _naviTemplateList = string.Empty;
        public string _naviTemplateInfo =  string.Empty;
        public string _naviPagesize = string.Empty;

        public DataTable _moduleDat =  EvneTro.Data.Module.GetList(0, "1=1", "id asc");
        public DataTable _parentDat = EvneTro.Data.NaviBar.GetList(0, "parent=0", "orderid asc,id asc");

        protected override void Page_OnLoad()
        {
            if (com == "alter")
            {
                loadNaviData();
            }
        }

        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "add":
                    addNavi();
                    break;
                case "alter":
                    updateNavi();
                    break;
            }
        }

        #region 编辑操作

        #region 更新
        /// <summary>
        /// 更新栏目
        /// </summary>
        private void updateNavi()
        {
            if (naviid != 0)
            {
                EvneTro.Model.NaviBar naviModel = new EvneTro.Model.NaviBar();
                // Starting from the stored row keeps fields the form does not set, such as
                // orderid, description and keyword.
                naviModel = EvneTro.Data.NaviBar.GetModel("id", naviid);
                // Only "0" shows the column. Any other posted value hides it.
                naviModel.ishide = Utils.getFormString("naviIsHide_rad") == "0" ? false : true;
                naviModel.name = Utils.getFormString("naviName_txt");
                naviModel.en_name = Utils.getFormString("naviEn_name_txt");
                // The parent comes from naviModule_select, while the module id below comes from
                // naviModule_hide.
                naviModel.parent = Utils.getFormInt("naviModule_select");
                naviModel.target = Utils.getFormInt("naviTarget_rad") == 0 ? false : true;
                naviModel.updatetime = DateTime.Now;
                naviModel.moduleid = Utils.getFormInt("naviModule_hide");
                naviModel.jumplink = Utils.getFormString("naviJumpLink_txt");
                naviModel.rewrite = Utils.getFormString("naviRewrite_txt").ToLower();
                // "-1" in a template select stores an empty string. Any other choice is stored
                // lowercased.
                naviModel.templatelist = Utils.getFormString("naviTemplateList_select") == "-1" ? "" : Utils.getFormString("naviTemplateList_select").ToLower();
                naviModel.templateinfo = Utils.getFormString("naviTemplateInfo_select") == "-1" ? "" : Utils.getFormString("naviTemplateInfo_select").ToLower();
                // "-1" stores a page size of 0. Otherwise the posted integer is stored.
                naviModel.pagesize = Utils.getFormString("naviPagesize_select") == "-1" ? 0 : Utils.getFormInt("naviPagesize_select");
                if (EvneTro.Data.NaviBar.Update(naviModel))
                {
                    UserControl.addUserLog(2, "更新了栏目[" + Utils.getFormString("naviName_txt") + "]");
                    // These three calls run only after a successful save, in this order.
                    EvneTro.Cache.NaviBar.delNaviBarCache();
                    NaviControl.updateNaviRewriteXml();
                    EvneTro.Cache.UrlRewrite.setUpdateUrlRewriteCache();
                    Jump.intoMsg(1, "更新 <span class=\"Q\">" + Utils.getFormString("naviName_txt") + "</span> 成功!", "已成功更新!", new string[2] { "返回编辑", "继续添加" }, new string[2] { "Navi_Add.aspx?com=alter&naviid=" + naviid, "Navi_Add.aspx?com=add" }, "Navi_Mange.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Navi_Mange.aspx");
            }
        }
        #endregion

        #region 载入栏目数据
        /// <summary>
        /// 载入栏目数据
        /// </summary>
        private void loadNaviData()
        {
            // An id of 0 redirects to the column list with a message instead of loading.
            if (naviid != 0)
            {
                EvneTro.Model.NaviBar naviModel = new EvneTro.Model.NaviBar();
                naviModel = EvneTro.Data.NaviBar.GetModel("id", naviid);
                _naviModule = naviModel.moduleid.ToString();
                _naviParent = naviModel.parent.ToString();
                _naviName = naviModel.name.ToString();
                _naviEn_name = naviModel.en_name.ToString();
                _naviJumpLink = naviModel.jumplink.ToString();
                _naviTarget = naviModel.target;
                _naviRewrite = naviModel.rewrite.ToString();
                _naviIsHide = naviModel.ishide;
                _naviTemplateList = naviModel.templatelist.ToString();
                _naviTemplateInfo = naviModel.templateinfo.ToString();
                _naviPagesize = naviModel.pagesize.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Navi_Mange.aspx");
            }
        }
        #endregion
        #endregion

        #region 添加操作

        #region 添加栏目
        /// <summary>
        /// 添加栏目
        /// </summary>
        private void addNavi()
        {
            EvneTro.Model.NaviBar naviModel = new EvneTro.Model.NaviBar();
            naviModel.addtime = DateTime.Now;
            // A new column gets a description and keyword built from its name plus fixed suffixes.
            // updateNavi never changes them.
            naviModel.description = Utils.getFormString("naviName_txt")+"的推广说明描述";
            naviModel.ishide = Utils.getFormString("naviIsHide_rad") == "0" ? false : true;
            naviModel.keyword = Utils.getFormString("naviName_txt")+"的推广关键词";
            naviModel.name = Utils.getFormString("naviName_txt");
            naviModel.en_name = Utils.getFormString("naviEn_name_txt");
            // The new column goes after its siblings under the same parent. For example, if their
            // highest orderid is 4, it gets 5.
            naviModel.orderid = EvneTro.Data.NaviBar.GetMax("orderid", "parent=" + Utils.getFormInt("naviModule_select")) + 1;
            naviModel.parent = Utils.getFormInt("naviModule_select");
            naviModel.target = Utils.getFormInt("naviTarget_rad") == 0 ? false : true;
            naviModel.updatetime = DateTime.Now;
            naviModel.moduleid = Utils.getFormInt("naviModule_hide");
            naviModel.jumplink = Utils.getFormString("naviJumpLink_txt");
            naviModel.rewrite = Utils.getFormString("naviRewrite_txt").ToLower();
            naviModel.templatelist = Utils.getFormString("naviTemplateList_select") == "-1" ? "" : Utils.getFormString("naviTemplateList_select").ToLower();
            naviModel.templateinfo = Utils.getFormString("naviTemplateInfo_select") == "-1" ? "" : Utils.getFormString("naviTemplateInfo_select").ToLower();
            naviModel.pagesize = Utils.getFormString("naviPagesize_select") == "-1" ? 0 : Utils.getFormInt("naviPagesize_select");

            ReturnInfo returnInfo = EvneTro.Data.NaviBar.Add(naviModel);
            if (returnInfo.IsSuccessed)
            {
                UserControl.addUserLog(1, "添加了栏目[" + Utils.getFormString("naviName_txt") + "]");
                EvneTro.Cache.NaviBar.delNaviBarCache();
                NaviControl.updateNaviRewriteXml();
                EvneTro.Cache.UrlRewrite.setUpdateUrlRewriteCache();
                // The edit link uses the id returned by Add.
                Jump.intoMsg(1, "添加 <span class=\"Q\">" + Utils.getFormString("naviName_txt") + "</span> 成功!", "已成功添加一个栏目!", new string[2] { "返回编辑", "继续添加" }, new string[2] { "Navi_Add.aspx?com=alter&naviid=" + returnInfo.ReturnValue, "Navi_Add.aspx?com=add" }, "Navi_Mange.aspx");
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        #endregion
        #endregion
    }
}
