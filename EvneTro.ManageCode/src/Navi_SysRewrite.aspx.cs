/*
 * Edits the custom URL rewrite rules stored in XmlConfig/UrlRewrite.config as reg/page attribute
 * pairs. sysUrlRewrite reads every element with a reg attribute into a dictionary. getDefault
 * flattens that dictionary for the page into reg#page pairs, each followed by a comma. On post,
 * the same flattened format comes back in postData_hide. setNaviRewriteData rewrites the whole
 * file from it, logs the change and refreshes the URL rewrite cache.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Collections.Generic;
using System.Text;

using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Model;
using EvneTro.Data;
using EvneTro.Cache;

namespace EvneTro.ManageCode
{
    public class Navi_SysRewrite : _Quote
    {
        public string getDefault()
        {
            string _returnValue = string.Empty;
            // Each pair ends with a comma, so two rules a→b and c→d give a#b,c#d, which is the
            // format setNaviRewriteData splits apart.
            foreach (KeyValuePair<string, string> kvp in sysUrlRewrite)
            {
                _returnValue += kvp.Key + "#" + kvp.Value + ",";
            }
            return _returnValue;
        }
        public static Dictionary<string, string> sysUrlRewrite
        {
            get
            {
                // The file is read afresh on every access; nothing is cached here.
                Dictionary<string, string> _returnDict = new Dictionary<string, string>();
                string _userre = string.Empty;
                string _userpage = string.Empty;
                XmlTextReader reader = new XmlTextReader(Utils.getRootPath() + "/XmlConfig/UrlRewrite.config");
                // Clearing XmlResolver stops the reader from resolving external resources such as
                // a DTD.
                reader.XmlResolver = null;
                _userpage = string.Empty;
                while (reader.Read())
                {
                    // GetAttribute returns null on nodes without that attribute, so elements
                    // lacking reg are skipped.
                    _userre = reader.GetAttribute("reg");
                    _userpage = reader.GetAttribute("page");
                    if (!String.IsNullOrEmpty(_userre) && !String.IsNullOrEmpty(_userre))
                    {
                        // A reg value that appears twice makes Dictionary.Add throw.
                        _returnDict.Add(_userre, _userpage);
                    }
                }
                reader.Close();
                return _returnDict;
            }
        }
        protected override void Page_OnLoad()
        {
        }
        protected override void Page_OnPost()
        {
            setNaviRewriteData();
        }
        private void setNaviRewriteData()
        {
            string _allset = Utils.getFormString("postData_hide");

            StringBuilder _rew = new StringBuilder();
            _rew.AppendLine("<?xml version=\"1.0\"?>");
            _rew.AppendLine("<configuration>");
            // The trailing comma leaves an empty last piece, so the loop stops one short of the
            // split length. For example, a#b,c#d, splits into three pieces and writes two rules.
            for (int i = 0; i < _allset.Split(',').Length - 1; i++)
            {
                // Both values are escaped for XML; a piece without "#" throws here.
                _rew.AppendLine("<suffix reg=\"" + System.Security.SecurityElement.Escape(_allset.Split(',')[i].Split('#')[0]) + "\" page=\"" + System.Security.SecurityElement.Escape(_allset.Split(',')[i].Split('#')[1]) + "\" />");
            }
            _rew.AppendLine("</configuration>");
            // The whole file is replaced, so any rule left out of the posted data is removed.
            FileHelper.WriteFile(Utils.getRootPath() + "XmlConfig\\" + "UrlRewrite.config", _rew.ToString());
            CoreCalls.UserControl.addUserLog(2, "编辑了自定义Url", false);
            EvneTro.Cache.UrlRewrite.setUpdateUrlRewriteCache();
            Jump.intoMsg(Jump.EnumMessage.message_ok, "更新成功!", "已成功定义Url");



        }
    }
}
