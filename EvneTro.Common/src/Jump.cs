/*
 * Sends admin-page redirects. into redirects and ends the request, and the intoMsg overloads build
 * a query string for the Msg.aspx prompt page from a type, title, content, buttons and back URL.
 * The EnumMessage overloads cast to int and pass on, so the page receives the same numeric type
 * either way.
 */
using System.Configuration;
using System.Text;
using System.Web;

namespace EvneTro.Common
{
    /// <summary>
    /// 后台页面跳转与操作提示（Msg.aspx）
    /// </summary>
    public static class Jump
    {
        /// <summary>
        /// 提示类型，与 Msg.aspx 的 type 一致：0 错误，1 成功，3 警告（2 提醒只以数字传入）
        /// </summary>
        public enum EnumMessage
        {
            message_err = 0,
            message_ok = 1,
            message_warn = 3
        }

        /// <summary>
        /// 跳转并结束当前请求
        /// </summary>
        public static void into(string url)
        {
            // With endResponse set to true, ASP.NET ends the response here, so code after into or
            // intoMsg does not run on the normal path.
            HttpContext.Current.Response.Redirect(url, true);
        }

        public static void intoMsg(int type, string title, string content)
        {
            // With null button arrays, btnlist is sent empty.
            intoMsg(type, title, content, null, null, "");
        }

        public static void intoMsg(int type, string title, string content, string backUrl)
        {
            intoMsg(type, title, content, null, null, backUrl);
        }

        /// <summary>
        /// 跳转到后台 Msg.aspx 显示提示。
        /// Msg.aspx 对已解码的参数再 UrlDecode 一次，所以这里编码两次，内容原样到达。
        /// 按钮列表为 名称[!@#EvneTro]地址[EvneTro$%^]，每个按钮后都带分隔符。
        /// </summary>
        public static void intoMsg(int type, string title, string content, string[] btnNames, string[] btnUrls, string backUrl)
        {
            StringBuilder btnList = new StringBuilder();
            if (btnNames != null && btnUrls != null)
            {
                // Pairs are taken up to the length of the shorter array: names {"List"} and urls
                // {"list.aspx"} give "List[!@#EvneTro]list.aspx[EvneTro$%^]".
                for (int i = 0; i < btnNames.Length && i < btnUrls.Length; i++)
                    btnList.Append(btnNames[i] + "[!@#EvneTro]" + btnUrls[i] + "[EvneTro$%^]");
            }
            string managePath = ConfigurationManager.AppSettings["ManagePath"] ?? "";
            // A ManagePath of "admin/" gives "/admin/Msg.aspx"; an empty setting leaves "Msg.aspx"
            // relative to the current page.
            string url = (managePath == "" ? "" : "/" + managePath.Trim('/', '\\') + "/") + "Msg.aspx"
                + "?type=" + type
                + "&title=" + encode(title)
                + "&content=" + encode(content)
                + "&backurl=" + encode(backUrl)
                + "&btnlist=" + encode(btnList.ToString());
            into(url);
        }

        public static void intoMsg(EnumMessage type, string title, string content)
        {
            intoMsg((int)type, title, content);
        }

        public static void intoMsg(EnumMessage type, string title, string content, string backUrl)
        {
            intoMsg((int)type, title, content, backUrl);
        }

        public static void intoMsg(EnumMessage type, string title, string content, string[] btnNames, string[] btnUrls, string backUrl)
        {
            intoMsg((int)type, title, content, btnNames, btnUrls, backUrl);
        }

        private static string encode(string s)
        {
            return Utils.UrlEncode(Utils.UrlEncode(s));
        }
    }
}
