/*
 * Data access for the Bottom table. Each method delegates to _TableQuery with the table name fixed
 * to "Bottom", and only Add, Update and GetModel know the columns, mapping between
 * EvneTro.Model.Bottom and a row. Add and the single-column Amend return the ReturnInfo from
 * _TableQuery, while Update reduces it to IsSuccessed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Common;

namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:Bottom（底部链接）
    /// </summary>
    public class Bottom
    {
        public static int GetMax(string Field, string strWhere)
        {
            return _TableQuery.GetMax("Bottom", Field, strWhere);
        }

        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            return _TableQuery.GetPrev("Bottom", Field, objectId, strWhere);
        }

        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            return _TableQuery.GetNext("Bottom", Field, objectId, strWhere);
        }

        public static ReturnInfo Add(EvneTro.Model.Bottom model)
        {
            // One parameter per inserted column, in the same order as the column list of the
            // insert below; id is not inserted.
            SqlParameter[] parameters = {
                    new SqlParameter("@name", SqlDbType.NVarChar, 200) { Value = model.name },
                    new SqlParameter("@url", SqlDbType.NVarChar, 800) { Value = model.url },
                    new SqlParameter("@target", SqlDbType.Bit, 1) { Value = model.target },
                    new SqlParameter("@orderid", SqlDbType.Int, 4) { Value = model.orderid },
                    new SqlParameter("@addtime", SqlDbType.DateTime) { Value = model.addtime },
                    new SqlParameter("@updatetime", SqlDbType.DateTime) { Value = model.updatetime } };
            return _TableQuery.Add("insert into [Bottom](name,url,target,orderid,addtime,updatetime) values (@name,@url,@target,@orderid,@addtime,@updatetime)", parameters);
        }

        public static bool Update(EvneTro.Model.Bottom model)
        {
            // Writes all six editable columns back to the row with model.id; the two arrays pair
            // names with values by position, so they must stay in step.
            return _TableQuery.Amend("Bottom", model.id, new string[] { "name", "url", "target", "orderid", "addtime", "updatetime" },
                new object[] { model.name, model.url, model.target, model.orderid, model.addtime, model.updatetime }).IsSuccessed;
        }

        public static bool DeleData(string strWhere)
        {
            return _TableQuery.DeleData("Bottom", strWhere);
        }

        public static EvneTro.Model.Bottom GetModel(string Field, int id)
        {
            DataRow row = _TableQuery.GetRow("Bottom", Field, id);
            if (row == null)
            {
                return null;
            }
            EvneTro.Model.Bottom model = new EvneTro.Model.Bottom();
            model.id = _TableQuery.ToInt(row["id"]);
            model.name = row["name"].ToString();
            model.url = row["url"].ToString();
            // The bit column reads back through ToString as "True" or "False", so only "True" sets
            // target, and a NULL gives "" and therefore false.
            model.target = row["target"].ToString() == "True";
            model.orderid = _TableQuery.ToInt(row["orderid"]);
            model.addtime = _TableQuery.ToDate(row["addtime"]);
            model.updatetime = _TableQuery.ToDate(row["updatetime"]);
            return model;
        }

        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            return _TableQuery.GetList("Bottom", Top, strWhere, filedOrder);
        }

        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            // Changes one column; columnName is passed as given, so it must name a real column of
            // Bottom.
            return _TableQuery.Amend("Bottom", id, new string[] { columnName }, new object[] { value });
        }

        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, out int recordCount)
        {
            // recordCount is out here but ref in _TableQuery.GetList, so it is set before the
            // call; the caller receives whatever that call leaves in it.
            recordCount = 0;
            return _TableQuery.GetList("Bottom", PageSize, PageIndex, strWhere, Order, Row, ref recordCount);
        }
    }
}
