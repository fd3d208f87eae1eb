/*
 * Serves the download-area admin commands selected by the posted "com" value. These delete
 * downloads, their attached file, picture-set images and reviews; toggle review audit and
 * attribute flags; set the cover picture; and reorder or delete download classes. The same four
 * request checks as the other handlers gate every command, and the chosen method's "1", "0" or "2"
 * is written as plain text. Deletions remove database rows first, matching upload records by file
 * name, and then delete files under Upload/DownLoad, Upload/Picture and Upload/Insets. Most
 * successful changes are recorded through UserControl.addUserLog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Cache;
using EvneTro.CoreCalls;
using EvneTro.Model;
using DownLoad_Class = EvneTro.Data.DownLoad_Class;
using DownLoad_Pic = EvneTro.Data.DownLoad_Pic;
using DownLoad_Review = EvneTro.Data.DownLoad_Review;
using Download = EvneTro.Data.Download;
using Upload = EvneTro.Data.Upload;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.AjaxService
{
    public class DownLoad : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // A failed check writes an empty response.
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string json = "";
            // Commands are matched in lower case, so "DelDownLoad" and "deldownload" select the
            // same method; an unrecognized command writes an empty string.
            switch (Utils.getFormString("com").ToLower())
            {
                case "deldownload":
                    json = delDownLoad();
                    break;
                case "attribute":
                    json = attributeDownLoad();
                    break;
                case "deldownloadclass":
                    json = delDownLoadClass();
                    break;
                case "upwarddownloadclass":
                    json = upwardDownLoadClass();
                    break;
                case "downwarddownloadclass":
                    json = downwardDownLoadClass();
                    break;
                case "delpicset":
                    json = delPicSet();
                    break;
                case "delfile":
                    json = delFile();
                    break;
                case "updatepic":
                    json = updatePic();
                    break;
                case "auditreview":
                    json = auditReview();
                    break;
                case "delreview":
                    json = delReview();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(json);
        }

        #region 删除删除附件
        /// <summary>
        /// Clears the download's filepath column only when a downid was posted, then removes the
        /// upload record with the same name. The file is deleted from Upload/DownLoad only when its
        /// name contains no ".." and FileHelper.isFileNone returns true. The method always answers
        /// "1".
        /// </summary>
        private string delFile()
        {
            if (Utils.getFormString("downid") != "")
            {
                Download.Amend(Utils.getFormInt("downid"), "filepath", "");
            }
            // Single quotes are doubled because the name sits inside a quoted SQL literal, so
            // o'k.zip becomes 'o''k.zip'.
            Upload.DeleData("name='" + (Utils.getFormString("picfile") ?? "").Replace("'", "''") + "'");
            if (!Utils.getFormString("picfile").Contains("..") && FileHelper.isFileNone("Upload/DownLoad/" + Utils.getFormString("picfile")))
            {
                FileHelper.FileDel("Upload/DownLoad/" + Utils.getFormString("picfile"));
            }
            return "1";
        }
        #endregion

        #region 删除评论
        private string delReview()
        {
            // The review id comes from getFormInt, so the condition is always "id=" followed by an
            // integer.
            if (DownLoad_Review.DeleData("id=" + Utils.getFormInt("rid")))
            {
                // Every deletion in these handlers logs with type 3, and every other logged change
                // uses 2.
                UserControl.addUserLog(3, UserControl.nowUserName + "删除了[" + Utils.getFormString("nickname") + "] 在 [" + Utils.getFormString("title") + "] 的评论");
                return "1";
            }
            else
            {
                return "0";
            }
        }

        #endregion

        #region 评论审核
        /// <summary>
        /// The posted "now" value selects the new state: "0" writes isaudit = false and logs a
        /// cancelled audit, while anything else writes true. rid is parsed with int.Parse, which
        /// throws on a non-numeric value instead of returning "0".
        /// </summary>
        private string auditReview()
        {
            if (Utils.getFormString("now") == "0")
            {
                ReturnInfo result = DownLoad_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", false);
                if (result.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "取消了" + Utils.getFormString("nickname") + "在下载 [" + Utils.getFormString("title") + "] 的评论审核");
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                ReturnInfo result = DownLoad_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", true);
                if (result.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "审核了" + Utils.getFormString("nickname") + " 在下载 [ " + Utils.getFormString("title") + " ] 的评论");
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
        }

        #endregion

        #region 更新封面

        /// <summary>
        /// Sets the download's cover column picpath to the posted picfile name; no file is touched.
        /// </summary>
        private string updatePic()
        {
            ReturnInfo result = Download.Amend(Utils.getFormInt("downid"), "picpath", Utils.getFormString("picfile"));
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        #endregion

        #region 删除图片集
        /// <summary>
        /// Removes one picture-set image. When the picture was the cover (fengmian "1") of a saved
        /// download (downid not "0"), picpath is cleared first so the record no longer points at
        /// the removed image.
        /// </summary>
        private string delPicSet()
        {
            if (Utils.getFormString("downid") != "0" && Utils.getFormString("fengmian") == "1")
            {
                Download.Amend(Utils.getFormInt("downid"), "picpath", "");
            }
            // The picture row and the upload record with the same name are removed before the
            // files.
            DownLoad_Pic.DeleData("id=" + Utils.getFormInt("picid"));
            Upload.DeleData("name='" + (Utils.getFormString("picfile") ?? "").Replace("'", "''") + "'");
            // The same file name is removed from both Upload/Picture and Upload/Insets, under the
            // ".." and isFileNone condition.
            if (!Utils.getFormString("picfile").Contains("..") && FileHelper.isFileNone("Upload/Picture/" + Utils.getFormString("picfile")))
            {
                FileHelper.FileDel("Upload/Picture/" + Utils.getFormString("picfile"));
                FileHelper.FileDel("Upload/Insets/" + Utils.getFormString("picfile"));
            }
            return "1";
        }
        #endregion

        #region 修改下载属性
        /// <summary>
        /// The posted "log" text is recorded before the update runs, so the entry exists even when
        /// the update fails.
        /// </summary>
        private string attributeDownLoad()
        {
            //记录日志
            UserControl.addUserLog(2, Utils.getFormString("log") ?? "");
            if (Utils.getFormString("now") == "0")
            {
                // The column name is built from "number", so number 3 gives attribute3, written
                // together with updatetime. Here "0" sets the flag to true, the opposite of
                // auditReview, where "0" writes false.
                string[] paramname = { "attribute" + Utils.getFormInt("number"), "updatetime" };
                object[] paramvalue = { true, DateTime.Now };
                ReturnInfo result = Download.Amend(int.Parse(Utils.getFormString("downid").ToString()), paramname, paramvalue);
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
                string[] paramname = { "attribute" + Utils.getFormInt("number"), "updatetime" };
                object[] paramvalue = { false, DateTime.Now };
                ReturnInfo result = Download.Amend(int.Parse(Utils.getFormString("downid").ToString()), paramname, paramvalue);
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
        #endregion

        #region 删除下载
        /// <summary>
        /// Deletes a download and what hangs on it, in an order the SQL needs: picture files first,
        /// then upload records for those pictures and for the download file, then the picture rows,
        /// and finally the download row.
        /// </summary>
        private string delDownLoad()
        {
            //删除图片集
            DataTable dt = DownLoad_Pic.GetList(0, " downloadid=" + Utils.getFormInt("downid"), "id asc");
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each image name is removed from both Upload/Picture and Upload/Insets when
                    // FileHelper.isFileNone reports true for it.
                    if (FileHelper.isFileNone("Upload/Picture/" + dt.Rows[i]["picpath"].ToString()))
                    {
                        FileHelper.FileDel("Upload/Picture/" + dt.Rows[i]["picpath"].ToString());
                        FileHelper.FileDel("Upload/Insets/" + dt.Rows[i]["picpath"].ToString());
                    }
                }
            }
            // This must run before DownLoad_Pic.DeleData below, because its subquery reads the
            // picture names from download_pic.
            Upload.DeleData("name in(select picpath from download_pic where downloadid=" + Utils.getFormInt("downid") + ")");
            Upload.DeleData("name='" + (Utils.getFormString("downfile") ?? "").Replace("'", "''") + "'");
            DownLoad_Pic.DeleData("downloadid=" + Utils.getFormInt("downid"));
            //删除内容
            if (Download.DeleData("id=" + Utils.getFormInt("downid")))
            {
                // The attached file is deleted and the action logged only after the download row
                // is removed. If that removal fails, picture files, picture rows and upload
                // records are already gone and "0" is returned.
                if (!Utils.getFormString("downfile").Contains("..") && FileHelper.isFileNone("Upload/DownLoad/" + Utils.getFormString("downfile")))
                {
                    FileHelper.FileDel("Upload/DownLoad/" + Utils.getFormString("downfile"));
                }

                UserControl.addUserLog(3, "删除下载[" + Utils.getFormString("downtitle") +"]");
                
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        #region 下载分类上移
        /// <summary>
        /// Swaps orderid with the row DownLoad_Class.GetPrev returns among classes with the same
        /// naviid and parent. For example, if the moved class has orderid 5 and the returned row
        /// has id 9 and orderid 3, the class gets 3 and row 9 gets 5. "2" means no such row and "0"
        /// that either update failed; the updates are separate, so one may stay applied when the
        /// other fails.
        /// </summary>
        private string upwardDownLoadClass()
        {
            DataTable dt = DownLoad_Class.GetPrev("orderid", Utils.getFormInt("orderid"), "naviid=" + Utils.getFormInt("naviid") + " and parent=" + Utils.getFormInt("parentid"));
            if (dt.Rows.Count > 0)
            {
                ReturnInfo result1 = DownLoad_Class.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo result2 = DownLoad_Class.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (result1.IsSuccessed && result2.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整下载分类[" + Utils.getFormString("naviname") + "]的顺序(往上)");
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                return "2";
            }
        }
        #endregion

        #region 下载分类下移
        private string downwardDownLoadClass()
        {
            int orderid = Utils.getFormInt("orderid");
            // Mirrors upwardDownLoadClass using GetNext; the posted orderid is read once into a
            // local and written to the neighbour.
            DataTable dt = DownLoad_Class.GetNext("orderid", orderid, "naviid=" + Utils.getFormInt("naviid") + " and parent=" + Utils.getFormInt("parentid"));
            if (dt.Rows.Count > 0)
            {
                ReturnInfo result1 = DownLoad_Class.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo result2 = DownLoad_Class.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", orderid);
                if (result1.IsSuccessed && result2.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整下载分类[" + Utils.getFormString("naviname") + "]的顺序(往下)");
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                return "2";
            }
        }
        #endregion

        #region 删除下载分类
        /// <summary>
        /// Deletes only the class row with the posted classid, and logs the posted classname rather
        /// than a value read from the row.
        /// </summary>
        private string delDownLoadClass()
        {
            if (DownLoad_Class.DeleData("id=" + Utils.getFormInt("classid")))
            {
                UserControl.addUserLog(3, "删除下载分类[" + Utils.getFormString("classname") + "]");
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request.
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
