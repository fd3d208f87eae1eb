/*
 * Adds or edits one download category under a navigation entry; com chooses the mode and defaults
 * to "add". In edit mode, Page_OnLoad loads the category named by classid into the public
 * _downloadClass fields for the form. On post, addDownLoadClass or updateDownLoadClass reads the
 * form and saves through EvneTro.Data.DownLoad_Class. It then logs the action and shows a result
 * message linking to editing, adding or the category list, carrying naviid and naviname along in
 * each link.
 */
using System;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// 功能：下载分类管理_控制
    /// 创建日期：2011-8-13
    /// </summary>
    public class DownLoadClass_Manage_Control : _Quote
    {
        #region 页面操作
        /// <summary>
        /// com picks both the load behaviour and the post handler.
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        public string naviid = Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");
        /// <summary>
        /// An absent classid becomes 0, which updateDownLoadClass treats as no category named.
        /// </summary>
        public int classid = Utils.getQueryString("classid") == "" ? 0 : Utils.getQueryInt("classid");
        /// <summary>
        /// 页面LOAD时操作
        /// </summary>
        protected override void Page_OnLoad()
        {
            // Only the edit mode preloads fields; add mode leaves the fields empty.
            if (com == "alter")
            {
                loadDownLoadClassData();
            }
        }
        /// <summary>
        /// 页面POST时操作
        /// </summary>
        protected override void Page_OnPost()
        {
            // Lower-casing lets any letter case of "add" or "alter" reach its handler. Other
            // values do nothing on post.
            switch (com.ToLower())
            {
                case "add": addDownLoadClass(); break;
                case "alter": updateDownLoadClass(); break;
            }
        }
        #endregion

        #region 基本信息区域
        /// <summary>
        /// These fields belong to each page instance, so every request starts with empty values.
        /// </summary>
        public string
                _downloadClassName = string.Empty,
                _downloadClassOrderID = string.Empty,
                _downloadClassNaviID = string.Empty,
                _downloadClassKeyWord = string.Empty,
                _downloadClassDescription = string.Empty,
                _downloadClassParent = string.Empty,
                _downloadClassIntro = string.Empty;
        #endregion

        #region 加载下载分类资料
        /// <summary>
        /// Reads the row with id equal to classid and turns each column into text for the form
        /// fields.
        /// </summary>
        private void loadDownLoadClassData()
        {
            EvneTro.Model.DownLoad_Class downloadclass = new EvneTro.Model.DownLoad_Class();
            // The new model is replaced by the one GetModel returns.
            downloadclass = EvneTro.Data.DownLoad_Class.GetModel("id", classid);
            _downloadClassName = downloadclass.name.ToString();
            _downloadClassOrderID = downloadclass.orderid.ToString();
            _downloadClassNaviID = downloadclass.naviid.ToString();
            _downloadClassKeyWord = downloadclass.keyword.ToString();
            _downloadClassDescription = downloadclass.description.ToString();
            _downloadClassParent = downloadclass.parent.ToString();
            _downloadClassIntro = downloadclass.intro.ToString();
        }
        #endregion

        #region 添加下载分类
        private void addDownLoadClass()
        {
            EvneTro.Model.DownLoad_Class downloadclass = new EvneTro.Model.DownLoad_Class();
            downloadclass.name = Utils.getFormString("downloadClassName_txt");
            downloadclass.intro = Utils.getFormString("downloadIntro_txt");
            downloadclass.keyword = Utils.getFormString("downloadKeyWord_txt");
            downloadclass.description = Utils.getFormString("downloadDescription_txt");
            // naviid must be an integer string here, because int.Parse throws otherwise.
            downloadclass.naviid = int.Parse(naviid);
            // Places the new category last among its siblings. If the largest orderid under the
            // chosen parent is 4, the new one gets 5.
            downloadclass.orderid = EvneTro.Data.DownLoad_Class.GetMax("orderid", "parent=" + Utils.getFormInt("downloadClass_select")) + 1;
            // The same posted parent value drives both the order lookup above and this field, so
            // the order is counted among the right siblings.
            downloadclass.parent = Utils.getFormInt("downloadClass_select");
            EvneTro.Common.ReturnInfo result = EvneTro.Data.DownLoad_Class.Add(downloadclass);
            if (result.IsSuccessed == true)
            {
                EvneTro.CoreCalls.UserControl.addUserLog(1, "添加[" + naviname + "] - 下载分类[" + Utils.getFormString("downloadClassName_txt") + "]", false);
                // The "edit again" link passes result.ReturnValue as classid, so it opens the
                // category just added.
                EvneTro.Common.Jump.intoMsg(1, "添加 [" + naviname + "] 下载分类 [ " + Utils.getFormString("downloadClassName_txt") + " ] 成功!", "已成功添加一个下载分类!", new string[] { "返回编辑", "继续添加" }, new string[] { "DownLoadClass_Manage_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&classid=" + result.ReturnValue, "DownLoadClass_Manage_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "DownLoadClass_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            else
            {
                EvneTro.Common.Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        #endregion

        #region 修改下载分类
        private void updateDownLoadClass()
        {
            // A classid of 0 means none was named, so the page shows an error with a link back to
            // the category list.
            if (classid != 0)
            {
                EvneTro.Model.DownLoad_Class downloadclass = new EvneTro.Model.DownLoad_Class();
                // Starting from the stored row keeps the fields the form does not send unchanged:
                // orderid, parent, naviid and description.
                downloadclass = EvneTro.Data.DownLoad_Class.GetModel("id", classid);
                downloadclass.name = Utils.getFormString("downloadClassName_txt");
                downloadclass.intro = Utils.getFormString("downloadIntro_txt");
                downloadclass.keyword = Utils.getFormString("downloadKeyWord_txt");
                // Only name, intro and keyword change. The log and success message follow only
                // when Update returns true.
                if (EvneTro.Data.DownLoad_Class.Update(downloadclass))
                {
                    EvneTro.CoreCalls.UserControl.addUserLog(2, "更新[" + naviname + "] - 下载分类[" + Utils.getFormString("downloadClassName_txt") + "]", false);
                    EvneTro.Common.Jump.intoMsg(1, "更新 [" + naviname + "] 下载分类 [ " + Utils.getFormString("downloadClassName_txt") + " ] 成功!", "已成功更新下载分类!", new string[] { "重新编辑", "添加下载分类" }, new string[] { "DownLoadClass_Manage_Control.aspx?com=alter&classid=" + classid + "&naviid=" + naviid + "&naviname=" + naviname, "DownLoadClass_Manage_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "DownLoadClass_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    EvneTro.Common.Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                EvneTro.Common.Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "DownLoadClass_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
        #endregion
    }
}
