/*
 * Reads the first row of the cached company table and exposes it as a string dictionary and as one
 * static property per field. Each property calls getCompany again, which reloads the cache table
 * and rebuilds the whole dictionary, so reading several properties repeats that work. Seat and
 * industry values go through GetXmlData before they are stored, while the other columns keep their
 * ToString text. Both branches add the same ten keys, so a property lookup finds its key whether
 * or not the table has rows.
 */
using System.Collections.Generic;
using System.Data;
using EvneTro.Cache;

namespace EvneTro.CoreCalls
{
    public class GetCompany
    {
        /// <summary>		
        /// 获得公司名称	
        /// </summary>>
        public static string corpName
        {
            get { return getCompany()["name"].ToString(); }
        }
        /// <summary>		
        /// 获得公司电话	
        /// </summary>>
        public static string corpTel
        {
            get { return getCompany()["tel"].ToString(); }
        }
        /// <summary>		
        /// 获得公司传真	
        /// </summary>>
        public static string corpFox
        {
            get { return getCompany()["fox"].ToString(); }
        }
        /// <summary>		
        /// 获得公司电邮	
        /// </summary>>
        public static string corpEmail
        {
            get { return getCompany()["email"].ToString(); }

        }
        /// <summary>		
        /// 获得公司地址	
        /// </summary>>
        public static string corpSeat
        {
            get { return getCompany()["seat"].ToString(); }
        }
        /// <summary>		
        /// 获得公司地址	
        /// </summary>>
        public static string corpAddress
        {
            get { return getCompany()["address"].ToString(); }
        }
        /// <summary>		
        /// 获得公司行业	
        /// </summary>>
        public static string corpIndustry
        {
            get { return getCompany()["industry"].ToString(); }
        }
        /// <summary>		
        /// 获得公司简介	
        /// </summary>>
        public static string corpInfo
        {
            get { return getCompany()["info"].ToString(); }
        }
        /// <summary>		
        /// 获得交易条款内容	
        /// </summary>>
        public static string corpDeal
        {
            get { return getCompany()["deal"].ToString(); }
        }
        /// <summary>
        /// 返回公司信息
        /// </summary>
        public static Dictionary<string, string> getCompany()
        {
            // Each call returns a new dictionary, so a caller that changes it does not affect
            // later reads.
            DataTable tmp = Company.loadCompanyCache();
            Dictionary<string, string> aa = new Dictionary<string, string>();
            // Only row 0 is used, and any further rows are ignored.
            if (tmp.Rows.Count > 0)
            {
                aa.Add("id", tmp.Rows[0]["id"].ToString());

                aa.Add("name", tmp.Rows[0]["name"].ToString());

                aa.Add("tel", tmp.Rows[0]["tel"].ToString());

                aa.Add("fox", tmp.Rows[0]["fox"].ToString());

                aa.Add("email", tmp.Rows[0]["email"].ToString());

                // The stored seat value is replaced by whatever GetXmlData.getSeat returns for it,
                // so corpSeat differs from the raw column while corpAddress does not.
                aa.Add("seat", GetXmlData.getSeat(tmp.Rows[0]["seat"].ToString()));

                aa.Add("address", tmp.Rows[0]["address"].ToString());

                // Industry is translated the same way through GetXmlData.getIndustry before
                // corpIndustry can read it.
                aa.Add("industry", GetXmlData.getIndustry(tmp.Rows[0]["industry"].ToString()));

                aa.Add("info", tmp.Rows[0]["info"].ToString());

                aa.Add("deal", tmp.Rows[0]["deal"].ToString());
            }
            else
            {
                // With an empty table every key still gets an empty value, so the getters above
                // return "" instead of throwing KeyNotFoundException.
                aa.Add("id", "");

                aa.Add("name", "");

                aa.Add("tel", "");

                aa.Add("fox", "");

                aa.Add("email", "");

                aa.Add("seat", "");

                aa.Add("address", "");

                aa.Add("industry", "");

                aa.Add("info", "");

                aa.Add("deal", "");
            }
            return aa;
        }
    }
}
