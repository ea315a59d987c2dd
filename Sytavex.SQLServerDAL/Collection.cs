/*
 * Stores and reads collection rules through SQL Server stored procedures, and writes collected
 * content into any named table with an INSERT built at run time. Every call goes through SqlHelper
 * with the ConnectionStringCms connection string. Add and Update bind the same nineteen model
 * fields in the same order, and Update puts @Id first. GetIdByCollection builds a model from a
 * single row and returns null when there is no row. CollectionData builds its column list with
 * bracket quoting, quotes the table name with QuoteTableName, and sends every value as a numbered
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Collection
	/// </summary>
	internal class Collection:ICollection
	{
		public Collection()
		{}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Sytavex.Model.M_Collection model)
		{
			// Values are assigned by array index, so each index below must match its position in
			// this list; adding a field in the middle means renumbering every later assignment.
			// NVarChar and NText parameters have no size set, so ADO.NET infers the size from each
			// value.
			SqlParameter[] parameters = {
					new SqlParameter("@CollTitle", SqlDbType.NVarChar),
					new SqlParameter("@CollDescribe", SqlDbType.NVarChar),
					new SqlParameter("@CollType", SqlDbType.Int,4),
					new SqlParameter("@CollAuthor", SqlDbType.NVarChar),
					new SqlParameter("@CollSource", SqlDbType.NVarChar),
					new SqlParameter("@CollxmlUrl", SqlDbType.NVarChar),
					new SqlParameter("@CollMessage", SqlDbType.Text),
					new SqlParameter("@CollAllUrl", SqlDbType.NText),
					new SqlParameter("@CollStartUrl", SqlDbType.NText),
					new SqlParameter("@CollEndUrl", SqlDbType.NText),
					new SqlParameter("@HTML", SqlDbType.NText),
					new SqlParameter("@WebCharSet", SqlDbType.NVarChar),
					new SqlParameter("@ContentCharset", SqlDbType.NVarChar),
					new SqlParameter("@CollContent", SqlDbType.NText),
					new SqlParameter("@ContentStart", SqlDbType.NVarChar),
					new SqlParameter("@ContentEnd", SqlDbType.NVarChar),
					new SqlParameter("@ContentDel", SqlDbType.NVarChar),
					new SqlParameter("@ContentFilter", SqlDbType.NVarChar),
					new SqlParameter("@State", SqlDbType.Int,4)};
			parameters[0].Value = model.CollTitle;
			parameters[1].Value = model.CollDescribe;
			parameters[2].Value = model.CollType;
			parameters[3].Value = model.CollAuthor;
			parameters[4].Value = model.CollSource;
			parameters[5].Value = model.CollxmlUrl;
			parameters[6].Value = model.CollMessage;
			parameters[7].Value = model.CollAllUrl;
			parameters[8].Value = model.CollStartUrl;
			parameters[9].Value = model.CollEndUrl;
			parameters[10].Value = model.HTML;
			parameters[11].Value = model.WebCharSet;
			parameters[12].Value = model.ContentCharset;
			parameters[13].Value = model.CollContent;
			parameters[14].Value = model.ContentStart;
			parameters[15].Value = model.ContentEnd;
			parameters[16].Value = model.ContentDel;
			parameters[17].Value = model.ContentFilter;
			parameters[18].Value = model.State;
			// No identity or return value is read back, so the caller does not learn the new row's
			// Id from this method.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Coll_Collection_Insert", parameters);
		}
        /// <summary>
        /// 插入单个内容
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        public void CollectionData(string tableName, string fieldName, string fieldValue)
        {
            // fieldName is a comma-separated list of columns and fieldValue is a '$'-separated
            // list of values. Limiting the split to field.Length pieces keeps any extra '$' inside
            // the last value: fields "a,b" with values "1$2$3" give "1" and "2$3". With fewer
            // values than fields, fieldV[i] in the parameter loop throws IndexOutOfRangeException.
            String[] field = fieldName.Split(',');
            String[] fieldV = fieldValue.Split(new[] { '$' }, field.Length);
            int i = 0;
            String FINamem = "";
            String FIValues = "";
            bool isLastOne = false;
            // Builds the column list and the matching placeholders; only the last item gets no
            // trailing comma. For "Title,Body" this gives "[Title],[Body]" and "@p0,@p1". Doubling
            // ']' keeps a name inside its brackets. Names are not trimmed, so " Body" becomes "[
            // Body]".
            for (i = 0; i < field.Length; i++)
            {
                isLastOne = field.Length - 1 == i;
                if (isLastOne)
                {
                    FINamem += "[" + field[i].Replace("]", "]]") + "]" + "";
                   FIValues += "@p" + i + "";
                }
                else
                {
                    FINamem += "[" + field[i].Replace("]", "]]") + "]" + ",";
                    FIValues += "@p" + i + ",";
                }

            }
            StringBuilder sqlStr = new StringBuilder();
            // For table "dbo.News" the finished text is "insert into [dbo].[News] ([Title],[Body]
            // ) values ( @p0,@p1 )".
            sqlStr.Append("insert into " + QuoteTableName(tableName) + " ("); ;
            sqlStr.Append(FINamem);
            sqlStr.Append(" ) values ( ");
            sqlStr.Append(FIValues);
            sqlStr.Append(" )");
            // Each value goes in as a string parameter whose type is inferred from the string, so
            // SQL Server converts it to the column's type. Text that does not convert makes the
            // whole insert fail.
            SqlParameter[] parameter = new SqlParameter[field.Length];
            for (i = 0; i < field.Length; i++)
            {
                parameter[i] = new SqlParameter("@p" + i, fieldV[i]);

            }

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.Text, sqlStr.ToString(), parameter);
        }

        /// <summary>
        /// Splits on '.', trims each part, removes one existing pair of brackets and un-doubles
        /// "]]" inside it, then brackets the part again with ']' doubled. Bare names and
        /// already-quoted names both end up quoted exactly once: "dbo.[My]]T]" gives
        /// "[dbo].[My]]T]". A '.' inside a bracketed part is still treated as a separator.
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            string[] parts = tableName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // Requiring a length above 1 stops a lone "[" from matching both the start and end
                // tests and reaching Substring with a negative length.
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Sytavex.Model.M_Collection model)
		{
			// Same fields as Add, with @Id added at index 0, so every model field sits one index
			// higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@CollTitle", SqlDbType.NVarChar),
					new SqlParameter("@CollDescribe", SqlDbType.NVarChar),
					new SqlParameter("@CollType", SqlDbType.Int,4),
					new SqlParameter("@CollAuthor", SqlDbType.NVarChar),
					new SqlParameter("@CollSource", SqlDbType.NVarChar),
					new SqlParameter("@CollxmlUrl", SqlDbType.NVarChar),
					new SqlParameter("@CollMessage", SqlDbType.Text),
					new SqlParameter("@CollAllUrl", SqlDbType.NText),
					new SqlParameter("@CollStartUrl", SqlDbType.NText),
					new SqlParameter("@CollEndUrl", SqlDbType.NText),
					new SqlParameter("@HTML", SqlDbType.NText),
					new SqlParameter("@WebCharSet", SqlDbType.NVarChar),
					new SqlParameter("@ContentCharset", SqlDbType.NVarChar),
					new SqlParameter("@CollContent", SqlDbType.NText),
					new SqlParameter("@ContentStart", SqlDbType.NVarChar),
					new SqlParameter("@ContentEnd", SqlDbType.NVarChar),
					new SqlParameter("@ContentDel", SqlDbType.NVarChar),
					new SqlParameter("@ContentFilter", SqlDbType.NVarChar),
					new SqlParameter("@State", SqlDbType.Int,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.CollTitle;
			parameters[2].Value = model.CollDescribe;
			parameters[3].Value = model.CollType;
			parameters[4].Value = model.CollAuthor;
			parameters[5].Value = model.CollSource;
			parameters[6].Value = model.CollxmlUrl;
			parameters[7].Value = model.CollMessage;
			parameters[8].Value = model.CollAllUrl;
			parameters[9].Value = model.CollStartUrl;
			parameters[10].Value = model.CollEndUrl;
			parameters[11].Value = model.HTML;
			parameters[12].Value = model.WebCharSet;
			parameters[13].Value = model.ContentCharset;
			parameters[14].Value = model.CollContent;
			parameters[15].Value = model.ContentStart;
			parameters[16].Value = model.ContentEnd;
			parameters[17].Value = model.ContentDel;
			parameters[18].Value = model.ContentFilter;
			parameters[19].Value = model.State;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Coll_Collection_Update", parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			// The stored procedure removes the row matched by @Id; nothing is returned, so a
			// missing id passes silently.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Coll_Collection_Delete", parameters);		
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.Model.M_Collection GetIdByCollection(int Id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			
            parameters[0].Value = Id;
              // Columns are read by name, so a column that the procedure does not return throws
              // ArgumentException. Id is copied from the argument, not from the row.
              DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Coll_Collection_Select", parameters);
			Sytavex.Model.M_Collection model=new Sytavex.Model.M_Collection();
            model.Id = Id;
            if (dt.Rows.Count > 0)
            {

                model.CollTitle = dt.Rows[0]["CollTitle"].ToString();
                model.CollDescribe = dt.Rows[0]["CollDescribe"].ToString();
                // A DBNull column turns into "" through ToString, so these checks leave the
                // model's default when a column is null. int.Parse still throws on text that is
                // not numeric.
                if (dt.Rows[0]["CollType"].ToString() != "")
                {
                    model.CollType = int.Parse(dt.Rows[0]["CollType"].ToString());
                }
                // SpecialId, ListEndCode and ComplexityFilterRule are read here, but Add and
                // Update never send them.
                model.SpecialId = dt.Rows[0]["SpecialId"].ToString();
                model.CollAuthor = dt.Rows[0]["CollAuthor"].ToString();
                model.CollSource = dt.Rows[0]["CollSource"].ToString();
                model.CollxmlUrl = dt.Rows[0]["CollxmlUrl"].ToString();
                model.CollMessage = dt.Rows[0]["CollMessage"].ToString();
                // Unlike most string columns, which become "" when null, CollAllUrl and
                // ContentFilter keep the model's default when the column is null or empty.
                if (dt.Rows[0]["CollAllUrl"].ToString() != "")
                {
                    model.CollAllUrl = dt.Rows[0]["CollAllUrl"].ToString();
                }
                model.CollStartUrl = dt.Rows[0]["CollStartUrl"].ToString();
                model.CollEndUrl = dt.Rows[0]["CollEndUrl"].ToString();
                model.HTML = dt.Rows[0]["HTML"].ToString();
                model.WebCharSet = dt.Rows[0]["WebCharSet"].ToString();
                model.ContentCharset = dt.Rows[0]["ContentCharset"].ToString();
                model.CollContent = dt.Rows[0]["CollContent"].ToString();
                model.ContentStart = dt.Rows[0]["ContentStart"].ToString();
                model.ContentEnd = dt.Rows[0]["ContentEnd"].ToString();
                model.ContentDel = dt.Rows[0]["ContentDel"].ToString();
                if (dt.Rows[0]["ContentFilter"].ToString() != "")
                {
                    model.ContentFilter = dt.Rows[0]["ContentFilter"].ToString();
                }
                model.ListEndCode = dt.Rows[0]["ListEndCode"].ToString();
                model.ComplexityFilterRule = dt.Rows[0]["ComplexityFilterRule"].ToString();
                if (dt.Rows[0]["State"].ToString() != "")
                {
                    model.State = int.Parse(dt.Rows[0]["State"].ToString());
                }
            }
            else
            {
                return null;
            }
				return model;

		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList()
		{
            // The procedure takes no parameters; the table is returned as is, and it may be empty.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Coll_Collection_List", null);
            return dt;
		}

		#endregion  BasicMethod
	}
}
