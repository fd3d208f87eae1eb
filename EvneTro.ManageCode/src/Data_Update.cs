/*
 * Page class with empty load and post handlers, adding no behavior to its _Quote base.
 */
using System.Web;
using EvneTro.Common;
using EvneTro.Model;
using EvneTro.CoreCalls;
namespace EvneTro.ManageCode
{
    public class Data_Update : _Quote
    {
        protected override void Page_OnLoad()
        {
        }

        protected override void Page_OnPost()
        {
        }
    }
}
