<%@ WebService Language="C#" Class="Service.Web.GetKnowledge" %>
// Stand-in for the maker's knowledge base: the articles listed in App_Data/Knowledge.xml.
using System.Data;
using System.Web.Services;

namespace Service.Web
{
    public class GetKnowledge : WebService
    {
        [WebMethod]
        public DataTable loadKnowledge()
        {
            return VendorData.Rows("Knowledge", null, null);
        }
    }
}
