using System.Data;
using EvneTro.DBUtility;

namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:Advert；后台的 SQL 查询与执行页经由此类执行输入的语句
    /// </summary>
    public class Advert
    {
        /// <summary>
        /// 执行sql语句，返回影响的记录数
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            return DbHelperSQL.ExecuteSql(strQuery);
        }

        /// <summary>
        /// 执行sql语句查询数据
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            return DbHelperSQL.Query(strQuery);
        }
    }
}
