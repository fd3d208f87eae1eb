/*
 * Builds the floating customer-contact box. When the online-tools setting isuse is exactly "1", it
 * emits a style block, a small script and a list of contact links; otherwise it returns an empty
 * string. The side, the vertical offset and the on/off switch come from the online-tools settings.
 * The contacts come from the table the cache layer loads, one list item per row, and getOnlineID
 * turns each row's typeid and account into markup. Everything is rebuilt on every read of the
 * property.
 */
using System.Text;
using System.Web;
using System.Data;
using EvneTro.Cache;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 获取在线客服工具 代码
    /// </summary>
    public class OnlineTools
    {
        #region  获取在线客服工具 代码
        /// <summary>
        /// 获取在线客服工具 代码
        /// </summary>
        public static string getOnlineTools
        {
            get
            {
                StringBuilder strOnlinetools = new StringBuilder();
                // This is an exact match on "1", so an empty or any other value leaves the box
                // out. The module flags in the settings class differ: they are on for anything but
                // "0".
                if (ModuleConfig.getOnlineModule("configuration/isuse") == "1")
                {
                    strOnlinetools.AppendLine("<style type=\"text/css\">");

                    string strPosition = "left";
                    // Position "1" anchors the box 2px from the right edge; any other value keeps
                    // it on the left.
                    if (ModuleConfig.getOnlineModule("configuration/position") == "1")
                        strPosition = "right";

                    // distance is inserted as-is as the top offset in pixels.
                    strOnlinetools.AppendLine(".onlinetools{width:124px;position:absolute;top:" + ModuleConfig.getOnlineModule("configuration/distance") + "px;" + strPosition + ":2px;border:1px solid #eaeaea;background:url(/Images/online-tools-bg.gif) #fff repeat-x bottom; padding:6px 8px;z-index:100;}");
                    strOnlinetools.AppendLine(".onlinetools .title{font-family:\"Microsoft Yahei\",Arial,Helvetica,sans-serif,\"微软雅黑\"; font-size:14px;background:url(/Images/online-tools-ico.gif) no-repeat; padding-left:26px;color:#666; border-bottom:1px solid #dfdfdf;display:block;height:26px;}");
                    strOnlinetools.AppendLine(".onlinetools ul{list-style:none;padding:8px 6px;}");
                    strOnlinetools.AppendLine(".onlinetools ul li{margin-bottom:6px;}");
                    strOnlinetools.AppendLine("</style>");
                    strOnlinetools.AppendLine("<script type=\"text/javascript\">");
                    // The script calls jQuery's $ and needs it loaded on the page. It reads the
                    // box's initial top once, then on each scroll animates top to that value plus
                    // the scroll offset, so the box follows the page. queue:false keeps the
                    // animations from stacking.
                    strOnlinetools.AppendLine("$(function () {");
                    strOnlinetools.AppendLine("var $object=$(\".onlinetools\");");
                    strOnlinetools.AppendLine("var menuYloc = parseInt($object.css(\"top\").substring(0, $object.css(\"top\").indexOf(\"px\")));");
                    strOnlinetools.AppendLine("$(window).scroll(function () {");
                    strOnlinetools.AppendLine("var offset = menuYloc + $(document).scrollTop() + \"px\";");
                    strOnlinetools.AppendLine("$object.animate({ top: offset }, { duration: 300, queue: false });");
                    strOnlinetools.AppendLine("});");
                    strOnlinetools.AppendLine("})");
                    strOnlinetools.AppendLine("</script>");

                    strOnlinetools.AppendLine("<div class=\"onlinetools\">");
                    strOnlinetools.AppendLine("<span class=\"title\">在线客服通讯</span>");
                    strOnlinetools.AppendLine("<ul>");
                    // Each row must carry typeid and account columns.
                    DataTable dt1 = EvneTro.Cache.OnlineTools.loadOnlineToolsCache();
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        strOnlinetools.AppendLine("<li>" + getOnlineID(dt1.Rows[i]["typeid"].ToString(), dt1.Rows[i]["account"].ToString()) + "</li>");
                    }
                    strOnlinetools.AppendLine("</ul>");
                    strOnlinetools.AppendLine("</div>");
                }
                return strOnlinetools.ToString();
            }
        }

        private static string getOnlineID(string typeID, string account)
        {
            // Types 1 to 5 each wrap account in a link and a status image for a different
            // messaging service.
            if (typeID == "1")
                return "<a target=\"_blank\" href=\"http://wpa.qq.com/msgrd?v=3&uin=" + account + "&site=qq&menu=yes\"><img border=\"0\" src=\"http://wpa.qq.com/pa?p=2:" + account + ":41\" alt=\"点击这里给我发消息\" title=\"点击这里给我发消息\"></a>";
            else if (typeID == "2")
                return "<a href=\"skype:" + account + "?call\" onclick=\"return skypeCheck();\"><img src=\"http://mystatus.skype.com/smallclassic/" + account + "\" style=\"border:none;\" alt=\"Call me!\" /></a>";
            else if (typeID == "3")
                return "<a href=\"msnim:chat?contact=" + account + "\"><IMG  alt=\"Msn交流\" src=\"/Images/msn-ico.gif\" align=\"Middle\" border=\"0\"></a>";
            else if (typeID == "4")
                return "<a target=\"_blank\" href=\"http://www.taobao.com/webww/ww.php?ver=3&touid=" + account + "&siteid=cntaobao&status=1&charset=utf-8\"><img border=\"0\" src=\"http://amos.alicdn.com/realonline.aw?v=2&uid=" + account + "&site=cntaobao&s=1&charset=utf-8\" alt=\"点击这里给我发消息\" /></a>";
            else if (typeID == "5")
                return "<a target=\"_blank\" href=\"http://amos.im.alisoft.com/msg.aw?v=2&uid=" + account + "&site=cntaobao&s=1&charset=utf-8\" ><img border=\"0\" src=\"http://amos.im.alisoft.com/online.aw?v=2&uid=" + account + "&site=cntaobao&s=1&charset=utf-8\" alt=\"有事点这里\" /></a>";
            else if (typeID == "6")
                return account;
            // Type 6 returns the account text itself as the markup. Any other typeid gives an
            // empty string, which still yields an empty list item.
            return "";
        }
        #endregion
    }
}
