/*
 * Answers posted member-administration commands: two name-existence checks and two deletions by
 * integer id that are logged with the posted name. All sit behind the same referrer, POST,
 * posted-value and login checks. Each returns "1" or "0" as plain text, where "1" means the name
 * exists or the row was deleted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;
using EvneTro.CoreCalls;
using EvneTro.Model;
using Member = EvneTro.Data.Member;
using Member_Class = EvneTro.Data.Member_Class;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.AjaxService
{
    public class MemberDispose : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string json = "";
            switch (Utils.getFormString("com").ToLower())
            {
                case "ismemberexist":
                    json = IsMemberExist();
                    break;
                case "delmember":
                    json = delMember();
                    break;
                case "delmemberclass":
                    json = delMemberClass();
                    break;
                case "ismemberclassexist":
                    json = IsMemeberClassExist();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(json);
        }
        #region 判断会员分类名称是否已经存在
        /// <summary>
        /// Returns "1" when a member class with exactly the posted name exists. Single quotes are
        /// doubled for the SQL literal, and a null form value is treated as an empty name.
        /// </summary>
        private string IsMemeberClassExist()
        {
            if (Member_Class.Exists("name='" + (Utils.getFormString("memberclassname") ?? "").Replace("'", "''") + "'"))
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        #region 删除会员分类
        private string delMemberClass()
        {
            // getFormInt supplies an integer, so the condition is always id= followed by a number;
            // the logged name is the posted classname, not one read from the row.
            if (Member_Class.DeleData("id=" + Utils.getFormInt("classid")))
            {
                UserControl.addUserLog(3, "删除会员分类[" + Utils.getFormString("classname") + "]");
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        #region 删除会员
        private string delMember()
        {
            // Same pattern as delMemberClass, using memberid and logging the posted membername.
            if (Member.DeleData("id=" + Utils.getFormInt("memberid")))
            {
                UserControl.addUserLog(3, "删除会员[" + Utils.getFormString("membername") + "]");
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        #region 判断会员名是否已经存在
        /// <summary>
        /// Same check as IsMemeberClassExist, run against the membername column through
        /// Member.Exists.
        /// </summary>
        private string IsMemberExist()
        {
            if (Member.Exists("membername='" + (Utils.getFormString("membername") ?? "").Replace("'", "''") + "'"))
            {
                return "1";
            }
            else
            {
                return "0";
            }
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
