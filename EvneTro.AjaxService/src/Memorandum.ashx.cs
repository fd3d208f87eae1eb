/*
 * Answers AJAX posts about memos. ProcessRequest runs four gate checks, then dispatches on the
 * posted "com" value: it can read the current user's latest memo, add a memo, or delete one by id.
 * Each action returns a short string that is written back as text/plain. Add and delete return "1"
 * or "0"; the read returns the memo text or an empty string. Add and delete also write a user log
 * entry when they succeed.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.CoreCalls;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// 本类提供对备忘录的处理
    /// </summary>
    public class Memorandum : IHttpHandler
    {
        

        public void ProcessRequest(HttpContext context)
        {
            // If any gate check fails, the method returns without writing anything, so the caller
            // gets an empty reply.
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            //值为空返回
            if (!Utils.isPostValue) return;
            //权限判断
            if (!UserControl.UserLogin) return;

            string s = "";
            string Com = Utils.getFormString("com");
            // Commands match regardless of case because the value is lowered first. An unknown
            // command leaves s empty, so an empty body is sent.
            switch (Com.ToLower())
            {
                case "getlatelymemorandum":
                    s = getLatelyMemorandum();
                    break;
                case "setmemorandum":
                    s = setMemorandum();
                    break;
                case "delmemorandum":
                    s = delMemorandum();
                    break;
            }

            context.Response.ContentType = "text/plain";
            context.Response.Write(s);
        }
        /// <summary>
        /// 删除备忘录
        /// </summary>
        /// <returns></returns>
        private string delMemorandum()
        {
            // The row is chosen by the posted "mid". The "username" field is used only in the log
            // message.
            if (Data.User_Memorandum.DeleData("id=" + Utils.getFormInt("mid")))
            {
                UserControl.addUserLog((int)EvneTro.Common.emUserLogType.SystemManage, "删除[" + Utils.getFormString("username") + "]的备忘录",true);
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 录入备忘录
        /// </summary>
        /// <returns></returns>
        private string setMemorandum()
        {
            string content = Utils.getFormString("setcontent");
            Model.User_Memorandum pm = new Model.User_Memorandum();
            // Both timestamps get the same moment on creation. The owner id comes from
            // UserControl.nowUserID, not from the form.
            pm.addtime = DateTime.Now;
            pm.content = content.ToString();
            pm.userid = UserControl.nowUserID;
            pm.updatetime = DateTime.Now;
            ReturnInfo r = Data.User_Memorandum.Add(pm);
            if (!r.IsSuccessed)
            {
                return "0";
            }
            else
            {
                UserControl.addUserLog((int)EvneTro.Common.emUserLogType.Memorandum, "录入备忘录(" + content + ")",true);
                return "1";
            }
        }
        /// <summary>
        /// 读取最近的备忘录
        /// </summary>
        /// <returns></returns>
        private string getLatelyMemorandum()
        {
            // Rows are filtered to the current user and sorted by newest addtime, with ascending
            // id as the tie-break. Only row 0 is used, so the most recent memo is returned.
            System.Data.DataTable dt = Data.User_Memorandum.GetList(1, "userid=" + UserControl.nowUserID, "addtime desc,id asc");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["content"].ToString();
            }
            else
            {
                return "";
            }
        }
        #region IHttpHandler 成员

        /// <summary>
        /// Returning false makes ASP.NET create a fresh handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }




        #endregion
    }
}
