/*
 * Reads and writes rows of extension tables whose name is supplied at run time, each row holding
 * ChID, ColID, InfoID, EContent01 to EContent35 and a Bit flag. Insert, update, the ID-list lookup
 * and the row count build SQL text themselves: the table name goes inside square brackets after
 * SafeTableName, and values travel as parameters after DbValue turns null into DBNull. Creating a
 * table, deleting rows and the lookup by ChId, ColId and InfoId instead pass the table name to
 * stored procedures as a 50-character NVarChar parameter. Every call runs through SqlHelper on
 * ConnectionStringCms, and both lookups return null instead of an empty table. The class keeps no
 * fields, so its methods share no state and need no call order.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;

namespace Sytavex.SQLServerDAL.CommonModel
{
    /// <summary>
    /// 扩展表的数据操作
    /// </summary>
    public class ExtendContent : IExtendContent
    {
        /// <summary>
        /// 表名转义，防止注入
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static string SafeTableName(string TableName)
        {
            // A null name becomes empty text here, so the Replace call below never runs on null.
            if (TableName == null)
            {
                return "";
            }
            // Inside a bracketed T-SQL identifier a literal closing bracket is written twice, so
            // "a]b" becomes "a]]b" and the caller's "[a]]b]" still reads as the one name a]b; this
            // only works because every caller wraps the result in [ and ].
            return TableName.Replace("]", "]]");
        }

        /// <summary>
        /// 参数值，空值转为DBNull
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object DbValue(object value)
        {
            // An ADO.NET parameter whose Value is a plain null counts as not supplied, and the
            // command fails. DBNull.Value sends an SQL NULL instead, so empty model fields are
            // stored as NULL. Non-null values pass through unchanged.
            return value ?? DBNull.Value;
        }

        /// <summary>
        /// 添加扩展表数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="model"></param>
        public void AddExtendContent(string TableName,M_ExtendContent model)
        {
            // The model's bool flag becomes 1 or 0 for the Bit column: true gives 1, false gives
            // 0.
            int Bit = 0;
            if (model.Bit)
            {
                Bit = 1;
            }
            StringBuilder strSql = new StringBuilder();
            // The name is bracketed after SafeTableName has doubled any closing bracket, so the
            // whole value is read as a single table name.
            strSql.Append("insert into [" + SafeTableName(TableName) + "]");
            // The column list and the VALUES list below are matched by position, so both put Bit
            // between EContent30 and EContent31. A column added to one list must go in the same
            // place in the other.
            strSql.Append("(ChID,ColID,InfoID,EContent01,EContent02,EContent03,EContent04,EContent05,EContent06,EContent07,EContent08,EContent09,EContent10,EContent11,EContent12,EContent13,EContent14,EContent15,EContent16,EContent17,EContent18,EContent19,EContent20,EContent21,EContent22,EContent23,EContent24,EContent25,EContent26,EContent27,EContent28,EContent29,EContent30,Bit,EContent31,EContent32,EContent33,EContent34,EContent35)");
            strSql.Append("values (");
            strSql.Append("@ChID");
            strSql.Append(",@ColID");
            strSql.Append(",@InfoID");
            strSql.Append(",@EContent01");
            strSql.Append(",@EContent02");
            strSql.Append(",@EContent03");
            strSql.Append(",@EContent04");
            strSql.Append(",@EContent05");
            strSql.Append(",@EContent06");
            strSql.Append(",@EContent07");
            strSql.Append(",@EContent08");
            strSql.Append(",@EContent09");
            strSql.Append(",@EContent10");
            strSql.Append(",@EContent11");
            strSql.Append(",@EContent12");
            strSql.Append(",@EContent13");
            strSql.Append(",@EContent14");
            strSql.Append(",@EContent15");
            strSql.Append(",@EContent16");
            strSql.Append(",@EContent17");
            strSql.Append(",@EContent18");
            strSql.Append(",@EContent19");
            strSql.Append(",@EContent20");
            strSql.Append(",@EContent21");
            strSql.Append(",@EContent22");
            strSql.Append(",@EContent23");
            strSql.Append(",@EContent24");
            strSql.Append(",@EContent25");
            strSql.Append(",@EContent26");
            strSql.Append(",@EContent27");
            strSql.Append(",@EContent28");
            strSql.Append(",@EContent29");
            strSql.Append(",@EContent30");
            strSql.Append(",@Bit");
            strSql.Append(",@EContent31");
            strSql.Append(",@EContent32");
            strSql.Append(",@EContent33");
            strSql.Append(",@EContent34");
            strSql.Append(",@EContent35");
            strSql.Append(")");
            // SqlClient binds these to the @ names in the text by name, so the array order does
            // not affect binding, though it follows the column order for easy checking. Bit is an
            // int and never null, so DbValue leaves it as it is.
            SqlParameter[] parm = {
                                      new SqlParameter("@ChID", DbValue(model.ChID)),
                                      new SqlParameter("@ColID", DbValue(model.ColID)),
                                      new SqlParameter("@InfoID", DbValue(model.InfoID)),
                                      new SqlParameter("@EContent01", DbValue(model.EContent01)),
                                      new SqlParameter("@EContent02", DbValue(model.EContent02)),
                                      new SqlParameter("@EContent03", DbValue(model.EContent03)),
                                      new SqlParameter("@EContent04", DbValue(model.EContent04)),
                                      new SqlParameter("@EContent05", DbValue(model.EContent05)),
                                      new SqlParameter("@EContent06", DbValue(model.EContent06)),
                                      new SqlParameter("@EContent07", DbValue(model.EContent07)),
                                      new SqlParameter("@EContent08", DbValue(model.EContent08)),
                                      new SqlParameter("@EContent09", DbValue(model.EContent09)),
                                      new SqlParameter("@EContent10", DbValue(model.EContent10)),
                                      new SqlParameter("@EContent11", DbValue(model.EContent11)),
                                      new SqlParameter("@EContent12", DbValue(model.EContent12)),
                                      new SqlParameter("@EContent13", DbValue(model.EContent13)),
                                      new SqlParameter("@EContent14", DbValue(model.EContent14)),
                                      new SqlParameter("@EContent15", DbValue(model.EContent15)),
                                      new SqlParameter("@EContent16", DbValue(model.EContent16)),
                                      new SqlParameter("@EContent17", DbValue(model.EContent17)),
                                      new SqlParameter("@EContent18", DbValue(model.EContent18)),
                                      new SqlParameter("@EContent19", DbValue(model.EContent19)),
                                      new SqlParameter("@EContent20", DbValue(model.EContent20)),
                                      new SqlParameter("@EContent21", DbValue(model.EContent21)),
                                      new SqlParameter("@EContent22", DbValue(model.EContent22)),
                                      new SqlParameter("@EContent23", DbValue(model.EContent23)),
                                      new SqlParameter("@EContent24", DbValue(model.EContent24)),
                                      new SqlParameter("@EContent25", DbValue(model.EContent25)),
                                      new SqlParameter("@EContent26", DbValue(model.EContent26)),
                                      new SqlParameter("@EContent27", DbValue(model.EContent27)),
                                      new SqlParameter("@EContent28", DbValue(model.EContent28)),
                                      new SqlParameter("@EContent29", DbValue(model.EContent29)),
                                      new SqlParameter("@EContent30", DbValue(model.EContent30)),
                                      new SqlParameter("@Bit", DbValue(Bit)),
                                      new SqlParameter("@EContent31", DbValue(model.EContent31)),
                                      new SqlParameter("@EContent32", DbValue(model.EContent32)),
                                      new SqlParameter("@EContent33", DbValue(model.EContent33)),
                                      new SqlParameter("@EContent34", DbValue(model.EContent34)),
                                      new SqlParameter("@EContent35", DbValue(model.EContent35))
                                  };
            // The affected-row count is discarded. Any SQL error comes back to the caller as an
            // exception from SqlHelper.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString(), parm);
        }

        /// <summary>
        /// 增加扩展数据表
        /// </summary>
        /// <param name="TableName"></param>
        public void AddExtendContentTable(string TableName)
        {
            // Table creation runs in a stored procedure, so here the table name is a typed
            // parameter rather than text spliced into SQL.
            SqlParameter[] parm = { new SqlParameter("@TableName", SqlDbType.NVarChar, 50) };
            parm[0].Value = TableName;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "[Proc_ExtendContentTable_Add]", parm);
        }

        /// <summary>
        /// 按栏目删除扩展表数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="FieldId"></param>
        public void DelExtendContent(string TableName, int FieldId)
        {
            // This overload and the one below build the same five parameters for the same
            // procedure. They differ only in which values are real and which are zero.
            SqlParameter[] parm = {
                                      new SqlParameter("@TableName", SqlDbType.NVarChar, 50),
			                          new SqlParameter("@ChId", SqlDbType.Int, 4),
			                          new SqlParameter("@ColId", SqlDbType.Int, 4),
			                          new SqlParameter("@InfoId", SqlDbType.Int, 4),
			                          new SqlParameter("@FieldId", SqlDbType.Int, 4)};
            parm[0].Value = TableName;
            // ChId, ColId and InfoId are sent as 0 so the procedure gets its full parameter list.
            // In this overload only FieldId carries a caller value.
            parm[1].Value = 0;
            parm[2].Value = 0;
            parm[3].Value = 0;
            parm[4].Value = FieldId;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "[Proc_ExtendContent_Del]", parm);

        }

        /// <summary>
        /// 按文章（信息）删除扩展表数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ChId"></param>
        /// <param name="ColId"></param>
        /// <param name="InfoId"></param>		
        public void DelExtendContent(string TableName, int ChId, int ColId, int InfoId)
        {

            // Same parameter layout as the FieldId overload above, so the shared procedure always
            // receives all five names.
            SqlParameter[] parm = {
                                      new SqlParameter("@TableName", SqlDbType.NVarChar, 50),
			                          new SqlParameter("@ChId", SqlDbType.Int, 4),
			                          new SqlParameter("@ColId", SqlDbType.Int, 4),
			                          new SqlParameter("@InfoId", SqlDbType.Int, 4),
			                          new SqlParameter("@FieldId", SqlDbType.Int, 4)};
            // Here the three ID values come from the caller. FieldId, set to 0 below, is the
            // filler value.
            parm[0].Value = TableName;
            parm[1].Value = ChId;
            parm[2].Value = ColId;
            parm[3].Value = InfoId;
            parm[4].Value = 0;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "[Proc_ExtendContent_Del]", parm);
        }

        /// <summary>
        /// 按特殊信息ID结果集
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="InfoIdStr"></param>
        /// <returns></returns>
        public DataTable GetExtendContent(string TableName, string InfoIdStr)
        {
            // The comma-separated input is rebuilt from parsed integers only. Null input is
            // treated as empty text, so Split yields one empty part that fails to parse.
            StringBuilder ids = new StringBuilder();
            foreach (string part in (InfoIdStr ?? "").Split(','))
            {
                int id;
                // Each part is trimmed and parsed. Anything that is not an integer is dropped
                // without notice, so " 3, x,17,,5" gives "3,17,5" and a negative entry such as
                // "-2" is kept as "-2".
                if (int.TryParse(part.Trim(), out id))
                {
                    // A comma goes in only when one id is already written, so the list has no
                    // leading or trailing comma however many parts were skipped.
                    if (ids.Length > 0)
                    {
                        ids.Append(",");
                    }
                    ids.Append(id);
                }
            }
            // When no part parsed, the method returns null without querying. An empty IN () list
            // would be invalid SQL.
            if (ids.Length == 0)
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();
            // The ids are put into the text directly instead of as parameters. They were all
            // produced by formatting parsed ints, so the list holds only digits, minus signs and
            // commas.
            strSql.Append("SELECT * FROM ["+SafeTableName(TableName)+"] WHERE InfoID IN (");
            strSql.Append(ids.ToString());
            strSql.Append(")");
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString());
            // A query that matches no rows also gives null. Callers get null both for bad input
            // and for no match, and must check for it before reading Rows.
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }

        /// <summary>
        /// 按条件获取扩展表
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ChId"></param>
        /// <param name="ColId"></param>
        /// <param name="InfoId"></param>
        /// <returns></returns>
        public DataTable GetExtendContent(string TableName, int ChId, int ColId, int InfoId)
        {
            // Unlike the delete procedure, this lookup procedure takes four parameters and no
            // FieldId.
            SqlParameter[] parm = {
                                      new SqlParameter("@TableName",SqlDbType.NVarChar,50),
                                      new SqlParameter("@ChId",SqlDbType.Int,4),
                                      new SqlParameter("@ColId",SqlDbType.Int,4),
                                      new SqlParameter("@InfoId",SqlDbType.Int,4)
                                  };
            parm[0].Value = TableName;
            parm[1].Value = ChId;
            parm[2].Value = ColId;
            parm[3].Value = InfoId;
            // Row selection from the three IDs happens inside the stored procedure; this method
            // only passes the values through.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "[Proc_ExtendContent]", parm);
            // An empty result becomes null, the same as in the ID-list overload, so callers handle
            // both lookups the same way.
            if(dt.Rows.Count>0)
            {
                return dt;
            }
            return null;
        }

        /// <summary>
        /// 判断扩展表数据是否未超过最大数
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="ExtendContentNum">最大数（万条）</param>
        /// <returns></returns>
        public bool GetExtendContentCount(string TableName,int ExtendContentNum)
        {
            StringBuilder strSql = new StringBuilder();
            // COUNT(*) counts every row in the named table, with no filter by channel, column or
            // info item.
            strSql.Append("SELECT COUNT(*) FROM ["+SafeTableName(TableName)+"]");
            // ExecuteScalar returns the single count cell as an object, and Convert.ToInt32 turns
            // it into an int for the comparison.
            int count = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString()));
            // ExtendContentNum is given in units of ten thousand rows. With 5 the limit is 50000,
            // so 49999 rows return true and 50000 return false: the limit itself already counts as
            // full.
            if (count < (ExtendContentNum * 10000))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 修改扩展表数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="model"></param>
        public void UpdateExtendContent(string TableName,M_ExtendContent model)
        {
            // Same bool-to-0/1 mapping as in AddExtendContent, since both methods write the same
            // Bit column.
            int Bit = 0;
            if (model.Bit)
            {
                Bit = 1;
            }
            StringBuilder strSql = new StringBuilder();
            // Every data column is overwritten, so a null field in the model clears that column to
            // NULL rather than leaving its old value.
            strSql.Append("update [" + SafeTableName(TableName) + "] set ");
            // ID is not in the SET list; it only picks the row in the WHERE clause at the end.
            strSql.Append("ChID=@ChID,");
            strSql.Append("InfoID=@InfoID,");
            strSql.Append("ColID=@ColID,");
            strSql.Append("EContent01=@EContent01,");
            strSql.Append("EContent02=@EContent02,");
            strSql.Append("EContent03=@EContent03,");
            strSql.Append("EContent04=@EContent04,");
            strSql.Append("EContent05=@EContent05,");
            strSql.Append("EContent06=@EContent06,");
            strSql.Append("EContent07=@EContent07,");
            strSql.Append("EContent08=@EContent08,");
            strSql.Append("EContent09=@EContent09,");
            strSql.Append("EContent10=@EContent10,");
            strSql.Append("EContent11=@EContent11,");
            strSql.Append("EContent12=@EContent12,");
            strSql.Append("EContent13=@EContent13,");
            strSql.Append("EContent14=@EContent14,");
            strSql.Append("EContent15=@EContent15,");
            strSql.Append("EContent16=@EContent16,");
            strSql.Append("EContent17=@EContent17,");
            strSql.Append("EContent18=@EContent18,");
            strSql.Append("EContent19=@EContent19,");
            strSql.Append("EContent20=@EContent20,");
            strSql.Append("EContent21=@EContent21,");
            strSql.Append("EContent22=@EContent22,");
            strSql.Append("EContent23=@EContent23,");
            strSql.Append("EContent24=@EContent24,");
            strSql.Append("EContent25=@EContent25,");
            strSql.Append("EContent26=@EContent26,");
            strSql.Append("EContent27=@EContent27,");
            strSql.Append("EContent28=@EContent28,");
            strSql.Append("EContent29=@EContent29,");
            strSql.Append("EContent30=@EContent30,");
            strSql.Append("Bit=@Bit,");
            strSql.Append("EContent31=@EContent31,");
            strSql.Append("EContent32=@EContent32,");
            strSql.Append("EContent33=@EContent33,");
            strSql.Append("EContent34=@EContent34,");
            // The last assignment has no trailing comma, and the WHERE clause starts with a space,
            // so the text joins correctly.
            strSql.Append("EContent35=@EContent35");
            // Only the row whose ID equals model.ID is changed. If no row matches, nothing is
            // updated, and this method neither checks nor reports it.
            strSql.Append(" where ID=@ID");
            // This array repeats the insert parameters and adds @ID last for the WHERE clause.
            // Binding is by name, so the order of ChID, InfoID and ColID here does not need to
            // match the SET list.
            SqlParameter[] parm = {
                                      new SqlParameter("@ChID", DbValue(model.ChID)),
                                      new SqlParameter("@InfoID", DbValue(model.InfoID)),
                                      new SqlParameter("@ColID", DbValue(model.ColID)),
                                      new SqlParameter("@EContent01", DbValue(model.EContent01)),
                                      new SqlParameter("@EContent02", DbValue(model.EContent02)),
                                      new SqlParameter("@EContent03", DbValue(model.EContent03)),
                                      new SqlParameter("@EContent04", DbValue(model.EContent04)),
                                      new SqlParameter("@EContent05", DbValue(model.EContent05)),
                                      new SqlParameter("@EContent06", DbValue(model.EContent06)),
                                      new SqlParameter("@EContent07", DbValue(model.EContent07)),
                                      new SqlParameter("@EContent08", DbValue(model.EContent08)),
                                      new SqlParameter("@EContent09", DbValue(model.EContent09)),
                                      new SqlParameter("@EContent10", DbValue(model.EContent10)),
                                      new SqlParameter("@EContent11", DbValue(model.EContent11)),
                                      new SqlParameter("@EContent12", DbValue(model.EContent12)),
                                      new SqlParameter("@EContent13", DbValue(model.EContent13)),
                                      new SqlParameter("@EContent14", DbValue(model.EContent14)),
                                      new SqlParameter("@EContent15", DbValue(model.EContent15)),
                                      new SqlParameter("@EContent16", DbValue(model.EContent16)),
                                      new SqlParameter("@EContent17", DbValue(model.EContent17)),
                                      new SqlParameter("@EContent18", DbValue(model.EContent18)),
                                      new SqlParameter("@EContent19", DbValue(model.EContent19)),
                                      new SqlParameter("@EContent20", DbValue(model.EContent20)),
                                      new SqlParameter("@EContent21", DbValue(model.EContent21)),
                                      new SqlParameter("@EContent22", DbValue(model.EContent22)),
                                      new SqlParameter("@EContent23", DbValue(model.EContent23)),
                                      new SqlParameter("@EContent24", DbValue(model.EContent24)),
                                      new SqlParameter("@EContent25", DbValue(model.EContent25)),
                                      new SqlParameter("@EContent26", DbValue(model.EContent26)),
                                      new SqlParameter("@EContent27", DbValue(model.EContent27)),
                                      new SqlParameter("@EContent28", DbValue(model.EContent28)),
                                      new SqlParameter("@EContent29", DbValue(model.EContent29)),
                                      new SqlParameter("@EContent30", DbValue(model.EContent30)),
                                      new SqlParameter("@Bit", DbValue(Bit)),
                                      new SqlParameter("@EContent31", DbValue(model.EContent31)),
                                      new SqlParameter("@EContent32", DbValue(model.EContent32)),
                                      new SqlParameter("@EContent33", DbValue(model.EContent33)),
                                      new SqlParameter("@EContent34", DbValue(model.EContent34)),
                                      new SqlParameter("@EContent35", DbValue(model.EContent35)),
                                      new SqlParameter("@ID", DbValue(model.ID))
                                  };
            // As with the insert, the affected-row count is ignored, so a missing ID goes
            // unnoticed, while SQL errors come back as exceptions.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.Text, strSql.ToString(), parm);
        }

    }
}
