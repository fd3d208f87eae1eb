/*
 * Edits the image watermark settings. On load, the current values come from the Watermark class's
 * static fields. On post, each form field is written to its node in XmlConfig/Watermark.config
 * through one XMLWriter, and then a log entry and a success message follow.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.CoreCalls;
using EvneTro.Common;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Site_Watermark : _Quote
    {
        public string _switch = string.Empty;
        public string _type = string.Empty;
        public string _text = string.Empty;
        public string _size = string.Empty;
        public string _png = string.Empty;
        public string _alpha = string.Empty;
        public string _location = string.Empty;
        public string _sWidth = string.Empty;
        public string _sHeight = string.Empty;
        public string _sType = string.Empty;


        protected override void Page_OnLoad()
        {
            this.loadWatermarkData();
        }

        protected override void Page_OnPost()
        {
            this.setWatermarkData();
        }

        void setWatermarkData()
        {
            XMLWriter xwriter = new XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/Watermark.config"));
            // switch stores 1 for any posted checkbox value and 0 when the box is unchecked. The
            // other nodes take the posted text as it is.
            xwriter.SetXmlNodeValue("configuration/switch", Utils.getFormString("switch_chk") == "" ? "0" : "1");
            xwriter.SetXmlNodeValue("configuration/type", Utils.getFormString("type_select"));
            xwriter.SetXmlNodeValue("configuration/png", Utils.getFormString("png_txt"));
            // This input is read under the plain name location, without the _txt or _select suffix
            // the other inputs use.
            xwriter.SetXmlNodeValue("configuration/location", Utils.getFormString("location"));
            xwriter.SetXmlNodeValue("configuration/text", Utils.getFormString("text_txt"));
            xwriter.SetXmlNodeValue("configuration/alpha", Utils.getFormString("alpha_select"));
            xwriter.SetXmlNodeValue("configuration/size", Utils.getFormString("size_select"));
            xwriter.SetXmlNodeValue("configuration/swidth", Utils.getFormString("swidth_txt"));
            xwriter.SetXmlNodeValue("configuration/sheight", Utils.getFormString("sheight_txt"));
            xwriter.SetXmlNodeValue("configuration/stype", Utils.getFormString("stype_select"));
            UserControl.addUserLog(2, "更新站点配置-水印设置");
            Jump.intoMsg(1, "更新成功!", "已成功更新水印设置");
        }

        void loadWatermarkData()
        {
            // The page's field names differ in case from Watermark's for the size settings:
            // _sWidth comes from _swidth, _sHeight from _sheight and _sType from _stype.
            _switch = Watermark._switch;
            _type = Watermark._type;
            _text = Watermark._text;
            _size = Watermark._size;
            _alpha = Watermark._alpha;
            _png = Watermark._png;
            _location = Watermark._location;
            _sWidth = Watermark._swidth;
            _sHeight = Watermark._sheight;
            _sType = Watermark._stype;
        }
    }
}
