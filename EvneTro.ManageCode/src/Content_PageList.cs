/*
 * Edits the single content page of one navigation column together with its list of name/content
 * items. On load, loadPageInfoData takes the first page row for naviid, plus its items. On post,
 * setPageContentData either updates that page (when the form's page id is set) or creates one for
 * naviid. For an update it then rewrites every existing item from per-id form fields and appends
 * new items. For a create it only appends items, using the new page id. Each success writes a user
 * log entry and shows a message with a link back to this page.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Content_PageList : _Quote
    {
        public int naviid = Utils.getQueryInt("naviid");
        public string naviname = Utils.getQueryString("naviname");
        public string _pageID = string.Empty;
        public string _pageName = string.Empty;
        public string _pageContent = string.Empty;
        public string _pageImg = string.Empty;
        public DataTable _pageItemDat = new DataTable();
        protected override void Page_OnLoad()
        {
            loadPageInfoData();
        }

        protected override void Page_OnPost()
        {
            setPageContentData();
        }
        #region 更新文章信息
        /// <summary>
        /// 更新文章信息
        /// </summary>
        private void setPageContentData()
        {
            EvneTro.Model.Page pageModel = new EvneTro.Model.Page();
            // Runs before the page is saved, so it runs whether or not the save that follows
            // succeeds.
            Upload.updateUploadIsuse(Utils.getFormString("pagePic_hide"));
            string ID = Utils.getFormString("pageId_hide");
            // A non-empty hidden page id means a page row already exists, so it is loaded and
            // changed in place. An empty id falls through to creating a new page.
            if (ID != "")
            {
                // int.Parse throws if the hidden field holds anything other than an integer.
                pageModel = EvneTro.Data.Page.GetModel("id", int.Parse(ID));
                pageModel.content = Utils.getFormString("pageContent_txt");
                pageModel.picpath = Utils.getFormString("pagePic_hide");
                pageModel.title = Utils.getFormString("pageName_txt");
                pageModel.updatetime = DateTime.Now;
                if (EvneTro.Data.Page.Update(pageModel))
                {
                    // Existing items are rewritten before new ones are appended, so updatePageItem
                    // only touches rows that were already there.
                    updatePageItem(int.Parse(ID));
                    addPageItem(int.Parse(ID));
                    UserControl.addUserLog(2, "更新了栏目 [ " + naviname + " ] 的内容");
                    Jump.intoMsg(1, "更新 <span class=\"Q\">" + HttpUtility.HtmlEncode(naviname) + "</span> 成功!", "已成功更新" + HttpUtility.HtmlEncode(naviname) + "!", new string[1] { "重新编辑" }, new string[1] { "Content_PageList.aspx?naviid=" + naviid + "&naviname=" + HttpUtility.UrlEncode(naviname) }, "Content_Tree.aspx");
                }
            }
            else
            {
                pageModel.addtime = DateTime.Now;
                pageModel.clicks = 0;
                pageModel.content = Utils.getFormString("pageContent_txt");
                pageModel.naviid = naviid;
                pageModel.picpath = Utils.getFormString("pagePic_hide");
                pageModel.title = Utils.getFormString("pageName_txt");
                pageModel.updatetime = DateTime.Now;

                ReturnInfo returnInfo = EvneTro.Data.Page.Add(pageModel);
                if (returnInfo.IsSuccessed)
                {
                    // The new page's id comes back in ReturnValue and is parsed so the posted
                    // items can be attached to it.
                    addPageItem(int.Parse(returnInfo.ReturnValue.ToString()));
                    UserControl.addUserLog(1, "完善了 [" + Utils.getFormString("pageName_txt") + "] 的内容");
                    Jump.intoMsg(1, "成功完善 <span class=\"Q\">" + HttpUtility.HtmlEncode(naviname) + "</span> 内容!", "已成功完善了内容!", new string[1] { "返回编辑" }, new string[1] { "Content_PageList.aspx?naviid=" + naviid + "&naviname=" + HttpUtility.UrlEncode(naviname) }, "Content_Tree.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
                }
            }
        }
        #endregion
        #region 加载文章详细信息
        /// <summary>
        /// 加载文章详细信息
        /// </summary>
        private void loadPageInfoData()
        {
            DataTable dat = EvneTro.Data.Page.GetList(1, "naviid=" + naviid, "id asc");
            // With no page for this column, every field stays an empty string and _pageItemDat
            // stays an empty table.
            if (dat.Rows.Count > 0)
            {
                _pageID = dat.Rows[0]["id"].ToString();
                _pageName = dat.Rows[0]["title"].ToString();
                _pageContent = dat.Rows[0]["content"].ToString();
                _pageImg = dat.Rows[0]["picpath"].ToString();

                // Items load in orderid then id order, the same order updatePageItem walks them.
                _pageItemDat = EvneTro.Data.Page_Item.GetList(0, "pageid=" + dat.Rows[0]["id"].ToString(), "orderid asc,id asc");
            }
        }
        #endregion
        #region 更新文章项目
        /// <summary>
        /// 更新文章项目
        /// </summary>
        private void updatePageItem(int pageID)
        {
            // Each stored item is matched to form fields whose names end with its id. For example,
            // item 12 reads pageItemName_txt_12 and pageItemContent_txt_12.
            DataTable dat = EvneTro.Data.Page_Item.GetList(0, "pageid=" + pageID, "orderid asc,id asc");
            if (dat.Rows.Count > 0)
            {
                for (int i = 0; i < dat.Rows.Count; i++)
                {
                    int ID = Convert.ToInt32(dat.Rows[i]["id"].ToString());
                    // Amend writes only the name and content columns.
                    EvneTro.Data.Page_Item.Amend(ID, new string[2] { "name", "content" }, new object[2] { Utils.getFormString("pageItemName_txt_" + ID), Utils.getFormString("pageItemContent_txt_" + ID) });
                }
            }
        }
        #endregion
        #region 添加文章项目
        /// <summary>
        /// 添加文章项目
        /// </summary>
        private void addPageItem(int pageID)
        {
            Model.Page_Item pageItemModel = new EvneTro.Model.Page_Item();
            // The new-item rows share one field name, so GetValues returns every posted value. The
            // first check skips all work when the field is empty.
            if (Utils.getFormString("pageItemName_txt") != "")
            {
                if (Request.Form.GetValues("pageItemName_txt").Length > 0)
                {
                    for (int i = 0; i < Request.Form.GetValues("pageItemName_txt").Length; i++)
                    {
                        // Rows with an empty name are skipped. The content is taken at the same
                        // index, so the name and content inputs must post in matching order.
                        if (Request.Form.GetValues("pageItemName_txt")[i].ToString() != "")
                        {
                            pageItemModel.addtime = DateTime.Now;
                            pageItemModel.content = Request.Form.GetValues("pageItemContent_txt")[i].ToString();
                            pageItemModel.name = Request.Form.GetValues("pageItemName_txt")[i].ToString();
                            // Each insert happens before the next GetMax, so items posted together
                            // get increasing orders. For example, with a current max of 3, two new
                            // items get 4 and 5.
                            pageItemModel.orderid = Data.Page_Item.GetMax("orderid", "pageid=" + pageID) + 1;
                            pageItemModel.pageid = pageID;
                            pageItemModel.updatetime = DateTime.Now;
                            Data.Page_Item.Add(pageItemModel);
                        }
                    }
                }
            }
        }
        #endregion

    }
}
