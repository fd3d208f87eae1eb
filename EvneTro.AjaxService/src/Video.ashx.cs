/*
 * Backs the admin AJAX commands for videos: deleting a video with its upload record and file,
 * removing an uploaded video file, toggling attribute flags, and auditing or deleting reviews.
 * ProcessRequest applies the shared guards, dispatches on the "com" field and writes the method's
 * "1" or "0" as plain text. An unmatched command writes an empty body. Video files live under
 * Upload/Video and are matched to Upload records by file name.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;
using Upload = EvneTro.Data.Upload;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Video 的摘要说明
    /// </summary>
    public class Video : IHttpHandler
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
                case "delvideo":
                    orderType = delVideo();
                    break;
                case "attribute": //焦点等
                    orderType = attributeVideo();
                    break;
                case "auditreview":
                    orderType = auditReview();
                    break;
                case "delreview":
                    orderType = delReview();
                    break;
                case "delvideofile":
                    orderType = delVideoFile();
                    break;
                
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(orderType);
        }
        #region 删除临时视频文件
        /// <summary>
        /// 删除临时视频文件
        /// </summary>
        /// <returns></returns>
        private string delVideoFile()
        {
            // An empty "vid" skips the videopath update, so only the upload record and the file
            // are removed. Otherwise the path is cleared and the Amend result is ignored.
            if (Utils.getFormString("vid")!="")
            {
                var b = EvneTro.Data.Video.Amend(Utils.getFormInt("vid"), "videopath", "");
            }
            // Quotes are doubled so the name matches literally. The record is deleted whether or
            // not the file exists.
            Upload.DeleData("name='" + (Utils.getFormString("pastfile") ?? "").Replace("'", "''") + "'");
          
            // Names containing ".." skip the file deletion. The reply below is "1" in every case.
            if (!(Utils.getFormString("pastfile") ?? "").Contains("..") && FileHelper.isFileNone("Upload/Video/" + Utils.getFormString("pastfile")))
            {
                //文件存在，可以删除
                FileHelper.FileDel("Upload/Video/" + Utils.getFormString("pastfile"));
           
            }
            return "1";
        }
        #endregion
        #region 删除评论
        private string delReview()
        {
            // Deletes a review by the integer in "rid". The nickname and title fields only shape
            // the log text.
            if (Video_Review.DeleData("id=" + Utils.getFormInt("rid")))
            {
                UserControl.addUserLog(3, UserControl.nowUserName + "删除了[" + Utils.getFormString("nickname") + "] 在 [" + Utils.getFormString("title") + "] 的评论");
                return "1";
            }
            else
            {
                return "0";
            }


        }
        #endregion
        #region 审核评论
        private string auditReview()
        {
            // If "now" is "0", isaudit is set to false and a cancellation is logged. Any other
            // value sets it to true.
            if (Utils.getFormString("now") == "0")
            {
                // int.Parse throws on an empty or non-numeric "rid".
                var b= Video_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", false);
                if (b.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "取消了" + Utils.getFormString("nickname") + "在视频 [" + Utils.getFormString("title") + "] 的评论审核");
                    return "1";
                }
                else
                {
                    return "0";
                }

            }
            else
            {
                var b = Video_Review.Amend(int.Parse(Utils.getFormString("rid").ToString()), "isaudit", true);
                if (b.IsSuccessed)
                {
                    UserControl.addUserLog(2, UserControl.nowUserName + "审核了" +
                        Utils.getFormString("nickname") + " 在视频 [ " + Utils.getFormString("title") + " ] 的评论");
                    return "1";
                }
                else
                {
                    return "0";

                }

            }

        }
        #endregion
        #region 修改内容字段
        private string attributeVideo()
        {
            // The log text comes from the client and is written first, regardless of the update's
            // outcome.
            UserControl.addUserLog(2, Utils.getFormString("log") ?? "");//写入操作记录
            string[] _arrayAttribute;
            object[] _objValue;
            ReturnInfo _bo;
            if (Utils.getFormString("now") == "0")
            {
                // Unlike the picture handler, "number" goes through getFormInt, so the column is
                // "attribute" followed by that integer; for example, 3 gives attribute3. The flag
                // becomes true and updatetime gets the server time.
                _arrayAttribute = new string[] { "attribute" + Utils.getFormInt("number"), "updatetime" };
                _objValue = new object[] { true, DateTime.Now };
                _bo = EvneTro.Data.Video.Amend(int.Parse(Utils.getFormString("videoid").ToString()), _arrayAttribute, _objValue);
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
                // Any "now" other than "0" clears the flag.
                _arrayAttribute = new string[] { "attribute" + Utils.getFormInt("number"), "updatetime" };
                _objValue = new object[] { false, DateTime.Now };
                _bo = EvneTro.Data.Video.Amend(int.Parse(Utils.getFormString("videoid").ToString()), _arrayAttribute, _objValue);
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
        #endregion
        #region 删除视频
        private string delVideo()
        {

            // The upload record is deleted before the video row, and regardless of whether that
            // delete succeeds.
            Upload.DeleData("name='" + (Utils.getFormString("videofile") ?? "").Replace("'", "''") + "'");
            if (EvneTro.Data.Video.DeleData("id=" + Utils.getFormInt("videoid")))
            {
                // The file is removed only after the video row is deleted, and is skipped for
                // names containing "..".
                if (!(Utils.getFormString("videofile") ?? "").Contains("..") && FileHelper.isFileNone("Upload/Video/" + Utils.getFormString("videofile")))
                {
                    //文件存在，可以删除
                    FileHelper.FileDel("Upload/Video/" + Utils.getFormString("videofile"));
                }
                // The log uses the posted title, not a value read from the database.
                UserControl.addUserLog(3, "删除视频[" + Utils.getFormString("videotitle") + "]");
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
