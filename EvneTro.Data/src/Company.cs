/*
 * Reads and writes rows of the Company table (name, tel, fox, email, seat, address, industry,
 * info, deal) through static calls to EvneTro.DBUtility.DbHelperSQL, written out in full because
 * that namespace is not imported. Add, Update and the id-based Amend bind their values as
 * SqlParameters. Conditions, field names, sort text and column names are inserted into the SQL as
 * given, so callers supply the complete fragments. Every method is static and independent of the
 * others, and the paged GetList shares the RenroraCorp_Proc_Page procedure with the other data
 * classes.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.Model;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Company
	/// </summary>
	public class Company
	{

		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public static int GetMax(string Field,string strWhere)
		{
			// No matching row makes max return NULL, which arrives as DBNull and maps to 0. Ids 2,
			// 5 and 9 give 9. strWhere must be a condition, because the where keyword is always
			// present.
			object obj=EvneTro.DBUtility.DbHelperSQL.GetSingle("select max("+Field+") from [Company] where "+strWhere);
			if(obj==null || obj==DBNull.Value)
			{
				return 0;
			}
			// The aggregate is parsed through its text form, so Field must name an integer column.
			return int.Parse(obj.ToString());
		}

		/// <summary>
		/// 得到最小ID
		/// </summary>
		public static int GetMin(string Field,string strWhere)
		{
			// Same shape as GetMax with min: ids 2, 5 and 9 give 2, and no match gives 0.
			object obj=EvneTro.DBUtility.DbHelperSQL.GetSingle("select min("+Field+") from [Company] where "+strWhere);
			if(obj==null || obj==DBNull.Value)
			{
				return 0;
			}
			return int.Parse(obj.ToString());
		}


		/// <summary>
		/// 获得前一条数据
		/// </summary>
		public static DataTable GetPrev(string Field,int objectId,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Strictly smaller values in descending order, so top 1 is the closest earlier row.
			// objectId 5 among ids 2, 5 and 9 returns the row with id 2. strWhere is joined with
			// 'and' and must not be empty.
			strSql.Append("select top 1 * from [Company] where "+Field+"<"+objectId+" and "+strWhere+" order by "+Field+" desc ");
			return EvneTro.DBUtility.DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 获得后一条数据
		/// </summary>
		public static DataTable GetNext(string Field,int objectId,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Strictly larger values in ascending order: objectId 5 among ids 2, 5 and 9 returns
			// the row with id 9, and the last row gives an empty table.
			strSql.Append("select top 1 * from [Company] where "+Field+">"+objectId+" and "+strWhere+" order by "+Field);
			return EvneTro.DBUtility.DbHelperSQL.Query(strSql.ToString());
		}






		/// <summary>
		/// 获得记录数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// Only "" counts as no filter, and no Trim is applied here.
			if(strWhere!="")
			{
				return int.Parse(EvneTro.DBUtility.DbHelperSQL.GetSingle("select count(*) from [Company] where "+strWhere).ToString());
			}
			else
			{
				return int.Parse(EvneTro.DBUtility.DbHelperSQL.GetSingle("select count(*) from [Company]").ToString());
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The count(1) query always carries a where clause, and DbHelperSQL.Exists turns it
			// into the returned bool.
			strSql.Append("select count(1) from [Company]");
			strSql.Append(" where "+strWhere);
			return EvneTro.DBUtility.DbHelperSQL.Exists(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Company model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Company](");
			// The column list and the values list on the next append pair by position, so a new
			// column needs an entry in both and a parameter at the matching index.
			strSql.Append("name,tel,fox,email,seat,address,industry,info,deal");
			strSql.Append(") values (");
			strSql.Append("@name,@tel,@fox,@email,@seat,@address,@industry,@info,@deal");
			strSql.Append(") ");
			// The identity query runs in the same batch as the insert, so the scalar that
			// GetSingle returns is the value later stored in ReturnInfo.ReturnValue.
			strSql.Append(";select @@IDENTITY");		//取出新增ID
			// info and deal are declared as Text without a size, while the other strings carry the
			// lengths shown, such as 200 for address.
			SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,80),
					new SqlParameter("@tel", SqlDbType.NVarChar,30),
					new SqlParameter("@fox", SqlDbType.NVarChar,30),
					new SqlParameter("@email", SqlDbType.NVarChar,80),
					new SqlParameter("@seat", SqlDbType.NVarChar,20),
					new SqlParameter("@address", SqlDbType.NVarChar,200),
					new SqlParameter("@industry", SqlDbType.NVarChar,20),
					new SqlParameter("@info", SqlDbType.Text),
					new SqlParameter("@deal", SqlDbType.Text)};
			// Indexes 0 to 8 follow the order of the array above. Moving an entry in either place
			// shifts every value after it.
			parameters[0].Value = model.name;
			parameters[1].Value = model.tel;
			parameters[2].Value = model.fox;
			parameters[3].Value = model.email;
			parameters[4].Value = model.seat;
			parameters[5].Value = model.address;
			parameters[6].Value = model.industry;
			parameters[7].Value = model.info;
			parameters[8].Value = model.deal;

			object obj=EvneTro.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null scalar means no id came back, and it is reported as a failed add.
			if(obj==null)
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
		public static bool Update(EvneTro.Model.Company model)
		{
			// Overwrites every column of the row whose id matches model.id, so fields left unset
			// on the model overwrite stored values too.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Company] set ");
			strSql.Append(" name = @name , ");
			strSql.Append(" tel = @tel , ");
			strSql.Append(" fox = @fox , ");
			strSql.Append(" email = @email , ");
			strSql.Append(" seat = @seat , ");
			strSql.Append(" address = @address , ");
			strSql.Append(" industry = @industry , ");
			strSql.Append(" info = @info , ");
			strSql.Append(" deal = @deal  ");
			strSql.Append(" where id=@id ");
			// @id leads the array, so each model field sits one index later than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,80),
					new SqlParameter("@tel", SqlDbType.NVarChar,30),
					new SqlParameter("@fox", SqlDbType.NVarChar,30),
					new SqlParameter("@email", SqlDbType.NVarChar,80),
					new SqlParameter("@seat", SqlDbType.NVarChar,20),
					new SqlParameter("@address", SqlDbType.NVarChar,200),
					new SqlParameter("@industry", SqlDbType.NVarChar,20),
					new SqlParameter("@info", SqlDbType.Text),
					new SqlParameter("@deal", SqlDbType.Text)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.tel;
			parameters[3].Value = model.fox;
			parameters[4].Value = model.email;
			parameters[5].Value = model.seat;
			parameters[6].Value = model.address;
			parameters[7].Value = model.industry;
			parameters[8].Value = model.info;
			parameters[9].Value = model.deal;

			int rows=EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// False when no row has the id. The update then changes nothing and no exception is
			// raised.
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
		/// 删除数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Company] ");
			strSql.Append(" where "+strWhere);
			int rows=0;
			// An empty condition never reaches the database: rows stays 0 and the result is false.
			// A condition that matches nothing also returns false.
			if (strWhere!="")
			{
				rows=EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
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
		/// 得到一个对象实体
		/// </summary>
		public static EvneTro.Model.Company GetModel(string Field,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, name, tel, fox, email, seat, address, industry, info, deal  ");
			strSql.Append("  from [Company] ");
			// Field names the column compared with @id, so GetModel("id", 4) loads the row with id
			// 4. Any integer column can serve as the key.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Company model=new EvneTro.Model.Company();
			// The parameterised Query overload returns a set of tables, so Tables[0] holds the
			// rows. Only the first row is mapped.
			DataTable ds=EvneTro.DBUtility.DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
				// id is the only number here. It is parsed only when not NULL, because
				// DBNull.ToString gives "".
				if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Rows[0]["id"].ToString());
				}
				// Text columns are copied directly, so a NULL becomes "" on the model, never null.
				model.name=ds.Rows[0]["name"].ToString();
				model.tel=ds.Rows[0]["tel"].ToString();
				model.fox=ds.Rows[0]["fox"].ToString();
				model.email=ds.Rows[0]["email"].ToString();
				model.seat=ds.Rows[0]["seat"].ToString();
				model.address=ds.Rows[0]["address"].ToString();
				model.industry=ds.Rows[0]["industry"].ToString();
				model.info=ds.Rows[0]["info"].ToString();
				model.deal=ds.Rows[0]["deal"].ToString();

				return model;
			}
			else
			{
				// A missing row returns null rather than an empty model.
				return null;
			}
		}
		/// <summary>
		/// 得到某字段值
		/// </summary>
		public static string GetFieldValue(string field,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// field must be one plain column name, because it also indexes the result row below.
			// An expression such as count(*) yields a result column under a different name.
			if(field!="")
			{
				strSql.Append(field.ToString());
			}
			strSql.Append(" FROM [Company] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}


			DataTable dt=EvneTro.DBUtility.DbHelperSQL.Query(strSql.ToString());
			if(dt.Rows.Count==0)
			{
				return "";
			}
			// Only the first matching row's value is used. No rows gives "".
			return dt.Rows[0][field].ToString();
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of 0 or less means no limit. GetList(3, "industry='x'", "id desc") returns the
			// three highest ids in that industry.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Company] ");
			// Trim makes whitespace-only conditions or sort text add nothing.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			if(filedOrder.Trim()!="")
			{
				strSql.Append(" order by " + filedOrder);
			}
			return EvneTro.DBUtility.DbHelperSQL.Query(strSql.ToString());
		}





		/// <summary>
		/// 修改某字段值
		/// </summary>
		public static ReturnInfo Amend(int id, string columnName, object value)
		{
			StringBuilder strSql = new StringBuilder();
			// The bracketed column is inserted as text and only the value is parameterised.
			// SqlParameter infers the SQL type from the value's runtime type.
			strSql.Append("update [Company] set ["+columnName+"] =@Value ");
			strSql.Append(" Where  id=@id");
			SqlParameter[] parameters = {
                                        new SqlParameter("@Value", value),
					                    new SqlParameter("@id", id)};
			// Success means at least one row changed. An unknown id is reported with a failure
			// message.
			if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
			{
				return new ReturnInfo(true, null);

			}
			else
			{
				return new ReturnInfo(false, "修改数据失败");
			}
		}

		/// <summary>
		/// 修改某字段值
		/// </summary>
		public static ReturnInfo Amend(string strWhere, string columnName, object value)
		{
			StringBuilder strSql = new StringBuilder ();
			// This overload does not bracket the column. An empty strWhere leaves out the where
			// clause, so the value is written to every row.
			strSql.Append("update [Company] set " + columnName + " =@Value ");
			if(strWhere.Trim()!="")
			{
			   strSql.Append(" where "+strWhere);
			}
			SqlParameter[] parameters = {
						new SqlParameter("@Value", value)};
			if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false, "修改数据失败");
			}
		}

		/// <summary>
		/// 批量修改多个字段值
		/// </summary>
		public static ReturnInfo Amend(int id, string[] columnName, object[] value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update [Company] set  ");
			// Parameter names come from the column names, so columnName and value pair by index
			// and each column should appear once. {"tel","email"} with id 3 builds "set
			// [tel]=@tel, [email]=@email Where id=3".
			SqlParameter[] parameters = new SqlParameter[columnName.Length];
			for (int i = 0; i < columnName.Length; i++)
			{
				if(i!=0)strSql.Append(",");
				strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
				parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
			}
			// The id is an int and is written into the text directly, not bound as a parameter.
			strSql.Append(" Where id="+ id + "");
			if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
			{
				return new ReturnInfo(true, null);

			}
			else
			{
				return new ReturnInfo(false, "修改数据失败");
			}
		}

		/// <summary>
		/// 批量修改多个字段值
		/// </summary>
		public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update [Company] set ");
			SqlParameter[] parameters = new SqlParameter[columnName.Length];
			for (int i = 0; i < columnName.Length; i++)
			{
				if(i!=0)strSql.Append(",");
				strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
				parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
			}
			// strWhere replaces the id filter, and an empty condition updates all rows.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where " + strWhere);
			}
			if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
			{
				return new ReturnInfo(true, null);

			}
			else
			{
				return new ReturnInfo(false, "修改数据失败");
			}
		}




		/// <summary>
		/// 执行复杂SQL语句（返回影响行数）
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// Runs any statement text as given and returns the affected-row count from
			// DbHelperSQL.ExecuteSql.
			return EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strQuery.ToString());
		}


		/// <summary>
		/// 执行复杂SQL语句（全部查询且返回dataset）
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			// Runs query text as given and returns the rows as a DataTable.
			return EvneTro.DBUtility.DbHelperSQL.Query(strQuery.ToString()); 
		}




		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
		{
			// Sends the request to RenroraCorp_Proc_Page. Row, Order and strWhere reach the
			// procedure as text, and a size of -1 declares nvarchar(max).
			SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord",SqlDbType.Int),
                    new SqlParameter("@TotalPage",SqlDbType.Int)};
			// The table name is fixed here with brackets, so the same procedure serves every data
			// class.
			parameters[0].Value = "[Company]";
			parameters[1].Value = Row;
			parameters[2].Value = Order;
			parameters[3].Value = strWhere;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			// Both totals are outputs, but only @totalRecord is read back. @TotalPage stays unused
			// by this method.
			parameters[6].Direction = ParameterDirection.Output;
			parameters[7].Direction = ParameterDirection.Output;
			DataTable dt = EvneTro.DBUtility.DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output is read only after RunProcedure returns. 23 records at PageSize 10 mean
            // index pages 1 to 3 hold data.
            recordCount = int.Parse(parameters[6].Value.ToString());
			return dt;
		}

		#endregion  BasicMethod

	}



}
