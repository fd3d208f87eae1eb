/*
 * Runs the SQL text posted in sql_text through Advert.QuerySQL. It keeps both the text and the
 * resulting table in public fields, so the page can show the query again beside its rows.
 */
using EvneTro.Common;
using EvneTro.Data;
using System.Data;

namespace EvneTro.ManageCode
{
    public class Data_SqlQuery : _Quote
    {
        public string _sql = string.Empty;
        public DataTable _sqlDat = new DataTable();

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
            _sqlDat = Advert.QuerySQL(Utils.getFormString("sql_text"));
        }

    }
}
