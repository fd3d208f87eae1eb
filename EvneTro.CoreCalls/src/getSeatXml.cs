/*
 * Looks up a province, city or district name by id in XML files under XmlData at the site root.
 * Each call loads its file from disk, with XmlResolver set to null so that no external resources
 * are fetched. The three methods walk the direct children of the root element and compare each
 * child's ID attribute text exactly with the id given. Every matching name is appended, so
 * duplicates come back joined together and a missing id gives "". Each child of the root must
 * carry both an ID attribute and the name attribute the method reads.
 */
using System.Text;
using System.Xml;
using EvneTro.Common;

namespace EvneTro.CoreCalls
{
    public class getSeatXml
    {
        /// <summary>
        /// 获得对应省的名称
        /// </summary>
        /// <param name="id">省ID</param>
        /// <returns>省名称</returns>
        public static string getProvinces(string id)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Utils.getRootPath() + "XmlData\\Provinces.xml");
            // SelectSingleNode returns null when the root element is not Provinces, and the loop
            // below then fails.
            XmlNode node = doc.SelectSingleNode("/Provinces");
            StringBuilder builder = new StringBuilder();
            
            //遍历所有节点
            foreach (XmlNode NodeItem in node.ChildNodes)
            {
                // The comparison is case-sensitive and has no trimming, so "01" does not match
                // "1".
                if (NodeItem.Attributes["ID"].InnerXml.ToString() == id)
                {
                    builder.Append(NodeItem.Attributes["ProvinceName"].InnerXml.ToString());
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获得对应市的名称
        /// </summary>
        /// <param name="id">市ID</param>
        /// <returns>市名称</returns>
        public static string getCities(string id)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Utils.getRootPath() + "XmlData\\Cities.xml");
            XmlNode node = doc.SelectSingleNode("/Cities");
            StringBuilder builder = new StringBuilder();

            //遍历所有节点
            foreach (XmlNode NodeItem in node.ChildNodes)
            {
                // Same exact match as getProvinces, but against Cities.xml, appending the CityName
                // attribute.
                if (NodeItem.Attributes["ID"].InnerXml.ToString() == id)
                {
                    builder.Append(NodeItem.Attributes["CityName"].InnerXml.ToString());
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获得对应区县的名称
        /// </summary>
        /// <param name="id">区县ID</param>
        /// <returns>区县名称</returns>
        public static string getDistricts(string id)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Utils.getRootPath() + "XmlData\\Districts.xml");
            XmlNode node = doc.SelectSingleNode("/Districts");
            StringBuilder builder = new StringBuilder();

            //遍历所有节点
            foreach (XmlNode NodeItem in node.ChildNodes)
            {
                // Districts.xml follows the same pattern, and every matching child's DistrictName
                // is appended.
                if (NodeItem.Attributes["ID"].InnerXml.ToString() == id)
                {
                    builder.Append(NodeItem.Attributes["DistrictName"].InnerXml.ToString());
                }
            }
            return builder.ToString();
        }
    }
}
