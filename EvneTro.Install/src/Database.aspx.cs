using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Common;
 

namespace EvneTro.Install
{
    /// <summary>
    /// 导入
    /// </summary>
    public partial class Database : System.Web.UI.Page
    { 
        /// <summary>
        /// 页面Load
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
        }
    }
}
