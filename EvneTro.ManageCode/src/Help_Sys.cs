/*
 * Exposes getSystemInfo so the page can fetch system details by key. Both overrides are empty.
 */
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Data;
using System.Diagnostics;
using System.Text;
namespace EvneTro.ManageCode
{
    public class Help_Sys : _Quote
	{
		protected override void Page_OnLoad()
		{
			
		}
		protected override void Page_OnPost()
		{ 
		}
		/// <summary>
		/// 获取系统信息
		/// field：database=数据库装置版本、soft=程序版本、iis=IIS版本、net=NET版本、serveripDwy=服务器IP
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public string getSystemInfo(string field)
		{
			StringBuilder str = new StringBuilder();
			// Besides the keys in the summary, the switch also answers "os" and "occpuyram". An
			// unknown key falls through and returns an empty string.
			switch (field)
			{
				case "database":
					str.Append(RenroraProduct.getProductDataBase());
					break;
				case "soft":
					str.Append(RenroraProduct.getProductEdition());
					break;
				case "iis":
					str.Append(Common.Probe.GetIIS());
					break;
				case "net":
					str.Append(Common.Probe.GetNetFramework());
					break;
				case "os":
					str.Append(Common.Probe.GetServerSystemCheck());
					break;
				case "occpuyram":
					// PeakWorkingSet64 is the current process's peak physical memory in bytes,
					// which is passed to Utils.FormatLength for display.
					str.Append(Utils.FormatLength(System.Diagnostics.Process.GetCurrentProcess().PeakWorkingSet64));
					break;
				case "serveripDwy":
					Common.IpUtils.IPScaner ips = new Common.IpUtils.IPScaner();
					// Returns the server IP followed by its IPScaner location lookup in
					// parentheses.
					str.Append(Common.Probe.GetServerIP() + "(" + ips.IPLocation(Common.Probe.GetServerIP()) + ")");
					break;

			}

			return str.ToString();
		}
	}
}
