/*
 * Data access for the Link table of friendly links. It has the same shape as Bottom: each method
 * delegates to _TableQuery with the table fixed to "Link", and only Add, Update and GetModel know
 * the columns, which here add intro, logourl and click. The paged GetList takes recordCount by ref
 * rather than out, so callers must initialize it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Common;

namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:Link（友情链接，logourl 为空的是文字链接）
    /// </summary>
    public class Link
    {
        public static int GetMax(string Field, string strWhere)
        {
            return _TableQuery.GetMax("Link", Field, strWhere);
        }

        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            return _TableQuery.GetPrev("Link", Field, objectId, strWhere);
        }

        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            return _TableQuery.GetNext("Link", Field, objectId, strWhere);
        }

        public static ReturnInfo Add(EvneTro.Model.Link model)
        {
            // Nine parameters in the same order as the column list of the insert; logourl is a
            // Text parameter without a size, and click is stored from the model's value.
            SqlParameter[] parameters = {
                    new SqlParameter("@name", SqlDbType.NVarChar, 200) { Value = model.name },
                    new SqlParameter("@url", SqlDbType.NVarChar, 800) { Value = model.url },
                    new SqlParameter("@intro", SqlDbType.NVarChar, 800) { Value = model.intro },
                    new SqlParameter("@target", SqlDbType.Bit, 1) { Value = model.target },
                    new SqlParameter("@logourl", SqlDbType.Text) { Value = model.logourl },
                    new SqlParameter("@orderid", SqlDbType.Int, 4) { Value = model.orderid },
                    new SqlParameter("@click", SqlDbType.Int, 4) { Value = model.click },
                    new SqlParameter("@addtime", SqlDbType.DateTime) { Value = model.addtime },
                    new SqlParameter("@updatetime", SqlDbType.DateTime) { Value = model.updatetime } };
            return _TableQuery.Add("insert into [Link](name,url,intro,target,logourl,orderid,click,addtime,updatetime) values (@name,@url,@intro,@target,@logourl,@orderid,@click,@addtime,@updatetime)", parameters);
        }

        public static bool Update(EvneTro.Model.Link model)
        {
            // Names and values pair by position; click and addtime are written too, so the model
            // must carry their current values.
            return _TableQuery.Amend("Link", model.id, new string[] { "name", "url", "intro", "target", "logourl", "orderid", "click", "addtime", "updatetime" },
                new object[] { model.name, model.url, model.intro, model.target, model.logourl, model.orderid, model.click, model.addtime, model.updatetime }).IsSuccessed;
        }

        public static bool DeleData(string strWhere)
        {
            return _TableQuery.DeleData("Link", strWhere);
        }

        public static EvneTro.Model.Link GetModel(string Field, int id)
        {
            DataRow row = _TableQuery.GetRow("Link", Field, id);
            if (row == null)
            {
                return null;
            }
            EvneTro.Model.Link model = new EvneTro.Model.Link();
            model.id = _TableQuery.ToInt(row["id"]);
            model.name = row["name"].ToString();
            model.url = row["url"].ToString();
            model.intro = row["intro"].ToString();
            // Only the string "True" maps to true; a false bit or NULL gives false.
            model.target = row["target"].ToString() == "True";
            // A NULL logourl becomes "", which per the class summary marks a text link.
            model.logourl = row["logourl"].ToString();
            model.orderid = _TableQuery.ToInt(row["orderid"]);
            model.click = _TableQuery.ToInt(row["click"]);
            model.addtime = _TableQuery.ToDate(row["addtime"]);
            model.updatetime = _TableQuery.ToDate(row["updatetime"]);
            return model;
        }

        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            return _TableQuery.GetList("Link", Top, strWhere, filedOrder);
        }

        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            return _TableQuery.Amend("Link", id, new string[] { columnName }, new object[] { value });
        }

        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // recordCount passes straight through by ref, so its starting value reaches
            // _TableQuery.GetList unchanged.
            return _TableQuery.GetList("Link", PageSize, PageIndex, strWhere, Order, Row, ref recordCount);
        }
    }
}
