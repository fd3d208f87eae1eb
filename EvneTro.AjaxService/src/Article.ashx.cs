/*
 * Handles logged-in back-office AJAX posts that delete articles, their picture-set entries and
 * reviews, and that toggle article attributes and review approval. ProcessRequest runs four gate
 * checks. It then picks a private method by the lowercased "com" form field and writes that
 * method's string back as plain text. Each method reads its own form fields, calls the matching
 * Data table object and answers "1" on success or "0" on failure. Picture deletion removes the
 * database rows first and then the files under Upload/Picture and Upload/Insets, and only after
 * isPicFileName accepts the stored name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// 文章处理类
    /// </summary>
    public class Article : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            //判断来源地和提交状态无效时终止读取
            if (!Utils.isPrevUrl) return;
            // When any gate fails, the handler returns without writing anything, so the caller
            // gets an empty response body.
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;

            string result = "";
            string fun = Utils.getFormString("com");
            // Lowercasing makes command names case-insensitive. An unmatched command leaves result
            // as "", so the body is empty rather than "0".
            switch (fun.ToLower())
            {
                case "delarticle": result = delArticle(); break;//删除文章
                case "attribute": result = attributeArticle(); break;//设置属性
                case "delpicset": result = delPicSet(); break;//删除图片集内单张图片
                case "updatepic": result = updatePic(); break;//更换缩略图

                case "auditreview": result = auditReview(); break;//审核评论
                case "delreview": result = delReview(); break;//删除评论

            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(result);
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <returns></returns>
        private string delReview()
        {
            // The review id goes into the filter through getFormInt, so the filter text is "id="
            // followed by an integer. The log entry is written only when the delete succeeds.
            if (Data.Article_Review.DeleData("id=" + Utils.getFormInt("rid")))
            {
                UserControl.addUserLog(3, UserControl.nowUserName + "删除了[" + Utils.getFormString("nickname") + "] 在 [" + Utils.getFormString("title") + "] 的评论", true);
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 审核评论
        /// </summary>
        /// <returns></returns>
        private string auditReview()
        {
            // The "now" field carries the review's current approval state: "0" makes this call
            // approve the review, and any other value withdraws approval. Each branch writes its
            // own log entry.
            if (Utils.getFormString("now") == "0")
            {
                // int.Parse throws when rid is missing or not a whole number, so that case never
                // reaches the "0" reply.
                ReturnInfo result = Data.Article_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", false);
                if (result.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "取消了" + Utils.getFormString("nickname") + "在 [" + Utils.getFormString("title") + "] 的评论审核", true);
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                ReturnInfo result = Data.Article_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", true);
                if (result.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "审核了" + Utils.getFormString("nickname") + " 在 [ " + Utils.getFormString("title") + " ] 的评论", true);
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// 设置页面图片
        /// </summary>
        /// <returns></returns>
        private string updatePic()
        {
            // Stores the posted file name as the article's picpath exactly as sent, with no name
            // check and no log entry.
            ReturnInfo result = Data.Article.Amend(Utils.getFormInt("artid"), "picpath", Utils.getFormString("picfile"));
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 删除图片集内单张图片
        /// </summary>
        /// <returns></returns>
        private string delPicSet()
        {
            // Clears the article's picpath only when the form names a real article and sets
            // fengmian to "1". The picture row and upload row are removed either way.
            if (Utils.getFormString("artid")!="0"  && Utils.getFormString("fengmian")=="1")
            {
                Data.Article.Amend(Utils.getFormInt("artid"), "picpath", "");
            }
            Data.Article_Pic.DeleData("id=" + Utils.getFormInt("picid"));
            // Doubling single quotes keeps the file name inside the SQL string literal, and a null
            // name becomes an empty one.
            Data.Upload.DeleData("name='" + (Utils.getFormString("picfile") ?? "").Replace("'", "''") + "'");
            string picfile = Utils.getFormString("picfile");
            // The Insets copy is deleted under the same condition as the Picture copy and has no
            // check of its own.
            if (isPicFileName(picfile) && FileHelper.isFileNone("Upload/Picture/" + picfile))
            {
                FileHelper.FileDel("Upload/Picture/" + picfile);
                FileHelper.FileDel("Upload/Insets/" + picfile);
            }
            // Always reports success, whatever the deletes above did.
            return "1";
        }
        /// <summary>
        /// 判断图片文件名是否位于上传目录之内
        /// </summary>
        private static bool isPicFileName(string name)
        {
            // Accepts only relative names that stay below the upload folders. It rejects null or
            // empty names, names that start with a slash or backslash, and any colon, such as a
            // drive prefix.
            if (string.IsNullOrEmpty(name) || name.StartsWith("/") || name.StartsWith("\\") || name.IndexOf(':') >= 0) return false;
            foreach (string part in name.Split('/', '\\'))
            {
                // Any segment that trims to "..", split on either slash, rejects the name:
                // "sub/x.jpg" passes, while "sub/../x.jpg" and "sub/ ../x.jpg" fail.
                if (part.Trim() == "..") return false;
            }
            return true;
        }
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <returns></returns>
        private string attributeArticle()
        {
            // The client-supplied log text is recorded before the update runs, so it is logged
            // even when the update fails.
            UserControl.addUserLog(2, Utils.getFormString("log") ?? "", true);

            string[] str;
            object[] obj;
            if (Utils.getFormString("now") == "0")
            {
                // The column name is built from the posted number, so number=3 targets
                // "attribute3". "now" of "0" sets that flag true and any other value sets it
                // false, and updatetime is refreshed in both cases.
                str = new string[] { "attribute" + Utils.getFormInt("number"), "updatetime" };
                obj = new object[] { true, DateTime.Now };
                ReturnInfo result = Data.Article.Amend(int.Parse(Utils.getFormString("artid").ToString()), str, obj);
                if (result.IsSuccessed)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                str = new string[] { "attribute" + Utils.getFormInt("number"), "updatetime" };
                obj = new object[] { false, DateTime.Now };
                ReturnInfo result = Data.Article.Amend(int.Parse(Utils.getFormString("artid").ToString()), str, obj);
                if (result.IsSuccessed)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
        }
        /// <summary>
        /// 删除文章
        /// </summary>
        /// <returns></returns>
        private string delArticle()
        {
            // Deletes each picture file of the article before any rows are removed, because the
            // paths are read from article_pic.
            DataTable dt = Data.Article_Pic.GetList(0, " articleid=" + Utils.getFormInt("artid"), "id asc");
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (isPicFileName(dt.Rows[i]["picpath"].ToString()) && FileHelper.isFileNone("Upload/Picture/" + dt.Rows[i]["picpath"].ToString()))
                    {
                        FileHelper.FileDel("Upload/Picture/" + dt.Rows[i]["picpath"].ToString());
                        FileHelper.FileDel("Upload/Insets/" + dt.Rows[i]["picpath"].ToString());
                    }
                }
            }
            // Must run before the article_pic rows are deleted on the next line, since this
            // subquery reads picpath from those same rows.
            Data.Upload.DeleData("name in(select picpath from article_pic where articleid=" + Utils.getFormInt("artid") + ")");
            Data.Article_Pic.DeleData("articleid=" + Utils.getFormInt("artid"));
            if (Data.Article.DeleData("id=" + Utils.getFormInt("artid")))
            {
                UserControl.addUserLog(3, "删除文章[" + Utils.getFormString("arttitle") + "]", true);
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Returning false tells ASP.NET to create a new handler instance for each request instead
        /// of pooling one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
