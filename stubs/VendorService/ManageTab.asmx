<%@ WebService Language="C#" Class="Service.Web.ManageTab" %>
// Stand-in for the maker's news tabs on the back office's home page: the rows of App_Data/ManageTab.xml for one tab (typeid 1-6).
using System.Data;
using System.Web.Services;

namespace Service.Web
{
    public class ManageTab : WebService
    {
        [WebMethod]
        public DataTable getManageTabInfo(string typeid)
        {
            return VendorData.Rows("ManageTab", "typeid", typeid);
        }
    }
}
