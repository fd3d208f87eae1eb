/*
 * Backs the admin home page. A reset=yes query value restarts the web application, and
 * getSystemInfo returns one server or product detail for each field key, for display.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using EvneTro.CoreCalls;
using System.Diagnostics;
using EvneTro.Common;

namespace EvneTro.ManageCode
{
    public class Home : _Quote
    {
        protected override void Page_OnLoad()
        {
            if (Utils.getQueryString("reset") == "yes")
            {
                resetApplications();
            }
        }

        protected override void Page_OnPost()
        {
        }



        public void resetApplications()
        {
            // UnloadAppDomain shuts down the ASP.NET application domain, so the next request
            // starts the application afresh with its in-memory state rebuilt.
            HttpRuntime.UnloadAppDomain();
            Jump.intoMsg(1, "已成功终止程序并重启!", "成功重启了应用程序，所有数据已被重新初始化。");
        }

        /// <summary>
        /// 获取对应系统参数
        /// </summary>
        /// <returns></returns>
        public string getSystemInfo(string field)
        {
            StringBuilder sb = new StringBuilder();
            // A field key that matches no case returns an empty string.
            switch (field)
            {
                case "database":
                    sb.Append(RenroraProduct.getProductDataBase());
                    break;
                case "soft":
                    sb.Append(RenroraProduct.getProductEdition());
                    break;
                case "iis":
                    sb.Append(Probe.GetIIS());
                    break;
                case "net":
                    sb.Append(Probe.GetNetFramework());
                    break;
                case "os":
                    sb.Append(Probe.GetServerSystemCheck());
                    break;
                case "occpuyram":
                    // This reports the peak working set of the worker process, not its current
                    // memory use, formatted by Utils.FormatLength.
                    sb.Append(Utils.FormatLength(Process.GetCurrentProcess().PeakWorkingSet64));
                    break;
                case "serveripDwy":
                    EvneTro.Common.IpUtils.IPScaner scn = new EvneTro.Common.IpUtils.IPScaner();
                    // The result is the server IP followed, in parentheses, by the location that
                    // IPScaner returns for that IP.
                    sb.Append(Probe.GetServerIP() + "(" + scn.IPLocation(Probe.GetServerIP()) + ")");
                    break;
            }
            return sb.ToString();
        }
    }
}
