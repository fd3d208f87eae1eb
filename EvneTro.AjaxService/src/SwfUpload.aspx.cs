/*
 * Takes POST uploads from a logged-in user, picks an upload routine from the "com" form field, and
 * writes that routine's result back as plain text. Most routines read the posted "Filedata" file
 * and give it a random name plus the extension from getFileExt. They save it under a folder of
 * Upload, remove the earlier file named by the "pastpic" or "pastfile" field, log the change
 * through CoreCalls.Upload.operUpload, and point a table row at the new name. Picture routines
 * also make a thumbnail and a watermark, and batch routines add a picture row and return the new
 * name with that row's return value. One routine unpacks an uploaded template archive, and another
 * rebuilds thumbnails for stored pictures without reading any upload.
 */
using System;
using System.Web;
using EvneTro.Common;
using EvneTro.Common.Compression;
using EvneTro.CoreCalls;
using EvneTro.Data;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Has no fields. Every routine reads its input from the current request through context and
    /// the static Utils helpers, so calls share nothing but the files and tables they write.
    /// </summary>
    public class SwfUpload : IHttpHandler
    {
        /// <summary>
        /// The command is lowercased before the switch, so "UploadSlide" and "uploadslide" both run
        /// uploadSlide. A command that matches no case leaves result empty, and the client gets an
        /// empty text/plain body.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Each failed guard returns before the content type or any body is set, so a rejected
            // request gets an empty response rather than the "0" some routines return.
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            // The login check comes after the request checks, so a non-POST request never reaches
            // UserControl.
            if (!UserControl.UserLogin) return;

            string result = "";
            // The command name only selects a routine. Each routine reads its own form fields
            // (pastpic, pastfile, id, naviid and so on) again through Utils.
            string tmpcom = Utils.getFormString("com");
            switch (tmpcom.ToLower())
            {
                case "uploadsitelogo": result = uploadSiteLogo(context); break;
                case "uploadlinklogo": result = uploadLinkLogo(context); break;
                case "uploadslide": result = uploadSlide(context); break;
                case "uploadpagepic": result = uploadPagePic(context); break;
                case "uploadarticlepic": result = uploadArticlePic(context); break;
                case "uploadproductpic": result = uploadProductPic(context); break;
                case "uploadproductclasspic": result = uploadProductClassPic(context); break;
                case "uploadproductbrandpic": result = uploadProductBrandPic(context); break;
                case "uploaddownloadpic": result = uploadDownLoadPic(context); break;
                case "uploadpic": result = uploadPic(context); break;
                case "uploaddownload": result = uploadDownLoad(context); break;
                case "uploadvideo": result = uploadVideo(context); break;
                case "uploadvideopic": result = uploadVideoPic(context); break;
                case "uploadthumbnail": result = uploadThumbnail(context); break;
                case "uploadtemplate": result = uploadTemplate(context); break;
            }

            // The body is sent as plain text even when it holds uploadDownLoad's bracketed object
            // text or a "name|value" pair from a batch routine.
            context.Response.ContentType = "text/plain";
            context.Response.Write(result);
        }


        #region 上传网站模板
        /// <summary>
        /// 上传网站模板
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadTemplate(HttpContext context)
        {
            // Returns "1" when GZip.Decompress reports no errors. Returns "0" when it reports
            // errors or when no file was posted.
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                // Temp is created if it is missing, and the whole folder is deleted again on both
                // branches below, so it holds the archive only while this call runs.
                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Temp/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Temp");
                }
                // Only the file-name part of the client's name is kept, and it decides the target
                // folder name.
                string upname = System.IO.Path.GetFileName(upfile.FileName);
                // The archive is stored under a random name ending in ".template". That same name
                // is passed to Decompress as the file to read inside Temp.
                string tmpname = StringPlus.GetRandFileName() + ".template";
                upfile.SaveAs(Utils.getRootPath() + "Temp\\" + tmpname);
                // The target folder is the upload name with every ".template" removed, e.g.
                // "blue.template" unpacks to template\blue.
                string filepath = Utils.getRootPath() + "template\\" + upname.Replace(".template", "");
                // When that folder already exists, the string from StringPlus.GetRandString(4,
                // "1234567890") is appended to the folder name, so the existing template folder is
                // not the target.
                if (System.IO.Directory.Exists(Utils.getRootPath() + "template/" + upname.Replace(".template", "") + "/"))
                {
                    filepath = Utils.getRootPath() + "template\\" + upname.Replace(".template", "") + StringPlus.GetRandString(4, "1234567890");
                }
                GZip gz = new GZip();
                // Only the Errors flag on Decompress's result decides the reply. Temp is removed
                // whichever way it goes.
                if (!gz.Decompress(Utils.getRootPath() + "Temp\\", filepath, tmpname).Errors)
                {
                    FileHelper.DeleteFolder(Utils.getRootPath() + "Temp");
                    result.Append("1");
                }
                else
                {
                    FileHelper.DeleteFolder(Utils.getRootPath() + "Temp");
                    result.Append("0");
                }
            }
            else
            {
                result.Append("0");
            }
            return result.ToString();
        }
        #endregion

        #region 上传视频缩略图
        /// <summary>
        /// 上传视频缩略图
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadVideoPic(HttpContext context)
        {
            // Returns the stored name (random name plus extension), or an empty string when no
            // file was posted. getFileExt can throw a 403 HttpException before anything is saved.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);

                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Upload/Video_Pic/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Upload/Video_Pic/");
                }
                // The new file is saved before the old one is removed, so if SaveAs throws, the
                // previous picture stays on disk.
                upfile.SaveAs(Utils.getRootPath() + "Upload\\Video_Pic\\" + filename + fileext);
                // getPastName keeps only the file-name part of "pastpic", e.g. "a/b.jpg" becomes
                // "b.jpg", so only a bare name is joined to Upload/Video_Pic. The old file is
                // deleted when FileHelper.isFileNone returns true for that path.
                if (FileHelper.isFileNone("Upload/Video_Pic/" + getPastName("pastpic")))
                {
                    FileHelper.FileDel("Upload/Video_Pic/" + getPastName("pastpic"));
                }
                //更新数据到视频表
                if (Utils.getFormInt("vid") != 0)
                {
                    Data.Video.Amend(Utils.getFormInt("vid"), "picpath", filename + fileext);
                }
                // operUpload gets the raw "pastpic" value, not the trimmed name from getPastName,
                // together with the new name, folder and extension.
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, "/Upload/Video_Pic/", fileext, "添加视频缩略图 ");
                return filename + fileext;
            }
            return "";
        }
        #endregion

        #region 更新本地图片缩略图
        /// <summary>
        /// 更新本地图片缩略图
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadThumbnail(HttpContext context)
        {
            // Ignores the request and any posted file. It walks the picture rows of five tables in
            // id order and regenerates thumbnails from files in Upload/Picture, returning "1" once
            // all five loops finish.
            foreach (System.Data.DataRow rs in Page.GetList(0, "1=1", "id asc").Rows)
            {

                // setThumbnail runs only for rows where FileHelper.isFileNone returns true for the
                // stored path. The stored name is passed again as the thumbnail's name.
                if (FileHelper.isFileNone("Upload/Picture/" + rs["picpath"].ToString()))
                {
                    Watermark.setThumbnail("Upload/Picture/" + rs["picpath"].ToString(), rs["picpath"].ToString());
                }
            }
            // The same check and rebuild are repeated for article, product, download and album
            // picture rows, all read from Upload/Picture.
            foreach (System.Data.DataRow rs in Article_Pic.GetList(0,"1=1","id asc").Rows)
            {

                if (FileHelper.isFileNone("Upload/Picture/" + rs["picpath"].ToString()))
                {
                    Watermark.setThumbnail("Upload/Picture/" + rs["picpath"].ToString(), rs["picpath"].ToString());
                }
            }
            foreach (System.Data.DataRow rs in Product_Pic.GetList(0,"1=1","id asc").Rows)
            {

                if (FileHelper.isFileNone("Upload/Picture/" + rs["picpath"].ToString()))
                {
                    Watermark.setThumbnail("Upload/Picture/" + rs["picpath"].ToString(), rs["picpath"].ToString());
                }
            }
            foreach (System.Data.DataRow rs in DownLoad_Pic.GetList(0, "1=1", "id asc").Rows)
            {

                if (FileHelper.isFileNone("Upload/Picture/" + rs["picpath"].ToString()))
                {
                    Watermark.setThumbnail("Upload/Picture/" + rs["picpath"].ToString(), rs["picpath"].ToString());
                }
            }
            // Album pictures come last. An exception in any loop stops the walk before "1" is
            // returned.
            foreach (System.Data.DataRow rs in Pic_Pic.GetList(0, "1=1", "id asc").Rows)
            {

                if (FileHelper.isFileNone("Upload/Picture/" + rs["picpath"].ToString()))
                {
                    Watermark.setThumbnail("Upload/Picture/" + rs["picpath"].ToString(), rs["picpath"].ToString());
                }
            }
            return "1";
        }
        #endregion

        #region 产品品牌图标
        /// <summary>
        /// 产品品牌图标
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadProductBrandPic(HttpContext context)
        {
            // Brand icons share Upload/Ico with class icons and the site logo. The folder string
            // starts with a slash and is appended to getRootPath as it is.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string uploadfilepath = "/Upload/Ico/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + uploadfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + uploadfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + uploadfilepath + filename + fileext);
                if (FileHelper.isFileNone(uploadfilepath + getPastName("pastpic")))
                {
                    FileHelper.FileDel(uploadfilepath + getPastName("pastpic"));
                }
                // With a non-zero "id", the brand row's picpath is set and the upload record named
                // by "pastpic" is renamed. Otherwise the record is renamed and its isuse flag set
                // to false, since no brand row is updated.
                if (Utils.getFormInt("id") != 0)
                {
                    Product_Brand.Amend(Utils.getFormInt("id"), "picpath", filename + fileext);
                    // Single quotes in "pastpic" are doubled so the value stays inside the quoted
                    // name='...' condition, e.g. "o'k.png" becomes name='o''k.png'.
                    EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", "name", filename + fileext);
                }
                else
                {
                    var result1 = EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", new string[] { "name", "isuse" }, new object[] { filename + fileext, false });
                }
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, uploadfilepath, fileext, "添加产品品牌图标 ");
                return filename + fileext;
            }
            return "";
        }
        #endregion

        #region 产品分类图标
        /// <summary>
        /// 产品分类图标
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadProductClassPic(HttpContext context)
        {
            // Follows the same steps as the brand icon routine, but the row updated is in
            // Product_Class and the log text names a class icon.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string uploadfilepath = "/Upload/Ico/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + uploadfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + uploadfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + uploadfilepath + filename + fileext);
                if (FileHelper.isFileNone(uploadfilepath + getPastName("pastpic")))
                {
                    FileHelper.FileDel(uploadfilepath + getPastName("pastpic"));
                }
                if (Utils.getFormInt("id") != 0)
                {
                    Product_Class.Amend(Utils.getFormInt("id"), "picpath", filename + fileext);
                    EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", "name", filename + fileext);
                }
                else
                {
                    var result1 = EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", new string[] { "name", "isuse" }, new object[] { filename + fileext, false });
                }
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, uploadfilepath, fileext, "添加产品分类图标 ");
                return filename + fileext;
            }
            return "";
        }
        #endregion

        #region 上传视频文件
        /// <summary>
        /// 上传视频文件
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadVideo(HttpContext context)
        {
            // Unlike the picture routines, it logs through operUpload with "pastfile" before
            // deleting the old video, and it updates no table row.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);

                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Upload/Video/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Upload/Video/");
                }
                upfile.SaveAs(Utils.getRootPath() + "Upload\\Video\\" + filename + fileext);
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastfile"), filename + fileext, "/Upload/Video/", fileext, "添加视频的文件");
                // The previous video is looked up by the bare name from getPastName("pastfile")
                // inside Upload/Video.
                if (FileHelper.isFileNone("Upload/Video/" + getPastName("pastfile")))
                {
                    FileHelper.FileDel("Upload/Video/" + getPastName("pastfile"));
                }
                return filename + fileext;
            }
            return "";
        }
        #endregion


        #region 批量上传下载图片
        /// <summary>
        /// 批量上传下载图片
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadDownLoadPic(HttpContext context)
        {
            // Returns "name|value", where name is the stored file and value is the ReturnValue of
            // DownLoad_Pic.Add, e.g. "a1b2.jpg|17".
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string rootfilepath = "/Upload/Picture/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + rootfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + rootfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + rootfilepath + filename + fileext);
                // A thumbnail is made first and the watermark second, in the same order as the
                // other batch and cover picture routines.
                Watermark.setThumbnail(rootfilepath + filename + fileext, filename + fileext);
                Watermark.setWatermark(rootfilepath + filename + fileext);
                // The log text includes the "naviname" field and the client's file name, so each
                // batch item gets its own entry.
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, rootfilepath, fileext, "批量上传 [ " + Utils.getFormString("naviname") + " ] 下载图片[ " + upfile.FileName + " ]");
                EvneTro.Model.DownLoad_Pic zd = new EvneTro.Model.DownLoad_Pic();
                zd.addtime = System.DateTime.Now;
                // An empty "downid" field stores 0 directly instead of reading it as a number.
                if (Utils.getFormString("downid") != "")
                {
                    zd.downloadid = Utils.getFormInt("downid");
                }
                else
                {
                    zd.downloadid = 0;
                }
                // The display name is the client's file name with every occurrence of the
                // extension text removed, e.g. "logo.png" gives "logo". It is not passed through
                // Path.GetFileName here, unlike in getFileExt.
                zd.name = upfile.FileName.Replace(fileext,"");
                zd.naviid = Utils.getFormInt("naviid");
                zd.picpath = filename + fileext;
                // The row is added whether or not a download id was given. Its ReturnValue is sent
                // back after the bar.
                ReturnInfo info = DownLoad_Pic.Add(zd);
                return filename + fileext + "|" + info.ReturnValue;
            }
            return "";
        }
        #endregion

        #region 批量上传下载文件
        /// <summary>
        /// 批量上传下载文件
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadDownLoad(HttpContext context)
        {
            // No table row is written. The caller gets the file details back and stores them
            // elsewhere.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);

                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Upload/DownLoad/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Upload/DownLoad/");
                }
                upfile.SaveAs(Utils.getRootPath() + "Upload\\DownLoad\\" + filename + fileext);
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastfile"), filename + fileext, "/Upload/DownLoad/", fileext, "添加下载的文件");
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                // The one-element array holds the client's file name, the extension with its dot,
                // the size in bytes from ContentLength, the stored name, and the current time
                // reformatted by TimeTool as yyyy/MM/dd HH:mm:ss.
                result.Append("[{'filename':'" + upfile.FileName + "','filesuffix':'" + fileext + "','filesize':'" + upfile.ContentLength + "','filepath':'" + filename + fileext + "','fileaddtime':'" + TimeTool.ConvertDate(System.DateTime.Now.ToString(), "yyyy/MM/dd HH:mm:ss") + "'}]");
                return result.ToString();
            }
            return "";
        }
        #endregion

        #region 批量上传图片
        /// <summary>
        /// 批量上传图片
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadPic(HttpContext context)
        {
            // Follows the same steps as uploadDownLoadPic, but it adds an album picture row, keyed
            // by the "picid" field.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string rootfilepath = "/Upload/Picture/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + rootfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + rootfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + rootfilepath + filename + fileext);
                Watermark.setThumbnail(rootfilepath + filename + fileext, filename + fileext);
                Watermark.setWatermark(rootfilepath + filename + fileext);
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, rootfilepath, fileext, "批量上传 [ " + Utils.getFormString("naviname") + " ] 图册图片[ " + upfile.FileName + " ]");
                EvneTro.Model.Pic_Pic zd = new EvneTro.Model.Pic_Pic();
                zd.addtime = System.DateTime.Now;
                // An empty "picid" stores 0, so the picture is added without an album link.
                if (Utils.getFormString("picid") != "")
                {
                    zd.picid = Utils.getFormInt("picid");
                }
                else
                {
                    zd.picid = 0;
                }
                zd.name = upfile.FileName.Replace(fileext, "");
                zd.naviid = Utils.getFormInt("naviid");
                zd.picpath = filename + fileext;
                ReturnInfo info = Pic_Pic.Add(zd);
                return filename + fileext + "|" + info.ReturnValue;
            }
            return "";
        }
        #endregion

        #region 批量上传产品图片
        /// <summary>
        /// 批量上传产品图片
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadProductPic(HttpContext context)
        {
            // Follows the same steps as uploadDownLoadPic, but it adds a Product_Pic row, keyed by
            // the "proid" field.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string rootfilepath = "/Upload/Picture/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + rootfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + rootfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + rootfilepath + filename + fileext);
                Watermark.setThumbnail(rootfilepath + filename + fileext, filename + fileext);
                Watermark.setWatermark(rootfilepath + filename + fileext);
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, rootfilepath, fileext, "批量上传 [ " + Utils.getFormString("naviname") + " ] 产品图片[ " + upfile.FileName + " ]");
                EvneTro.Model.Product_Pic zd = new EvneTro.Model.Product_Pic();
                zd.addtime = System.DateTime.Now;
                if (Utils.getFormString("proid") != "")
                {
                    zd.productid = Utils.getFormInt("proid");
                }
                else
                {
                    zd.productid = 0;
                }
                // Removes the extension text from the client's name, as in the other batch
                // routines.
                zd.name = upfile.FileName.Replace(fileext, "");
                zd.naviid = Utils.getFormInt("naviid");
                zd.picpath = filename + fileext;
                ReturnInfo info = Product_Pic.Add(zd);
                return filename + fileext + "|" + info.ReturnValue;
            }
            return "";
        }
        #endregion

        #region 批量上传文章图片
        /// <summary>
        /// 批量上传文章图片
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadArticlePic(HttpContext context)
        {
            // Follows the same steps as uploadDownLoadPic, but it adds an Article_Pic row, keyed
            // by the "artid" field.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string rootfilepath = "/Upload/Picture/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + rootfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + rootfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + rootfilepath + filename + fileext);
                Watermark.setThumbnail(rootfilepath + filename + fileext, filename + fileext);
                Watermark.setWatermark(rootfilepath + filename + fileext);
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, rootfilepath, fileext, "批量上传 [ " + Utils.getFormString("naviname") + " ] 文章图片[ " + upfile.FileName + " ]");
                EvneTro.Model.Article_Pic zd = new EvneTro.Model.Article_Pic();
                zd.addtime = System.DateTime.Now;
                if (Utils.getFormString("artid") != "")
                {
                    zd.articleid = Utils.getFormInt("artid");
                }
                else
                {
                    zd.articleid = 0;
                }
                // Removes the extension text from the client's name, as in the other batch
                // routines.
                zd.name = upfile.FileName.Replace(fileext, "");
                zd.naviid = Utils.getFormInt("naviid");
                zd.picpath = filename + fileext;
                ReturnInfo info = Article_Pic.Add(zd);
                return filename + fileext + "|" + info.ReturnValue;
            }
            return "";
        }
        #endregion

        #region 上传封面图片
        /// <summary>
        /// 上传封面图片
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadPagePic(HttpContext context)
        {
            // Saves a cover picture with a thumbnail and watermark. The file named by "pastpic" is
            // only logged, not deleted.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                string rootfilepath = "/Upload/Picture/";
                if (!System.IO.Directory.Exists(Utils.getRootPath() + rootfilepath))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + rootfilepath);
                }
                upfile.SaveAs(Utils.getRootPath() + rootfilepath + filename + fileext);
                Watermark.setThumbnail(rootfilepath + filename + fileext, filename + fileext);
                Watermark.setWatermark(rootfilepath + filename + fileext);
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, rootfilepath, fileext, "[ " + Utils.getFormString("naviname") + " ]封面缩略图");
                // The page is matched by navigation id, e.g. naviid 12 builds the condition
                // "naviid=12". If no page row exists yet, only the file and the log entry are
                // made.
                if (Page.Exists("naviid=" + Utils.getFormInt("naviid")))
                {
                    Page.Amend("naviid=" + Utils.getFormInt("naviid"), "picpath", filename + fileext);
                }
                return filename + fileext;
            }
            return "";
        }
        #endregion

        #region 上传幻灯图
        /// <summary>
        /// 上传幻灯图
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadSlide(HttpContext context)
        {
            // Handles slide pictures in Upload/Slide. The slide row named by "sid" gets the new
            // picpath, following the same rename rules as the icon routines.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);

                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Upload/Slide/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Upload/Slide/");
                }
                upfile.SaveAs(Utils.getRootPath() + "Upload\\Slide\\" + filename + fileext);
                // The previous slide file is removed before any row is changed, so a failing Amend
                // leaves only the new file on disk.
                if (FileHelper.isFileNone("Upload/Slide/" + getPastName("pastpic")))
                {
                    FileHelper.FileDel("Upload/Slide/" + getPastName("pastpic"));
                }
                if (Utils.getFormInt("sid") != 0)
                {
                    Data.Slide.Amend(Utils.getFormInt("sid"), "picpath", filename + fileext);
                    EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", "name", filename + fileext);
                }
                else
                {
                    var result1 = EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", new string[] { "name", "isuse" }, new object[] { filename + fileext, false });
                }
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, "/Upload/Slide/", fileext, "添加幻灯图 ");
                return filename + fileext;
            }
            return "";
        }
        #endregion

        #region 上传链接Logo
        /// <summary>
        /// 上传链接Logo
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadLinkLogo(HttpContext context)
        {
            // Handles link logos in Upload/Link. The value is stored in the link row's logourl
            // column rather than picpath.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);

                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Upload/Link/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Upload/Link/");
                }
                upfile.SaveAs(Utils.getRootPath() + "Upload\\Link\\" + filename + fileext);
                if (FileHelper.isFileNone("Upload/Link/" + getPastName("pastpic")))
                {
                    FileHelper.FileDel("Upload/Link/" + getPastName("pastpic"));
                }
                // With "linkid" at 0, the upload record named by "pastpic" is renamed and marked
                // not in use, as for a new link.
                if (Utils.getFormInt("linkid") != 0)
                {
                    Data.Link.Amend(Utils.getFormInt("linkid"), "logourl", filename + fileext);
                    EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", "name", filename + fileext);
                }
                else
                {
                    var result1 = EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("pastpic").Replace("'", "''") + "'", new string[] { "name", "isuse" }, new object[] { filename + fileext, false });
                }
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, "/Upload/Link/", fileext, "添加友情链接时上传的Logo ");
                return filename + fileext;
            }
            return "";
        }
        #endregion



        #region 上传网站Logo
        /// <summary>
        /// 上传网站Logo
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private string uploadSiteLogo(HttpContext context)
        {
            // Replaces the site logo in Upload/Ico. This routine reads no id from the form.
            HttpPostedFile upfile = context.Request.Files["Filedata"];
            if (upfile != null)
            {
                string filename = StringPlus.GetRandFileName();
                string fileext = getFileExt(upfile);
                if (!System.IO.Directory.Exists(Utils.getRootPath() + "Upload/Ico/"))
                {
                    System.IO.Directory.CreateDirectory(Utils.getRootPath() + "Upload/Ico/");
                }
                upfile.SaveAs(Utils.getRootPath() + "Upload\\Ico\\" + filename + fileext);
                if (FileHelper.isFileNone("Upload/Ico/" + getPastName("pastpic")))
                {
                    FileHelper.FileDel("Upload/Ico/" + getPastName("pastpic"));
                }
                EvneTro.CoreCalls.Upload.operUpload(Utils.getFormString("pastpic"), filename + fileext, "/Upload/Ico/", fileext, "更新站点的Logo ");
                // Amend is called with 1 as the row to change. This is the only configuration row
                // this handler touches.
                Site_Config.Amend(1, "logo", filename + fileext);
                return filename + fileext;
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Returns the last dot and everything after it from the bare file name, e.g.
        /// "C:\pics\a.b.JPG" gives ".JPG" with its case kept. A name with no dot makes Substring
        /// get -1 and throw ArgumentOutOfRangeException. Each routine that calls this does so
        /// before SaveAs, so a 403 from isScriptExt stops it before anything is written.
        /// </summary>
        private static string getFileExt(HttpPostedFile upfile)
        {
            string name = System.IO.Path.GetFileName(upfile.FileName);
            string ext = name.Substring(name.LastIndexOf("."));
            if (isScriptExt(ext))
            {
                throw new HttpException(403, "不支持的文件类型");
            }
            return ext;
        }

        /// <summary>
        /// Any extension containing a colon returns true. Otherwise the part before any colon, with
        /// trailing dots and spaces removed and lowercased, is looked up in the list, e.g. ".ASPX.
        /// " becomes ".aspx" and matches, while ".jpg" does not.
        /// </summary>
        private static bool isScriptExt(string ext)
        {
            string[] blocked = { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".asa", ".cer", ".cdx", ".axd", ".svc", ".soap", ".rem", ".config", ".cshtml", ".vbhtml", ".master", ".php", ".jsp", ".shtml", ".shtm", ".stm" };
            string e = ext.Split(':')[0].TrimEnd('.', ' ').ToLowerInvariant();
            return ext.Contains(":") || Array.IndexOf(blocked, e) >= 0;
        }

        /// <summary>
        /// Keeps only the file-name part of a form value, e.g. "Upload/Old/x.png" gives "x.png", so
        /// callers join a bare name to their own folder.
        /// </summary>
        private static string getPastName(string key)
        {
            return System.IO.Path.GetFileName(Utils.getFormString(key));
        }

        /// <summary>
        /// Returning false means ASP.NET does not keep this instance for later requests.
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
