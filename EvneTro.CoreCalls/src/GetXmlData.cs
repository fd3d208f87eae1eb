/*
 * Turns comma-separated codes into display names by looking each code up in XML data files under
 * the application root. getSeat resolves up to three levels from Provinces.xml, Cities.xml and
 * Districts.xml; getIndustry resolves up to two from Industry.xml and IndustrySub.xml. Each level
 * loads its own file from disk on every call, and the names found are joined with no separator.
 */
using System;
using System.Xml;
using EvneTro.Data;
using EvneTro.Common;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 解析各种XML文件
    /// </summary>
    public class GetXmlData
    {
        /// <summary>
        /// 取地区代码对应地区值
        /// </summary>
        /// <param name="str">地区代码</param>
        public static string getSeat(string str)
        { 
            string s=str;
            // Split always returns at least one element, so the first-level lookup runs for any
            // non-null input, and codes past the third are ignored. For "a,b,c" the three files
            // are searched for IDs a, b and c in turn.
            string[] seat=s.Split(',');
            System.Text.StringBuilder name_seat=new System.Text.StringBuilder();
            if (seat.Length > 0)
            {                
                XmlDocument xmldoc = new XmlDocument();
                // Clearing the resolver keeps Load from fetching external resources, such as DTDs
                // or entities, that the data file might reference.
                xmldoc.XmlResolver = null;
                xmldoc.Load(Utils.getRootPath() + "XmlData\\Provinces.xml");
                XmlNode xmlNode = xmldoc.SelectSingleNode("/Provinces");
                foreach (XmlNode child in xmlNode
                .ChildNodes)
                {
                    // Matching is an exact, case-sensitive string comparison on the ID attribute,
                    // and each child must carry that attribute. Every matching child appends its
                    // name, not just the first one.
                    if (child.Attributes["ID"].InnerXml.ToString() == seat[0])
                    {

                        name_seat.Append(child.Attributes["ProvinceName"].InnerXml.ToString());
                    }
                } 
            }
            // Each level is looked up on its own, so a city ID is not checked against the province
            // found; an unknown code simply adds nothing.
            if (seat.Length > 1)
            {
                XmlDocument xmldoc1 = new XmlDocument();
                xmldoc1.XmlResolver = null;
                xmldoc1.Load(Utils.getRootPath() + "XmlData\\Cities.xml");
                XmlNode xmlNode1 = xmldoc1.SelectSingleNode("/Cities");
                foreach (XmlNode child in xmlNode1.ChildNodes)
                {
                    if (child.Attributes["ID"].InnerXml.ToString() == seat[1])
                    {

                        name_seat.Append(child.Attributes["CityName"].InnerXml.ToString());
                    }
                } 
            }
            if (seat.Length > 2)
            {
                XmlDocument xmldoc1 = new XmlDocument();
                xmldoc1.XmlResolver = null;
                xmldoc1.Load(Utils.getRootPath() + "XmlData\\Districts.xml");
                XmlNode xmlNode1 = xmldoc1.SelectSingleNode("/Districts");
                foreach (XmlNode child in xmlNode1.ChildNodes)
                {
                    if (child.Attributes["ID"].InnerXml.ToString() == seat[2])
                    {

                        name_seat.Append(child.Attributes["DistrictName"].InnerXml.ToString());
                    }
                } 
            }
            
            // For "a,b" with both IDs found, the result is the province name followed directly by
            // the city name; if nothing matches, the result is empty.
            return name_seat.ToString();
        }

        /// <summary>
        /// 取行业代码对应行业值
        /// </summary>
        /// <param name="str">行业代码</param>
        public static string getIndustry(string str)
        {
            string s = str;
            string[] seat = s.Split(',');
            System.Text.StringBuilder name_seat = new System.Text.StringBuilder();
            // Same scheme as getSeat with two levels and lowercase element and attribute names:
            // the first code is looked up in Industry.xml, the second in IndustrySub.xml, and any
            // later codes are ignored.
            if (seat.Length > 0)
            {                
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(Utils.getRootPath() + "XmlData\\Industry.xml");
                XmlNode xmlNode = xmldoc.SelectSingleNode("/industry");
                foreach (XmlNode child in xmlNode
                .ChildNodes)
                {
                    if (child.Attributes["id"].InnerXml.ToString() == seat[0])
                    {

                        name_seat.Append(child.Attributes["industryname"].InnerXml.ToString());
                    }
                }
               
            }
            if (seat.Length > 1)
            {
                XmlDocument xmldoc1 = new XmlDocument();
                xmldoc1.XmlResolver = null;
                xmldoc1.Load(Utils.getRootPath() + "XmlData\\IndustrySub.xml");
                XmlNode xmlNode1 = xmldoc1.SelectSingleNode("/industrysub");
                foreach (XmlNode child in xmlNode1.ChildNodes)
                {
                    if (child.Attributes["id"].InnerXml.ToString() == seat[1])
                    {

                        name_seat.Append(child.Attributes["industrysubname"].InnerXml.ToString());
                    }
                }                
            }
           return name_seat.ToString();
        }
    }
}
