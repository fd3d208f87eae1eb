/*
 * Adds a video to a navigation column or edits an existing one, chosen by the com query value
 * ("add" by default, or "alter"). On load, only "alter" runs loadData, which copies the stored
 * video into the public fields. On post, com is lowercased and sent to addVideo or updateVideo.
 * Both of those fill a Video model from the same form fields, save it, and on success mark the
 * uploaded video path, write a user log and show a message. That message offers links to edit
 * again or add another, and a return link to the column's video list.
 */
using System;
using System.Web;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Content_VideoList_Control : _Quote
    {
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// A missing videoid becomes 0, which loadData and updateVideo refuse.
        /// </summary>
        public int videoid = Utils.getQueryString("videoid") == "" ? 0 : Utils.getQueryInt("videoid");
        public string naviid = Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");

        public string _videoTitle = string.Empty;
        public string _videoContent = string.Empty;
        public string _videoClassID = string.Empty;
        public string _videoTitleColor = string.Empty;
        public bool _videoTitleIsBlod = false;
        public string _videoPic = string.Empty;
        public string _videoMemberClassID = string.Empty;
        public bool _videoAttribute1 = false;
        public bool _videoAttribute2 = false;
        public bool _videoAttribute3 = false;
        public string _videoRewrite = string.Empty;
        public string _videoJump = string.Empty;
        public string _videoSource = string.Empty;
        public string _videoAuthor = string.Empty;
        public string _videoKey = string.Empty;
        public string _videoDescription = string.Empty;
        public string _videoPath = string.Empty;
        public bool _videoAutoplay = false;

        protected override void Page_OnLoad()
        {
            // This comparison is case-sensitive, while Page_OnPost lowercases com before
            // switching.
            if (com == "alter")
            {
                loadData();
            }
        }

        protected override void Page_OnPost()
        {
            // A com value other than add or alter makes a post do nothing.
            switch (com.ToLower())
            {
                case "add":
                    addVideo();
                    break;
                case "alter":
                    updateVideo();
                    break;
            }
        }
        #region 载入数据
        /// <summary>
        /// 载入数据
        /// </summary>
        private void loadData()
        {
            // An id of 0 sends the request to the column's video list with a message instead of
            // loading anything.
            if (videoid != 0)
            {
                EvneTro.Model.Video videoModel = new EvneTro.Model.Video();
                videoModel = EvneTro.Data.Video.GetModel("id", videoid);
                _videoTitle = videoModel.title.ToString();
                _videoTitleColor = videoModel.t_color.ToString();
                _videoTitleIsBlod = videoModel.t_isbold;
                _videoContent = videoModel.content.ToString();
                _videoPic = videoModel.picpath.ToString();
                _videoAttribute1 = videoModel.attribute1;
                _videoAttribute2 = videoModel.attribute2;
                _videoAttribute3 = videoModel.attribute3;
                _videoRewrite = videoModel.rewrite.ToString();
                _videoJump = videoModel.jumplink.ToString();
                _videoKey = videoModel.keyword.ToString();
                _videoDescription = videoModel.description.ToString();
                _videoPath = videoModel.videopath.ToString();
                _videoAutoplay = videoModel.autoplay;
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_VideoList.aspx?naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname));
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        private void updateVideo()
        {
            if (videoid != 0)
            {
                EvneTro.Model.Video videoModel = new EvneTro.Model.Video();
                // The stored record is loaded first, so fields the form does not set keep their
                // saved values, including naviid and addtime.
                videoModel = EvneTro.Data.Video.GetModel("id", videoid);

                // Each checkbox counts as set only when it posts "0". Any other value, or none,
                // stores false.
                videoModel.attribute1 = Utils.getFormString("videoAttribute1_chk") == "0" ? true : false;
                videoModel.attribute2 = Utils.getFormString("videoAttribute2_chk") == "0" ? true : false;
                videoModel.attribute3 = Utils.getFormString("videoAttribute3_chk") == "0" ? true : false;
                videoModel.content = Utils.getFormString("videoContent_txt");
                videoModel.description = Utils.getFormString("videoDescription_text");
                videoModel.jumplink = Utils.getFormString("videoJump_text");
                videoModel.keyword = Utils.getFormString("videokey_text");
                videoModel.picpath = Utils.getFormString("videoPic_hide");
                videoModel.rewrite = Utils.getFormString("videoJump_text");
                // The editing user, not the original author, is written on every update.
                videoModel.userid = UserControl.nowUserID;
                videoModel.t_color = Utils.getFormString("videoTitleColor_hide");
                videoModel.t_isbold = Utils.getFormString("videoTitleisbold_chk") == "0" ? true : false;
                videoModel.title = Utils.getFormString("videoTitle_text");
                videoModel.updatetime = DateTime.Now;
                videoModel.autoplay = Utils.getFormString("videoAutoplay_chk") == "0" ? true : false;
                videoModel.videopath = Utils.getFormString("videoPath_hide");
                if (EvneTro.Data.Video.Update(videoModel))
                {
                    // Only the video path is passed here, and only after a successful save. The
                    // picture path is not passed.
                    Upload.updateUploadIsuse(Utils.getFormString("videoPath_hide"));
                    UserControl.addUserLog(2, "编辑了视频[" + Utils.getFormString("videoTitle_text") + "]!");
                    // The edit link reuses the current videoid. The add link drops it.
                    Jump.intoMsg(1, "更新 [" + Utils.getFormString("videoTitle_text") + "] 成功!", "已成功更新视频!", new string[2] { "重新编辑", "继续添加" }, new string[2] { "Content_VideoList_Control.aspx?com=alter&naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname) + "&videoid=" + videoid, "Content_VideoList_Control.aspx?com=add&naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname) }, "Content_VideoList.aspx?naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname));
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_VideoList.aspx?naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname));
            }
        }
        #endregion
        #region 添加视频
        /// <summary>
        /// 添加视频
        /// </summary>
        private void addVideo()
        {
            // A fresh model is used, so only the fields set below are filled.
            EvneTro.Model.Video videoModel = new EvneTro.Model.Video();

            videoModel.attribute1 = Utils.getFormString("videoAttribute1_chk") == "0" ? true : false;
            videoModel.attribute2 = Utils.getFormString("videoAttribute2_chk") == "0" ? true : false;
            videoModel.attribute3 = Utils.getFormString("videoAttribute3_chk") == "0" ? true : false;
            videoModel.content = Utils.getFormString("videoContent_txt");
            videoModel.description = Utils.getFormString("videoDescription_text");
            videoModel.jumplink = Utils.getFormString("videoJump_text");
            videoModel.keyword = Utils.getFormString("videokey_text");
            videoModel.picpath = Utils.getFormString("videoPic_hide");
            videoModel.rewrite = Utils.getFormString("videoJump_text");
            videoModel.userid = UserControl.nowUserID;
            videoModel.t_color = Utils.getFormString("videoTitleColor_hide");
            videoModel.t_isbold = Utils.getFormString("videoTitleisbold_chk") == "0" ? true : false;
            videoModel.title = Utils.getFormString("videoTitle_text");
            videoModel.updatetime =DateTime.Now;
            // int.Parse throws when the naviid query value is missing or not an integer.
            videoModel.naviid = int.Parse(naviid);
            videoModel.addtime = DateTime.Now;
            videoModel.autoplay = Utils.getFormString("videoAutoplay_chk") == "0" ? true : false;
            videoModel.videopath = Utils.getFormString("videoPath_hide");
            ReturnInfo returnInfo = EvneTro.Data.Video.Add(videoModel);
            if (returnInfo.IsSuccessed)
            {
                Upload.updateUploadIsuse(Utils.getFormString("videoPath_hide"));
                UserControl.addUserLog(1, "添加了视频[" + Utils.getFormString("videoTitle_text") + "]");
                // The edit link uses the id returned by Add, so the user lands on the record just
                // created.
                Jump.intoMsg(1, "添加 [" + Utils.getFormString("videoTitle_text") + "] 成功!", "已成功添加视频!", new string[2] { "重新编辑", "继续添加" }, new string[2] { "Content_VideoList_Control.aspx?com=alter&naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname) + "&videoid=" + returnInfo.ReturnValue, "Content_VideoList_Control.aspx?com=add&naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname) }, "Content_VideoList.aspx?naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname));
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        #endregion

    }
}
