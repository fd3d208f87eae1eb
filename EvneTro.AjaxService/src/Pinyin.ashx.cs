/*
 * Converts the posted "cntext" to pinyin for the admin forms and writes it as plain text. This
 * handler has no command field.
 */
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Pinyin 的摘要说明
    /// </summary>
    public class Pinyin : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
           
            context.Response.ContentType = "text/plain";
            context.Response.Write(getPinyin());
        }

        #region 获取拼音
        private string getPinyin()
        {
            // A full pinyin result longer than 11 characters is replaced by the short form from
            // GetShortPinyin. For example, a 12-character full result returns the short form,
            // while an 11-character one is returned as is. When the full form is kept, it is
            // computed a second time.
            if (PinyinHelper.GetPinyin(Utils.getFormString("cntext"), false).Length > 11)
                return PinyinHelper.GetShortPinyin(Utils.getFormString("cntext"), false);
            else
                return PinyinHelper.GetPinyin(Utils.getFormString("cntext"), false);
        }
        #endregion
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
