/*
 * Reads watermark and thumbnail settings from ~/XmlConfig/Watermark.config and applies them to
 * image files under the site root. Each setting property builds a new XMLWriter and reads the file
 * again. setThumbnail writes a resized copy into Upload/Insets/. setWatermark overwrites the
 * original file with either an image watermark or a text watermark.
 */
using System;
using System.Web;
using System.IO;
using System.Drawing;
using EvneTro.Common;

namespace EvneTro.CoreCalls
{
    public class Watermark
    {
        /// <summary>
        /// 添加水印
        /// </summary>		
        public static string _switch
        {
            get { return getWatermark("configuration/switch"); }
        }
        public static string _type
        {
            get { return getWatermark("configuration/type"); }
        }
        public static string _text
        {
            get { return getWatermark("configuration/text"); }
        }
        public static string _png
        {
            get { return getWatermark("configuration/png"); }
        }
        public static string _alpha
        {
            get { return getWatermark("configuration/alpha"); }
        }
        public static string _size
        {
            get { return getWatermark("configuration/size"); }
        }
        public static string _location
        {
            get { return getWatermark("configuration/location"); }
        }
        public static string _swidth
        {
            get { return getWatermark("configuration/swidth"); }
        }
        public static string _sheight
        {
            get { return getWatermark("configuration/sheight"); }
        }
        public static string _stype
        {
            get { return getWatermark("configuration/stype"); }
        }
        /// <summary>
        /// 返回数据
        /// </summary>
        /// <param name="strNode">水印配置节点</param>
        public static string getWatermark(string strNode)
        {
            // MapPath depends on HttpContext.Current, so these settings can only be read while a
            // request is being handled.
            XMLWriter xparam = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/Watermark.config"));
            return xparam.GetXmlNodeValue(strNode);
        }
        /// <summary>
        /// 设置缩略图
        /// </summary>
        /// <param name="picPath">原图路径</param>
        /// <param name="newPicPath">缩略图路径</param>
        public static void setThumbnail(String picPath, String newPicPath)
        {
            // The width and height settings must be integer text, because Int32.Parse throws
            // otherwise. The stype text is passed to ImageUtils.MakeThumbnail as it is.
            ImageUtils.MakeThumbnail(Utils.getRootPath() + picPath, Utils.getRootPath() + "Upload/Insets/" + newPicPath, Int32.Parse(_swidth), Int32.Parse(_sheight), _stype);
        }
        /// <summary>
        /// 设置原图水印
        /// </summary>
        /// <param name="picName">图片文件名称</param>
        public static void setWatermark(String picName)
        {
            // Only the exact value "0" switches watermarking off. Any other value, including "",
            // goes on.
            if (_switch == "0") return;//判断是否开启水印 0关闭 1开启
            System.Drawing.Image image = null;
            System.Drawing.Image pngImage = null;
            System.Drawing.Image img = null;

            // Only type "1" gives an image watermark. Every other value, including "", falls to
            // the text branch.
            if (_type == "1")//图片水印
            {
                try
                {
                    // Returning here still runs the finally block, but image is still null there,
                    // so nothing is written.
                    if (!File.Exists(Utils.getRootPath() + picName)) return;
                    image = System.Drawing.Image.FromFile(Utils.getRootPath() + picName);
                    // If the configured PNG is missing, the fixed file Image/watermark.png under
                    // the root is used.
                    if (File.Exists(Utils.getRootPath() + _png))
                    {
                        pngImage = System.Drawing.Image.FromFile(Utils.getRootPath() + _png);
                    }
                    else
                    {
                        pngImage = System.Drawing.Image.FromFile(Utils.getRootPath() + "Image/watermark.png");
                    }
                }
                catch
                {
                }
                finally
                {
                    // Load errors are swallowed by the empty catch, so processing continues only
                    // when the source image loaded. The result is saved over the original file
                    // path.
                    if (image != null)
                    {
                        // The alpha and location settings must be integer text, because
                        // Int32.Parse throws from inside this finally block otherwise.
                        img = ImageUtils.ImageWatermark(image, pngImage, Int32.Parse(_alpha), Int32.Parse(_location));
                        img.Save(Utils.getRootPath() + picName);
                        img.Dispose();
                    }
                }
            }
            else//文字水印
            {
                try
                {
                    if (!File.Exists(Utils.getRootPath() + picName)) return;
                    image = System.Drawing.Image.FromFile(Utils.getRootPath() + picName);
                }
                catch
                {
                }
                finally
                {
                    if (image != null)
                    {
                        // The text is drawn with the font name 黑体 and colour "000000". The size,
                        // alpha and location settings are parsed as integers.
                        img = ImageUtils.TextWatermark(image, _text, "黑体", Int32.Parse(_size), "000000", Int32.Parse(_alpha), Int32.Parse(_location));
                        img.Save(Utils.getRootPath() + picName);
                        img.Dispose();
                    }
                }
            }
        }
    }
}
