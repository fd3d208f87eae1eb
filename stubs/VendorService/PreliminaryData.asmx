<%@ WebService Language="C#" Class="Service.Web.PreliminaryData" %>
// Stand-in for the maker's sample data: the rows of App_Data/PreliminaryData.xml for one module (moduleid 1-8).
using System.Data;
using System.Web.Services;

namespace Service.Web
{
    public class PreliminaryData : WebService
    {
        [WebMethod]
        public DataTable getPreliminaryData(string moduleid)
        {
            return VendorData.Rows("PreliminaryData", "moduleid", moduleid);
        }
    }
}
