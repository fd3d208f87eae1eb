/*
 * Edits the online tools module settings. On load, the on/off flag, position and distance are read
 * through ModuleConfig.getOnlineModule. On post, the form values are written to
 * ~/XmlConfig/ModuleOnlineTools.config, logged and confirmed with a message.
 */
using System.Web;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Module_OnlineTools : _Quote
    {
        public bool _isuse = false;
        public int _position = 0;
        public int _distance = 0;

        protected override void Page_OnLoad()
        {
            loadModuleOnlineToolsData();
        }

        protected override void Page_OnPost()
        {
            setModuleOnlineToolsData();
        }

        /// <summary>
        /// 提交修改
        /// </summary>
        private void setModuleOnlineToolsData()
        {
            XMLWriter xwrite = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleOnlineTools.config"));
            xwrite.SetXmlNodeValue("configuration/isuse", Utils.getFormString("isuse_chk") == "" ? "0" : "1");
            int position, distance;
            // Position and distance are written only when the submitted text parses as an integer.
            // Otherwise the stored value is left as it was; for example, an empty field or 12px
            // skips the write.
            if (int.TryParse(Utils.getFormString("position_chk"), out position))
                xwrite.SetXmlNodeValue("configuration/position", position.ToString());
            if (int.TryParse(Utils.getFormString("distance_chk"), out distance))
                xwrite.SetXmlNodeValue("configuration/distance", distance.ToString());

            UserControl.addUserLog(2, "更新模型配置-在线通讯模型",false);
            Jump.intoMsg(1, "更新成功!", "已成功更新模型配置");
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void loadModuleOnlineToolsData()
        {
            // Only the exact value 1 counts as enabled, whereas the member module treats anything
            // but 0 as enabled.
            _isuse = (ModuleConfig.getOnlineModule("configuration/isuse") == "1" ? true : false);
            _position = int.Parse(ModuleConfig.getOnlineModule("configuration/position"));
            _distance = int.Parse(ModuleConfig.getOnlineModule("configuration/distance"));
        }


    }
}
