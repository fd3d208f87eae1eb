/*
 * Reads and writes the picture-module settings. On load, loadModulePicData reads the list count,
 * review count, two on/off flags and two ordering choices through ModuleConfig into public fields.
 * getPicModuleValue returns one of the named sub-items on demand. On post, setModulePageData
 * writes the same settings and twenty item names into ~/XmlConfig/ModulePic.config through
 * XMLWriter, logs the change and shows a success message.
 */
using System;
using System.Web;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Module_Pic : _Quote
    {
        public string _listcount = string.Empty;
        public string _reviewcount = string.Empty;
        public bool _isreview = false;
        public bool _isclick = false;
        public string _listorder = string.Empty;
        public string _listattributeorder = string.Empty;

        protected override void Page_OnLoad()
        {
            loadModulePicData();
        }

        protected override void Page_OnPost()
        {
            setModulePageData();
        }

        #region 设置数据

        private void setModulePageData()
        {
            XMLWriter xml = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModulePic.config"));
            xml.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xml.SetXmlNodeValue("configuration/reviewcount", Utils.getFormString("reviewcount_txt"));
            // A checkbox that posts anything stores "1". An empty value stores "0".
            xml.SetXmlNodeValue("configuration/isreview", Utils.getFormString("isreview_chk") == "" ? "0" : "1");
            xml.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            xml.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            xml.SetXmlNodeValue("configuration/listattributeorder", Utils.getFormString("listattributeorder_select"));


            // Runs for items 1 through 20. An empty name is stored as the fixed text 未命名, so no
            // item node is left blank.
            for (int i = 1; i < 21; i++)
            {
                if (Utils.getFormString("item" + i + "_text") != "")
                {
                    xml.SetXmlNodeValue("configuration/item" + i, Utils.getFormString("item" + i + "_text"));
                }
                else
                {
                    xml.SetXmlNodeValue("configuration/item" + i, "未命名");
                }
            }
            UserControl.addUserLog(2, "更新模型配置-图册模型配置");
            Jump.intoMsg(1, "更新成功!", "已成功更新模型配置");
        }

        #endregion

        #region 图片模型配置
        /// <summary>
        /// 图片模型配置
        /// </summary>
        private void loadModulePicData()
        {
            _listcount = ModuleConfig.getPicModule("configuration/listcount");
            _reviewcount = ModuleConfig.getPicModule("configuration/reviewcount");
            // Only a stored "0" reads as off. Any other value, including an empty one, reads as
            // on.
            _isreview = ModuleConfig.getPicModule("configuration/isreview") == "0" ? false : true;
            _isclick = ModuleConfig.getPicModule("configuration/isclick") == "0" ? false : true;
            _listorder = ModuleConfig.getPicModule("configuration/listorder");
            _listattributeorder = ModuleConfig.getPicModule("configuration/listattributeorder");
        }

        /// <summary>
        /// 图片模型多文本子项值
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public string getPicModuleValue(int i)
        {
            // For example, i = 3 reads key "item3", with surrounding whitespace trimmed.
            return ModuleConfig.getPicModuleItem["item" + i].Trim();
        }
        #endregion
    }
}
