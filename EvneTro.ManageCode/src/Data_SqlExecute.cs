/*
 * Admin page that runs the statement posted in the sql_text form field through Advert.ComplexSQL.
 * It keeps the posted text in _sql for the page to show again and stores the returned integer in
 * _retValue.
 */
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;

/*
 * 这里汇集了所有"SQL查询执行器"的程序代码
 * 
*/

namespace EvneTro.ManageCode
{
    #region SQL执行器页面
    public class Data_SqlExecute : _Quote
    {
        public string _sql = string.Empty;
        public int _retValue = 0;

        protected override void Page_OnLoad()
        {
        }

        protected override void Page_OnPost()
        {
            SqlQuery();
        }

        protected void SqlQuery()
        {
            _sql = Utils.getFormString("sql_text");
            // The form field is read a second time here rather than reusing _sql, but both reads
            // give the same posted value.
            _retValue = EvneTro.Data.Advert.ComplexSQL(Utils.getFormString("sql_text"));
        }

    }
    #endregion

}
