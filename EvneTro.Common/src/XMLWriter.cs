/*
 * Wraps one XML file held in memory and writes it back after each change. The constructor hooks
 * the document's change events, so an edit made through any node saves the file at once, including
 * edits to nodes handed out by GetXmlChildNodes; SetXmlNodeValue turns _saving off while it makes
 * several changes and then saves once.
 */
using System.Xml;

namespace EvneTro.Common
{
    /// <summary>
    /// XML 配置文件读写。文档的任何改动都立即写回文件：
    /// SetXmlNodeValue 改值后保存，GetXmlChildNodes 取出的节点被调用方改动时也随即保存。
    /// </summary>
    public class XMLWriter
    {
        private readonly string _path;
        private readonly XmlDocument _doc = new XmlDocument();
        /// <summary>
        /// True except during SetXmlNodeValue; while it is false, change events do not save.
        /// </summary>
        private bool _saving = true;

        public XMLWriter(string path)
        {
            _path = FileHelper.fixPath(path);
            // Keeps the file's original spacing and line breaks when it is saved again.
            _doc.PreserveWhitespace = true;
            _doc.Load(_path);
            _doc.NodeChanged += onChanged;
            _doc.NodeInserted += onChanged;
            _doc.NodeRemoved += onChanged;
        }

        private void onChanged(object sender, XmlNodeChangedEventArgs e)
        {
            if (_saving)
                _doc.Save(_path);
        }

        /// <summary>
        /// 节点文本，节点不存在时返回 ""
        /// </summary>
        public string GetXmlNodeValue(string xpath)
        {
            XmlNode node = _doc.SelectSingleNode(xpath);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// 设置节点文本并保存；路径上缺少的元素（如 configuration/item5）逐级创建
        /// </summary>
        public void SetXmlNodeValue(string xpath, string value)
        {
            _saving = false;
            try
            {
                XmlNode node = _doc.SelectSingleNode(xpath);
                if (node == null)
                {
                    node = _doc;
                    // Each path step is looked up as a child name under the current node and
                    // appended if absent, e.g. "configuration/item5" with only configuration
                    // present creates item5 beneath it; this suits plain element-name paths.
                    foreach (string name in xpath.Trim('/').Split('/'))
                    {
                        XmlNode child = node.SelectSingleNode(name);
                        if (child == null)
                            child = node.AppendChild(_doc.CreateElement(name));
                        node = child;
                    }
                }
                node.InnerText = value ?? "";
            }
            finally
            {
                // Restored in finally so that a failed edit does not leave saving switched off.
                _saving = true;
            }
            _doc.Save(_path);
        }

        /// <summary>
        /// 节点的子节点列表，节点不存在时返回 null
        /// </summary>
        public XmlNodeList GetXmlChildNodes(string xpath)
        {
            XmlNode node = _doc.SelectSingleNode(xpath);
            return node == null ? null : node.ChildNodes;
        }
    }
}
