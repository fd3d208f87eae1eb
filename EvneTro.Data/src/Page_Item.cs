/*
 * Reads and writes rows of the [Page_Item] SQL Server table through static methods that build SQL
 * text and pass it to DbHelperSQL, so each call stands alone with no shared state and no required
 * order. Add, Update and GetModel move whole EvneTro.Model.Page_Item objects through typed
 * parameters. The other methods splice caller-written column names, WHERE conditions and ORDER BY
 * clauses into the statement as raw SQL. Paged listing is handed to a stored procedure that also
 * reports a total record count.
 */
using System;
using System.Data;       //加入数据集    用到.Tables[0]时需要引入这个名称空间
using System.Text;       //加入 StringBuilder的引用    
using System.Data.SqlClient;
using EvneTro.DBUtility; //加入 调用公共类下的 DbHelperSQL.cs 数据访问类
using EvneTro.Common;
using EvneTro.Model;
namespace EvneTro.Data
{
	/// <summary>
	/// 单页面关键词，内容表(Page_相关文件命名用)
	/// </summary>
	public class Page_Item
	{
		public Page_Item()
		{}

		#region 开放方法 ,给各个表调用，需要传入表名:[Page_Item]
		/// <summary>
		/// 得到某表某字段的最大值
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="strWhere">where条件</param>
		public static  int GetMax(string Field, string strWhere) 
		{
			// WHERE is always emitted, so strWhere must be a real condition such as "1=1". When no
			// row matches, MAX yields NULL, which arrives as DBNull and maps to 0. Otherwise the
			// text is parsed, so orderid values 3 and 7 give 7, and a column that is not an
			// integer makes int.Parse throw.
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Page_Item] where " + strWhere);
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}
		/// <summary>
		/// 得到某表某字段的最小值
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="strWhere">where条件</param>
		public static  int GetMin(string Field, string strWhere)
		{
			// Same contract as GetMax: a non-empty strWhere is required, no matching row gives 0,
			// and orderid values 3 and 7 give 3.
			object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Page_Item] where " + strWhere);
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}
		/// <summary>
		/// 得到某表某字段  上一条 记录，如果没有返回一个空DataTable
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="objectId">条件值</param>
		/// <param name="strWhere">where条件(不包括ID条件)</param>
		public static  DataTable GetPrev(string Field,int objectId,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Sorting the smaller values descending and keeping one picks the nearest row below.
			// With Field "id", ids 2, 5 and 9 and objectId 5, the row with id 2 comes back.
			// strWhere is joined with AND, so it cannot be empty.
			strSql.Append("select top 1 * from [Page_Item] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 得到某表某字段  下一条 记录，如果没有返回一个空DataTable
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="objectId">条件值</param>
		/// <param name="strWhere">where条件(不包括ID条件)</param>
		public static  DataTable GetNext(string Field,int objectId,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The mirror of GetPrev: ascending order over larger values keeps the nearest one
			// above. Ids 2, 5, 9 with objectId 5 give id 9, and an empty table means there is
			// none.
			strSql.Append("select top 1 * from [Page_Item] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 得到记录数 无条件，返回表全部记录数
		/// </summary>
		public static  int GetCount(string strWhere)
		{
			// Only the exact empty string drops the WHERE clause. Unlike Exists this does not
			// trim, so " " still takes the filtered branch.
			if (strWhere !="")
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Page_Item] where " + strWhere).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Page_Item]").ToString());
			}
		}
		/// <summary>
		/// 判断 一个记录是否存在
		/// </summary>
		/// <param name="strWhere">where条件</param>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Page_Item]");
			// A blank condition counts the whole table, so Exists("") asks whether any row exists
			// at all.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Exists(strSql.ToString());
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Page_Item model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Page_Item](");
            strSql.Append("pageid,name,content,orderid,addtime,updatetime");
            strSql.Append(") values (");
            strSql.Append("@pageid,@name,@content,@orderid,@addtime,@updatetime)");
            // The INSERT and SELECT @@IDENTITY run as one batch, so the scalar returned is the
            // identity created by this insert; id itself is never inserted. SQL Server types
            // @@IDENTITY as numeric, so callers should convert the value rather than cast it to
            // int.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@pageid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@orderid", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
            parameters[0].Value = model.pageid;
            parameters[1].Value = model.name;
            parameters[2].Value = model.content;
            parameters[3].Value = model.orderid;
            parameters[4].Value = model.addtime;
            parameters[5].Value = model.updatetime;

            // A null scalar is reported as failure. Any other value travels as ReturnInfo's third
            // argument.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new ReturnInfo(true, null, obj);
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Page_Item model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Page_Item] set ");
			strSql.Append("pageid = @pageid,");
			strSql.Append("name = @name,");
			strSql.Append("content = @content,");
			strSql.Append("orderid = @orderid,");
			strSql.Append("addtime = @addtime,");
			strSql.Append("updatetime = @updatetime");
			strSql.Append(" where id=@id ");
			// @id is first in the array but last in the SQL text; SqlClient binds by name, so the
			// order need not match.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@pageid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@orderid", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
			// Every column, addtime included, is overwritten from the model. It should therefore
			// be fully loaded, for example by GetModel, before fields are changed.
			parameters[0].Value = model.id;
			parameters[1].Value = model.pageid;
			parameters[2].Value = model.name;
			parameters[3].Value = model.content;
			parameters[4].Value = model.orderid;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.updatetime;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 删除一条数据，可批量删除
		/// </summary>
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Page_Item] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // The DELETE is sent only when strWhere is not exactly "", so DeleData("") removes
            // nothing and returns false. Any other condition may delete many rows and returns true
            // if at least one went.
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		/// <summary>
		/// 得到一个对象实体，可按不同的键值字段得到不同的对象实体
		/// </summary>
		/// <param name="id">记录Id值</param>
		/// <param name="Field">字段名</param>
		public static  EvneTro.Model.Page_Item GetModel(string Field,int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, pageid, name, content, orderid, addtime, updatetime  ");
			strSql.Append("  from [Page_Item] ");
			// Field picks the column to match, and the value is a typed parameter, so
			// GetModel("pageid", 3) looks up by pageid. If several rows match, the first one
			// returned is used, and no ORDER BY fixes which.
			strSql.Append(" where " + Field + "=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Page_Item model=new EvneTro.Model.Page_Item();
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
				// A NULL column converts to "", so each guard keeps the model's default instead of
				// letting int.Parse or DateTime.Parse throw.
				if(dt.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
				if(dt.Rows[0]["pageid"].ToString()!="")
				{
					model.pageid=int.Parse(dt.Rows[0]["pageid"].ToString());
				}
				model.name=dt.Rows[0]["name"].ToString();
				model.content=dt.Rows[0]["content"].ToString();
				if(dt.Rows[0]["orderid"].ToString()!="")
				{
					model.orderid=int.Parse(dt.Rows[0]["orderid"].ToString());
				}
				if(dt.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(dt.Rows[0]["addtime"].ToString());
				}
				if(dt.Rows[0]["updatetime"].ToString()!="")
				{
					model.updatetime=DateTime.Parse(dt.Rows[0]["updatetime"].ToString());
				}
				return model;
			}
			else
			{
				// With no matching row the result is null, not an empty model.
				return null;
			}
		}
		/// <summary>
		///  执行SQL语句，得到某一个记录的数据容器 field只能填一个字段
		/// </summary>
		public static  string GetFieldValue(string field,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(field!="")
			{
				strSql.Append(field.ToString());
			}
			strSql.Append(" FROM [Page_Item] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where " + strWhere );
			}
			DataTable dt = DbHelperSQL.Query(strSql.ToString());
			// The value is read back by the same text used in the SELECT, so field must be one
			// plain column name. GetFieldValue("name", "id=4") returns that row's name, or "" when
			// no row matched or the value is NULL.
			return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
		}
		/// <summary>
		/// 获得数据列表(比DataSet效率高，推荐使用)
		/// </summary>
		public static  DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less means no row limit, and blank strWhere or filedOrder drop
			// their clauses. GetList(5, "pageid=2", "orderid asc") therefore returns at most five
			// rows.
			if(Top>0)
			{
				strSql.Append(" top " + Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Page_Item] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where " + strWhere);
			}
			if(filedOrder.Trim()!="")
			{
				strSql.Append(" order by " + filedOrder);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
		
        /// <summary>
        /// 更新一个字段的值
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed and spliced into the text. The value and id are
            // parameters whose SQL type is inferred from their runtime types. It returns false
            // when no row has that id.
            strSql.Append("update [Page_Item] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value),
					new SqlParameter("@id",id)
            };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更新一个字段的值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column is not bracketed here, and a blank strWhere omits WHERE, so the value is
            // written to every row.
            strSql.Append("update [Page_Item] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value)
            };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更新多个字段的值
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Page_Item] set  ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            // Each column gets a parameter named after itself, so value needs an entry for every
            // name, at least one name is required, and a repeated name would duplicate a
            // parameter. For {"name","orderid"}, {"A",3} and id 7 the text becomes update
            // [Page_Item] set [name]=@name, [orderid]=@orderid Where id=7.
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i]=new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            strSql.Append(" Where id=" + id);
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更新多个字段的值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Page_Item] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i]=new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            // As in the single-column form, a blank strWhere updates every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// The caller's statement runs unchanged, and the result is ExecuteSql's affected-row
			// count.
			return DbHelperSQL.ExecuteSql(strQuery.ToString());
		}
		/// <summary>
		/// 执行一条查询语句，得到数据集
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			return DbHelperSQL.Query(strQuery.ToString());
		}
		/// <summary>
		/// 通用数据列表分页存储过程
		/// </summary>
		/// <param name="PageSize">显示大小</param>
		/// <param name="PageIndex">页码</param>
		/// <param name="strWhere">条件,条件必须用括号,如:(id = 1),如果没有传递空格</param>
		/// <param name="Order">排序,如:id desc,name asc,如果没有传递空格</param>
		/// <param name="Row">显示字段,如:id,guid,title,click,注意不需要写select,如果没有传递空格</param>
		public static DataTable GetList(int PageSize,int PageIndex,string strWhere,string Order,string Row,ref int recordCount)
		{
			SqlParameter[] parameters =
					{
						new SqlParameter("@TableName", SqlDbType.NVarChar,255),
						new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
						new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
						new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
						new SqlParameter("@pageSize",SqlDbType.Int),
						new SqlParameter("@pageIndex",SqlDbType.Int),
						new SqlParameter("@totalRecord",SqlDbType.Int),
						new SqlParameter("@TotalPage",SqlDbType.Int)
					};
			// Fields and sqlWhere use size -1, which SqlClient maps to nvarchar(max).
			parameters[0].Value = "[Page_Item]";
			parameters[1].Value = Row;
			parameters[2].Value = Order;
			parameters[3].Value = strWhere;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
		    parameters[6].Direction = ParameterDirection.Output;
		    parameters[7].Direction = ParameterDirection.Output;
			
			DataTable dt=DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page",parameters,"page");
			
			// Output values exist only after the procedure has run. If @totalRecord comes back
			// NULL its text is "" and int.Parse throws; @TotalPage is never read.
			recordCount = int.Parse(parameters[6].Value.ToString());
			
			return dt;
		}
		#endregion  开放方法


	}
}
