/*
 * Backs the admin AJAX commands for picture albums: deleting an album with its pictures and files,
 * deleting one picture, toggling album attribute flags, setting the cover path, and auditing or
 * deleting reader reviews. ProcessRequest applies the shared guards, dispatches on the "com" field
 * and writes the chosen method's result as plain text. Deletions touch three stores together: the
 * Pic_Pic rows, the Upload records keyed by file name, and the image files under Upload/Picture
 * and Upload/Insets, which share the same relative name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.CoreCalls;
using Pic_Pic = EvneTro.Data.Pic_Pic;
using Pic_Review = EvneTro.Data.Pic_Review;
using Upload = EvneTro.Data.Upload;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Pic 的摘要说明
    /// </summary>
    public class Pic : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string orderType = "";
            string _com = Utils.getFormString("com");
            switch (_com.ToLower())
            {
                case "delpic":
                    orderType = delPic();
                    break;
                case "delpicset":
                    orderType = delPicSet();
                    break;
                case "attribute": //焦点等
                    orderType = attributePic();
                    break;
                case "updatepic": //更新缩略图
                    orderType = updatePic();
                    break;
                case "auditreview":
                    orderType = auditReview();
                    break;
                case "delreview":
                    orderType = delReview();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(orderType);
        }

        #region 更新评论
        private string delReview()
        {
            // Deletes a review by the integer in "rid". The nickname and title fields feed only
            // the log text.
            if (Pic_Review.DeleData("id=" + Utils.getFormInt("rid")))
            {
                UserControl.addUserLog(3, UserControl.nowUserName + "删除了[" + Utils.getFormString("nickname") + "] 在 [" + Utils.getFormString("title") + "] 的评论");
                return "1";
            }
            else
            {
                return "0";
            }


        }

        private string auditReview()
        {
            // If "now" is "0", isaudit is set to false and a cancellation is logged. Any other
            // value, including empty, sets it to true.
            if (Utils.getFormString("now") == "0")
            {
                // int.Parse throws on an empty or non-numeric "rid", so a bad value ends the
                // request with an exception instead of "0".
                var result = Pic_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", false);
                if (result.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "取消了" + Utils.getFormString("nickname") + "在 [" + Utils.getFormString("title") + "] 的评论审核");

                    return "1";
                }
                else
                {
                    return "0";

                }
            }
            else
            {
                var result = Pic_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", true);
                if (result.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "审核了" +
                        Utils.getFormString("nickname") + " 在 [ " + Utils.getFormString("title") + " ] 的评论");
                    return "1";
                }
                else
                {
                    return "0";

                }
            }
        }

        #endregion

        #region 删除图片

        private string delPic()
        {
            // Loads every picture of the album so its files can be removed before the rows that
            // name them are deleted.
            DataTable drPx = Pic_Pic.GetList(0, " picid=" + Utils.getFormInt("picid"), "id asc");
            if (drPx.Rows.Count > 0)
            {
                for (int i = 0; i < drPx.Rows.Count; i++)
                {
                    if (FileHelper.isFileNone("Upload/Picture/" + drPx.Rows[i]["picpath"].ToString()))
                    {
                        //文件存在，可以删除
                        FileHelper.FileDel("Upload/Picture/" + drPx.Rows[i]["picpath"].ToString());
                        // The inset copy is removed using the same picpath, and only when the
                        // check on the Picture copy passes.
                        FileHelper.FileDel("Upload/Insets/" + drPx.Rows[i]["picpath"].ToString());
                    }
                }

            }
            // This must run before Pic_Pic.DeleData because its subquery reads pic_pic. In the
            // other order the subquery would find no names and the Upload records would remain.
            // Its result is ignored.
            Upload.DeleData("name in(select picpath from pic_pic where picid=" + Utils.getFormInt("picid") + ")");
            Pic_Pic.DeleData("picid=" + Utils.getFormInt("picid"));
            // Only the deletion of the album row decides the reply. The file and child-row
            // deletions above run regardless of their outcome.
            if (EvneTro.Data.Pic.DeleData("id=" + Utils.getFormInt("picid")))
            {
                UserControl.addUserLog(3, "删除图册[" + Utils.getFormString("pictitle") + "]");
                return "1";
            }
            else
            {
                return "0";
            }
        }

        private string updatePic()
        {
            // Sets the album's picpath to the posted file name without writing a log entry.
            var retun = EvneTro.Data.Pic.Amend(Utils.getFormInt("picid"), "picpath", Utils.getFormString("picfile"));
            if (retun.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        private string attributePic()
        {
            // The log text comes from the client and is written before the update, whether or not
            // the update succeeds.
            UserControl.addUserLog(2, Utils.getFormString("log") ?? "");//写入操作记录
            string[] _arrayAttribute;
            object[] _objValue;
            ReturnInfo _bo;
            if (Utils.getFormString("now") == "0")
            {
                // The column name is built from "number". For example, number "2" with now "0"
                // sets attribute2 to true and stamps updatetime with the server time.
                _arrayAttribute = new string[] { "attribute" + Utils.getFormString("number"), "updatetime" };
                _objValue = new object[] { true, DateTime.Now };
                _bo = EvneTro.Data.Pic.Amend(int.Parse(Utils.getFormString("picid").ToString()), _arrayAttribute, _objValue);
                if (_bo.IsSuccessed)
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
                // Any "now" other than "0" clears the same flag.
                _arrayAttribute = new string[] { "attribute" + Utils.getFormString("number"), "updatetime" };
                _objValue = new object[] { false, DateTime.Now };
                _bo = EvneTro.Data.Pic.Amend(int.Parse(Utils.getFormString("picid").ToString()), _arrayAttribute, _objValue);
                if (_bo.IsSuccessed)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
        }
        private string delPicSet()
        {
            //如果删除后，此图片被设置成图册封面图，那么也删除主表里的图片的值
            if (Utils.getFormString("picid") != "0" && Utils.getFormString("fengmian") == "1")
            {
                var res= EvneTro.Data.Pic.Amend(Utils.getFormInt("picid"), "picpath", "");
            }
            Pic_Pic.DeleData("id=" + Utils.getFormInt("picsetid"));
            // Single quotes in the file name are doubled so the name is matched literally inside
            // the quoted SQL string. For example, a'b becomes 'a''b'.
            Upload.DeleData("name='" + (Utils.getFormString("picfile") ?? "").Replace("'", "''") + "'");
   
            // A name containing ".." skips both file deletions, but the database rows above are
            // still removed.
            if (!(Utils.getFormString("picfile") ?? "").Contains("..") && FileHelper.isFileNone("Upload/Picture/" + Utils.getFormString("picfile")))
            {
                //文件存在，可以删除

                FileHelper.FileDel("Upload/Picture/" + Utils.getFormString("picfile"));
                FileHelper.FileDel("Upload/Insets/" + Utils.getFormString("picfile"));
            }
            // The reply is always "1", since none of the deletion results above is checked.
            return "1";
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
