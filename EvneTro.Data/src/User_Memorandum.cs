using System;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Common;

namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:User_Memorandum（后台帐户的备忘录）
    /// </summary>
    public class User_Memorandum
    {
        /// <summary>
        /// Values go in as parameters; content uses the legacy Text type, so unlike nvarchar fields
        /// it carries no declared length limit.
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.User_Memorandum model)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@content", SqlDbType.Text) { Value = model.content },
                    new SqlParameter("@userid", SqlDbType.Int, 4) { Value = model.userid },
                    new SqlParameter("@addtime", SqlDbType.DateTime) { Value = model.addtime },
                    new SqlParameter("@updatetime", SqlDbType.DateTime) { Value = model.updatetime } };
            return _TableQuery.Add("insert into [User_Memorandum](content,userid,addtime,updatetime) values (@content,@userid,@addtime,@updatetime)", parameters);
        }

        /// <summary>
        /// strWhere is passed through unchanged, so the caller supplies the complete delete
        /// condition.
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            return _TableQuery.DeleData("User_Memorandum", strWhere);
        }

        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            return _TableQuery.GetList("User_Memorandum", Top, strWhere, filedOrder);
        }
    }
}
