/*
 * Supplies the title, text, CSS classes, back URL and buttons of the operation-message page. Each
 * property reads and URL-decodes its own query-string value on every access. The type value 0 to 3
 * picks both the icon class and the title class. btnlist is split into label and URL pairs, each
 * URL is screened by isNavigableUrl, and each kept pair becomes encoded button markup.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Caching;

using EvneTro.Model;
using EvneTro.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.ManageCode
{
    /// <summary>
    /// 说明：操作消息控制层[Msg.cs]
    /// </summary>
    public class Msg : System.Web.UI.Page
    {
        #region 自定义属性
        /// <summary>
        /// 返回信息页面按钮列表
        /// </summary>
        public string getMsgBtnList
        {
            get
            {
                string strBtnList = Utils.UrlDecode(Utils.getQueryString("btnlist").ToString().Trim());
                StringBuilder strHtml = new StringBuilder();
                if (strBtnList != "")
                {
                    // The loop stops one short of the last segment. A list such as
                    // 'Back[!@#EvneTro]a.aspx[EvneTro$%^]' yields one button, and the empty tail
                    // after the final separator is dropped.
                    string[] newBtnList = Regex.Split(strBtnList, "\\[EvneTro\\$%\\^\\]", RegexOptions.IgnoreCase);//操作分隔符
                    for (int i = 0; i < newBtnList.Length-1; i++)//循环获取按钮
                    {
                        // Element 0 is the button label and element 1 its URL.
                        string[] newBtnItem = Regex.Split(newBtnList[i].ToString(), "\\[\\!\\@\\#EvneTro\\]", RegexOptions.IgnoreCase);//文本分隔符
                        if (!isNavigableUrl(newBtnItem[1]))
                        {
                            continue;
                        }
                        // The URL sits inside a JavaScript string inside an HTML attribute, so it
                        // is JavaScript-encoded first and attribute-encoded second; the label
                        // needs only attribute encoding.
                        strHtml.Append("<input type=\"button\" value=\"" + HttpUtility.HtmlAttributeEncode(newBtnItem[0]) + "\" onclick=\"location.href='" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(newBtnItem[1])) + "'\" class=\"bule-btn W\" /> ");
                    }
                }
                return strHtml.ToString();
            }
        }
        /// <summary>
        /// 按钮地址只允许相对地址或 http/https 地址
        /// </summary>
        private static bool isNavigableUrl(string url)
        {
            // Whitespace and control characters are removed before the scheme is found, so 'ht
            // tp:' is judged as 'http:'.
            string compact = Regex.Replace(url, "[\\s\\x00-\\x1f]", "");
            int colon = compact.IndexOf(':');
            if (colon < 0)
            {
                // With no colon there is no scheme, and the URL is treated as relative.
                return true;
            }
            // A '/', '?' or '#' before the first colon means the colon lies in a path, query or
            // fragment; for example, 'list.aspx?t=1:2' counts as relative.
            int delim = compact.IndexOfAny(new char[] { '/', '?', '#' });
            if (delim >= 0 && delim < colon)
            {
                return true;
            }
            string scheme = compact.Substring(0, colon).ToLowerInvariant();
            return scheme == "http" || scheme == "https";
        }
        /// <summary>
        /// 操作成功页面返回按钮URL地址
        /// </summary>
        public string getMsgBackUrl  //网址 
        {
            get
            {
                return Utils.UrlDecode(Utils.getQueryString("backurl").ToString().Trim());
            }
        }
        /// <summary>
        /// 返回信息文本
        /// </summary>
        public string getMsgContent
        {
            get
            {
                return Utils.UrlDecode(Utils.getQueryString("content")).ToString().Trim();
            }
        }
        /// <summary>
        /// 返回信息标题
        /// </summary>
        public string getMsgTitle
        {
            get
            {
                return Utils.UrlDecode(Utils.getQueryString("title")).ToString().Trim();
            }
        }
         /// <summary>
        /// 返回信息图片样式
        /// </summary>
        public string getMsgIcoClass
        {
            get
            {
                StringBuilder strHtml = new StringBuilder();
                string strType = Utils.UrlDecode(Utils.getQueryString("type"));
                // Any other type, including a missing one, yields an empty class string;
                // getMsgTitleClass below does the same.
                switch (strType)//根据不同提示类型 显示图片样式
                {
                    case "0":
                        strHtml.Append("ico-error");
                        break;
                    case "1":
                        strHtml.Append("ico-via");
                        break;
                    case "2":
                        strHtml.Append("ico-remind");
                        break;
                    case "3":
                        strHtml.Append("ico-alert");
                        break;
                    default:

                        break;
                }
                return strHtml.ToString();
            }
        }
        /// <summary>
        /// 返回信息标题样式
        /// </summary>
        public string getMsgTitleClass
        {
            get
            {
                StringBuilder strHtml = new StringBuilder();
                string strType = Utils.UrlDecode(Utils.getQueryString("type"));
                switch (strType)//根据不同提示类型 显示标题样式
                {
                    case "0":
                        strHtml.Append("B R");
                        break;
                    case "1":
                        strHtml.Append("Q B");
                        break;
                    case "2":
                        strHtml.Append("F B");
                        break;
                    case "3":
                        strHtml.Append("B D");
                        break;
                    default:

                        break;
                }
                return strHtml.ToString();
            }
        }
        #endregion
        /// <summary>
        /// Nothing runs on load; all output comes from the properties above.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }


    }
}
