/*
 * Saves a rewrite value for every navigation column at once. The columns come from the cached
 * navigation table, loaded when the page object is built. On post, each row's id selects the form
 * field linkseo_ followed by that id, and its value is stored in the column's rewrite field. Only
 * when every save succeeds are the log, the navigation cache, the rewrite XML and the URL rewrite
 * cache updated.
 */
using System;
using System.Data;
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
    public class Navi_Rewrite : _Quote
    {
        #region 变量 和 属性
        public DataTable _naviDat = EvneTro.Cache.NaviBar.loadNaviBarCache();
        #endregion
        protected override void Page_OnLoad()
        {
        }
        protected override void Page_OnPost()
        {
            setNaviRewriteData();
        }

        private void setNaviRewriteData()
        {
            bool isok = true;
            // A failed row does not stop the loop, so later rows are still saved. Still, a single
            // failure is enough to show the error message.
            for (int i = 0; i < _naviDat.Rows.Count; i++)
            {
                // The row id is used both as the record key and to build the name of the posted
                // field.
                int NaviID = Convert.ToInt32(_naviDat.Rows[i]["id"].ToString());
                ReturnInfo rt = Data.NaviBar.Amend(NaviID, "rewrite", Utils.getFormString("linkseo_"+NaviID));
                if (!rt.IsSuccessed)
                {
                    isok=false;
                }
            }
            if (isok)
            {
                CoreCalls.UserControl.addUserLog(2, "编辑了Url栏目优化", false);
                // The cache and XML refreshes run only after all rows were saved.
                EvneTro.Cache.NaviBar.delNaviBarCache();
                NaviControl.updateNaviRewriteXml();
                EvneTro.Cache.UrlRewrite.setUpdateUrlRewriteCache();
                Jump.intoMsg(Jump.EnumMessage.message_ok, "更新成功!", "已成功优化栏目Url");
            }
            else
            {
                Jump.intoMsg(Jump.EnumMessage.message_err, "更新失败!", "请检查各项填写是否正确!");
            }       
        }
    }
}
