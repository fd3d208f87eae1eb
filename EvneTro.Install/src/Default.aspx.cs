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
    /// 数据库页
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        //页面开始执行
        protected override void OnLoad(EventArgs e)
        {
        }
    }
}
