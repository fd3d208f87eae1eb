<%@ WebService Language="C#" Class="Service.Web.InstallStatisUser" %>
// Stand-in for the maker's install statistics service: records each install it is told of in App_Data/InstallStatisUser.txt.
using System.Web.Services;

namespace Service.Web
{
    public class InstallStatisUser : WebService
    {
        [WebMethod]
        public bool setInstallUser(string product, string host, string realname, string email, string phone, string browser, string ip, string os)
        {
            VendorData.Record("InstallStatisUser", product, host, realname, email, phone, browser, ip, os);
            return true;
        }
    }
}
