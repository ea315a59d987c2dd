/*
 * Runs the CMS content queries behind the ICreate interface: it reads article lists, single
 * articles, neighbour articles, counts and "dig" numbers, and records a dig. Most methods pack
 * their arguments into a SqlParameter array and run a stored procedure through SqlHelper against
 * SqlHelper.ConnectionStringCms. They hand back the raw DataTable, DataRow, DataSet or int without
 * mapping it to model objects. Three public methods build SQL text themselves. GetField_InfoList
 * gets its WHERE clause and parameter list from GetSearchCondition and quotes names with
 * QuoteName. GetSite_SpecialInfoCount and GetSite_SpecialInfoList join SELECTs over a
 * comma-separated list of tables with UNION, and the list version sorts the result with
 * QuoteOrder. The class holds no state, so methods can be called in any order.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Sytavex.DALFactory;
using Sytavex.Common;
using Sytavex.Model;
using Sytavex.Conn;

namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// Has no fields, so each call stands alone: it builds its own parameters, runs one or two
	/// commands and returns what SqlHelper returned.
	/// </summary>
	public class Create : ICreate
	{
	    #region 文章相关函数

	    /// <summary>
        /// 获得各个栏目下的几个头条文章列表
        /// </summary>
        /// <param name="infoCount"></param>
        /// <param name="colid"></param>
        /// <param name="isImg"></param>
        /// <returns></returns>
        public DataTable GetArticle_HeadeList(int infoCount, int colid, bool isImg)
        {
            // Values bind to the procedure by parameter name, not position; infoCount travels as
            // @SelectCount, so renaming either side breaks the binding, and the bool goes over as
            // a bit.
            SqlParameter[] parameters = {
										 new SqlParameter("@SelectCount", infoCount), 
										 new SqlParameter("@colid", colid), 
										 new SqlParameter("@isImg", isImg)}; 
            // Row shape, ordering and how many rows come back are decided inside
            // sp_DZ_GetArticle_Header; this method only passes the result through.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetArticle_Header", parameters);
        }

	    #endregion

	    #region 频道相关函数

	    /// <summary>
        /// 获得频道的不同栏目的文章列表
        /// </summary>
        /// <param name="chId"></param>
        /// <param name="colCount"></param>
        /// <param name="colIdStr"></param>
        /// <returns></returns>
        public DataTable GetChannel_Column_InfoList(int chId, int colCount, string colIdStr)
        {
		    // colIdStr is sent as one string, so any splitting of the column list happens inside
		    // the procedure; colCount is sent under the name @count.
		    SqlParameter[] parameters = {
										  new SqlParameter("@chId", chId), 
										  new SqlParameter("@count", colCount), 
										  new SqlParameter("@colIdStr", colIdStr)}; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetChannel_Column_InfoList", parameters);
        }

        /// <summary>
        /// 获取频道内文章数
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="chidStr"></param>
        /// <param name="dateStr"></param>
        /// <returns></returns>
        public int GetChannel_FinallyInfoCount(string tableName, string chidStr, string dateStr)
        {
            // tableName and chidStr reach the procedure as plain values; what the procedure does
            // with them is not controlled here.
            SqlParameter[] parameters = {
                                         new SqlParameter("@tableName", tableName), 
										 new SqlParameter("@chidStr", chidStr),
										 new SqlParameter("@dateStr", dateStr)}; 
            // Convert.ToInt32 turns the scalar into an int; a null reference becomes 0, while a
            // non-numeric value throws.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetChannel_FinallyInfoCount", parameters));
        }
    

        /// <summary>
        /// 根据最后状态读取频道的文章
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="chIdStr"></param>
        /// <param name="dateStr"></param>
        /// <param name="orderStr"></param>
        /// <param name="isPadding"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetChannel_FinallyInfoList(string tableName, string chIdStr, string dateStr, string orderStr, bool isPadding, int pageIndex, int pageSize)
        {
            // Same seven values as GetColumn_FinallyInfoList except for @chIdStr; pageIndex and
            // pageSize choose the page inside the procedure, and isPadding goes over as a bit.
            SqlParameter[] parameters = { 
                                         new SqlParameter("@tableName", tableName), 
                                         new SqlParameter("@chIdStr", chIdStr),
                                         new SqlParameter("@dateStr", dateStr),
                                         new SqlParameter("@orderStr", orderStr),
                                         new SqlParameter("@isPadding", isPadding),
                                         new SqlParameter("@pageIndex", pageIndex),
                                         new SqlParameter("@pageSize", pageSize)
                                        }; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetChannel_FinallyInfoList", parameters);
        }

        /// <summary>
        /// 读取频道文章列表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="infoCount">文章数量</param>
        /// <param name="chid">栏目ID</param>
        /// <param name="typeStr">属性</param>
        /// <param name="dateStr">期限</param>
        /// <param name="orderStr">排序</param>
        /// <returns></returns>
        public DataTable GetChannel_InfoList(string tableName, int infoCount, int chid, string typeStr, string dateStr, string orderStr)
        {
		    // chid here is a single int, whereas the column variant GetColumn_InfoList takes a
		    // string of ids; typeStr, dateStr and orderStr are passed unchanged for the procedure
		    // to interpret.
		    SqlParameter[] parameters = {
                                         new SqlParameter("@tableName", tableName), 
										 new SqlParameter("@infoCount", infoCount),
										 new SqlParameter("@chid", chid),
										 new SqlParameter("@typeStr", typeStr),
										 new SqlParameter("@dateStr", dateStr),
										 new SqlParameter("@orderStr", orderStr)};
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetChannel_InfoList", parameters);
        }

        /// <summary>
        /// 获得频道里某一专题的文章数量
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="infoCount"></param>
        /// <param name="specialIdStr"></param>
        /// <param name="dateStr"></param>
        /// <returns></returns>
        public int GetChannel_SpecialInfoCount(string tableName, int infoCount, string specialIdStr, string dateStr)
        {
            // infoCount is sent with the filters even though the result is a count; its effect on
            // the number is up to sp_DZ_GetChannel_SpecialInfoCount.
            SqlParameter[] parameters = {
                                    new SqlParameter("@tableName", tableName), 
									new SqlParameter("@infoCount", infoCount),
                                    new SqlParameter("@specialIdStr", specialIdStr),
                                    new SqlParameter("@dateStr", dateStr)}; 
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetChannel_SpecialInfoCount", parameters));
        }

        /// <summary>
        /// 由频道获取专题文章列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="infoCount"></param>
        /// <param name="specialIdStr"></param>
        /// <param name="dateStr"></param>
        /// <param name="orderStr"></param>
        /// <returns></returns>
        public DataTable GetChannel_SpecialInfoList(string tableName, int infoCount, string specialIdStr, string dateStr, string orderStr)
        {
            // specialIdStr is passed as text here, while GetSite_SpecialInfoList wraps the same
            // kind of value in % for a LIKE match in its own SQL.
            SqlParameter[] parameters = {
										 new SqlParameter("@tableName", tableName), 
										 new SqlParameter("@infoCount", infoCount),
                                         new SqlParameter("@specialIdStr", specialIdStr),
                                         new SqlParameter("@dateStr", dateStr),
                                         new SqlParameter("@orderStr", orderStr)}; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetChannel_SpecialInfoList", parameters);
        }
	    #endregion

        #region 获取上一条，下一条文章

		/// <summary>
		/// 获取上一条，下一条文章
		/// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="id">文章编号</param>
        /// <param name="colid">栏目编号</param>
        /// <param name="direct">方向 prew or next</param>
		/// <returns></returns>
        public DataRow GetCloseInfo(string tableName, int id, int colid, string direct)
        {
            // direct is sent as text without checking, so any value other than the two documented
            // ones goes to the procedure unchanged.
            SqlParameter[] parameters = {
										 new SqlParameter("@tableName", tableName), 
										 new SqlParameter("@id", id),
										 new SqlParameter("@colid", colid),
										 new SqlParameter("@direct", direct)};
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetCloseInfo", parameters);
            // Both a null table and an empty one give null, so a caller must null-check to detect
            // that there is no neighbouring article.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

	    #endregion

        #region 栏目相关函数

        /// <summary>
        /// 根据指定栏目获取下级子栏目的文章列表
        /// </summary>
        /// <param name="colId"></param>
        /// <param name="colCount"></param>
        /// <returns></returns>
        public DataTable GetColumn_ChildCol_InfoList(int colId, int colCount)
        {
		    // colCount is the only size control; how many child columns and articles per column
		    // come back is decided by the procedure.
		    SqlParameter[] parameters = {
										 new SqlParameter("@colId", colId),
										 new SqlParameter("@colCount", colCount)}; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetColumn_ChildCol_InfoList", parameters);
        }

        /// <summary>
        /// 获取栏目内文章数
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="colIdStr">栏目编号(数组)</param>
        /// <param name="dateStr">期限</param>
        /// <returns></returns>
        public int GetColumn_FinallyInfoCount(string tableName, string colIdStr, string dateStr)
        {
            // Same shape as GetChannel_FinallyInfoCount but filters by columns instead of
            // channels.
            SqlParameter[] parameters = {
                                         new SqlParameter("@tableName", tableName), 
										 new SqlParameter("@colIdStr", colIdStr),
										 new SqlParameter("@dateStr", dateStr)}; 
            // Same conversion as the channel count: a null scalar becomes 0.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetColumn_FinallyInfoCount", parameters));
        }

        /// <summary>
        /// 根据最后发布状态获取栏目文章
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="colIdStr"></param>
        /// <param name="dateStr"></param>
        /// <param name="orderStr"></param>
        /// <param name="isPadding"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetColumn_FinallyInfoList(string tableName, string colIdStr, string dateStr, string orderStr, bool isPadding, int pageIndex, int pageSize)
        {
            // Mirrors GetChannel_FinallyInfoList with @colIdStr in place of @chIdStr; parameter
            // names must match the procedure exactly.
            SqlParameter[] parameters = {
											new SqlParameter("@tableName", tableName), 
											new SqlParameter("@colIdStr", colIdStr),
											new SqlParameter("@dateStr", dateStr),
											new SqlParameter("@orderStr", orderStr),
											new SqlParameter("@isPadding", isPadding),
											new SqlParameter("@pageIndex", pageIndex),
											new SqlParameter("@pageSize", pageSize)
			                             }; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetColumn_FinallyInfoList", parameters);
        }

        /// <summary>
        /// 根据指定Flash属性获取列表(专用:列表最后一行)
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="chId"></param>
        /// <param name="colIdStr"></param>
        /// <param name="infoCount"></param>
        /// <returns></returns>
        public DataTable GetColumn_FlashInfoList(string tableName, int chId, string colIdStr, int infoCount)
        {
            // Both the channel id and the column id string are sent; which one takes effect is
            // decided in sp_DZ_GetColumn_FlashInfoList.
            SqlParameter[] parameters = {
                                        new SqlParameter("@tableName", tableName),
                                        new SqlParameter("@chId", chId),
										new SqlParameter("@colIdStr", colIdStr),
										new SqlParameter("@infoCount", infoCount)}; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetColumn_FlashInfoList", parameters);
        }

        /// <summary>
        /// 读取栏目文章列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="infoCount"></param>
        /// <param name="colIdStr"></param>
        /// <param name="typeStr"></param>
        /// <param name="dateStr"></param>
        /// <param name="orderStr"></param>
        /// <returns></returns>
        public DataTable GetColumn_InfoList(string tableName, int infoCount, string colIdStr, string typeStr, string dateStr, string orderStr)
        {
		    // Same six-value pattern as GetChannel_InfoList, with a column id string instead of
		    // one channel id.
		    SqlParameter[] parameters = {
										new SqlParameter("@tableName", tableName), 
										new SqlParameter("@infoCount", infoCount), 
										new SqlParameter("@colIdStr", colIdStr),
										new SqlParameter("@typeStr", typeStr),
										new SqlParameter("@dateStr", dateStr),
										new SqlParameter("@orderStr", orderStr)}; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetColumn_InfoList", parameters);
        }

        /// <summary>
        /// 获取指定栏目(或下级子栏目)的全部文章(内部栏目列表专用)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="colId">栏目编号</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面大小</param>
        /// <returns></returns>
        public DataTable GetColumnAll(string tableName, string colId, int pageIndex, int pageSize)
        {
            // From here on, several methods create parameters with an explicit SqlDbType and
            // assign values afterwards by index, so the array order and the index assignments
            // below must stay in step. NVarChar without a size lets the provider size it from the
            // value.
            SqlParameter[] parameters = {
                                    new SqlParameter("@tableName", SqlDbType.NVarChar),
                                    new SqlParameter("@colId", SqlDbType.NVarChar),
                                    new SqlParameter("@PageNumber", SqlDbType.Int),
                                    new SqlParameter("@PageSize", SqlDbType.Int)
                                    };
            parameters[0].Value = tableName;
            parameters[1].Value = colId;
            // pageIndex is bound to @PageNumber, the name the procedure expects.
            parameters[2].Value = pageIndex;
            parameters[3].Value = pageSize;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetColumnAll", parameters);
            return dt;
        }
	    #endregion

	    #region 获取时间范围内文章列表

        /// <summary>
        /// 获取时间范围内文章列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable GetDateRange(string tableName, string startDate, string endDate, int pageIndex, int pageSize)
        {
            // The dates stay strings, declared as NVarChar of size 15, so any conversion to a date
            // happens in the procedure, not in .NET.
            SqlParameter[] parameters = {
                                      new SqlParameter("@tableName", SqlDbType.NVarChar),
                                      new SqlParameter("@startDate", SqlDbType.NVarChar,15),
                                      new SqlParameter("@endDate", SqlDbType.NVarChar,15),
                                      new SqlParameter("@PageNumber", SqlDbType.Int),
                                      new SqlParameter("@PageSize", SqlDbType.Int)
                                    };
            parameters[0].Value = tableName;
            parameters[1].Value = startDate;
            parameters[2].Value = endDate;
            parameters[3].Value = pageIndex;
            parameters[4].Value = pageSize;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetDateRange", parameters);
            return dt;
        }
	    #endregion

        #region 获取顶数

        /// <summary>
        /// 获取顶数
        /// </summary>
        /// <param name="modelId"></param>
        /// <param name="infoId"></param>
        /// <returns></returns>
        public int GetDigCount(int modelId, int infoId)
        {
            // Starts at 0 so that a missing scalar returns zero digs instead of throwing.
            int count = 0;
            SqlParameter[] parameters = {
                      new SqlParameter("@modelId", modelId),
                      new SqlParameter("@infoId", infoId)
            };
            object obj = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetDigCount", parameters);
            // Only a null result keeps the default; any other value goes through Convert.ToInt32.
            if (obj != null)
            {
                count = Convert.ToInt32(obj);
            }
            return count;
        }

        #endregion

        #region 获得带搜索条件的文章列表（用在文章管理页和搜索页）

        /// <summary>
		/// 获得带搜索条件的文章列表（用在文章管理页和搜索页）
		/// </summary>
        /// <param name="modelType">模型类型 1文章 2产品 3下载 4图片</param>
        /// <param name="tableName">表名</param>
		/// <param name="chId">频道编号</param>
		/// <param name="colId">栏目编号</param>
		/// <param name="fieldName">搜索字段名</param>
		/// <param name="keyword">搜索关键词</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">页面大小</param>
		/// <param name="recordCount">记录总数</param>
		/// <returns></returns>
        public DataTable GetField_InfoList(int modelType, string tableName, int chId, int colId, string fieldName, string keyword, int pageIndex, int pageSize, ref int recordCount)
        {
            // Filled by GetSearchCondition with name and value pairs while it builds the WHERE
            // text, so each placeholder in the SQL and its value are produced in the same step.
            ArrayList sqlParms = new ArrayList();
		    // Fixed column list; the SELECT puts a constant 0 before it, so every column in the
		    // returned table sits one position later than in this list.
		    string columnString = "InfoID,ChannelID,ColumnID,SpecialID,Title,Summary,CommentCount,ReadCount,AddDate,InefficientDate,SortID,ReferenceID,ClickCount,EliteLevel,Status,ExtField1,ExtField2,ExtField3,UserName";
            // The table name is bracket-quoted by QuoteName; rows with Status of 0 or less are
            // never returned or counted.
            string sqlFrom = " FROM " + QuoteName(tableName) + " WHERE Status > 0 ";
            // prefix is either empty or a run of " AND ..." clauses ending in a space, which is
            // why it can follow the WHERE directly and be used twice.
            string prefix = GetSearchCondition(chId, colId, fieldName, keyword, modelType, sqlParms);
            string sqlPager = string.Empty;
            // Page 1 needs only TOP; later pages leave out the ids that earlier pages would
            // contain.
            if (pageIndex == 1)
            {
                sqlPager = "SELECT TOP " + pageSize + " 0," + columnString + sqlFrom + prefix;
            }
            else
            {
                // Example: pageIndex 3 and pageSize 20 give SELECT TOP 20 ... AND InfoId NOT
                // IN(SELECT TOP 40 InfoID ...), which leaves out the first 40 matching ids. The
                // subquery repeats sqlFrom and prefix, so both use the same filters and the same
                // placeholders.
                sqlPager = "SELECT TOP " + pageSize + " 0," + columnString + sqlFrom + prefix +
                         " AND InfoId NOT IN(SELECT TOP " + ((pageIndex - 1) * pageSize) + " InfoID" + sqlFrom + prefix + ")";
            }

		    // One SqlParameter per collected Item; a placeholder used in both the outer query and
		    // the subquery needs only one parameter because they share the name.
		    SqlParameter[] parameters = new SqlParameter[sqlParms.Count];
		    for (int i = 0; i < parameters.Length; i++)
		    {
		        Item item = (Item) sqlParms[i];
                parameters[i] = new SqlParameter(item.Name, item.Value);
		    }
            // A text command: the SQL string is built in this method and only the keyword and id
            // values travel as parameters.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, sqlPager, parameters);

            //查询记录总数
            sqlPager = "SELECT COUNT(*)" + sqlFrom + prefix;
            // The parameter array from the page query is used again here because the count query
            // has the same placeholders.
            recordCount = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.Text, sqlPager, parameters));
            return dt;
        }

	    #endregion

        #region 获取编号范围内文章列表

        /// <summary>
        /// 获取编号范围内文章列表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="startId">起始编号</param>
        /// <param name="endId">结束编号</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面大小</param>
        /// <returns></returns>
        public DataTable GetIdRange(string tableName, int startId, int endId, int pageIndex, int pageSize)
        {
            // Same index-based pattern as GetColumnAll; startId and endId are typed Int.
            SqlParameter[] parameters = {
                                      new SqlParameter("@tableName", SqlDbType.NVarChar),
                                      new SqlParameter("@startId", SqlDbType.Int),
                                      new SqlParameter("@endId", SqlDbType.Int),
                                      new SqlParameter("@PageNumber", SqlDbType.Int),
                                      new SqlParameter("@PageSize", SqlDbType.Int)
                                    };
            parameters[0].Value = tableName;
            parameters[1].Value = startId;
            parameters[2].Value = endId;
            parameters[3].Value = pageIndex;
            parameters[4].Value = pageSize;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetIdRange", parameters);
            return dt;
        }

        #endregion

        #region 根据文章ID获取文章

        /// <summary>
		/// 根据文章ID获取文章
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="cursorPage">指针页</param>
		/// <param name="pageSize">页面大小</param>
		/// <returns></returns>
        public DataTable GetInfo(string tableName, int cursorPage, int pageSize)
        {
            // This array is ordered @PageIndex, @PageSize, @tableName, unlike its neighbours, so
            // the index assignments below follow that order; cursorPage goes in as @PageIndex.
            SqlParameter[] parameters = {
                                    new SqlParameter("@PageIndex", SqlDbType.Int),
                                    new SqlParameter("@PageSize", SqlDbType.Int),
                                    new SqlParameter("@tableName", SqlDbType.NVarChar)
                                        };
            parameters[0].Value = cursorPage;
            parameters[1].Value = pageSize;
            parameters[2].Value = tableName;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetInfo", parameters);
            return dt;
        }

	    #endregion

        #region 获取信息相关数据

        /// <summary>
		/// 获取相关推荐列表
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="infoCount">数量</param>
		/// <param name="whereStr">查询范围条件(eg:colId:1,1,2,0)</param>
		/// <returns></returns>
        public DataTable GetInfo_RelationInfoList(string tableName, int infoCount, string whereStr)
        {
		    // whereStr is passed unparsed; the procedure reads the compact format shown in the doc
		    // comment.
		    SqlParameter[] parameters = {
										 new SqlParameter("@tableName", tableName), 
										 new SqlParameter("@infoCount", infoCount),
										 new SqlParameter("@whereStr", whereStr)}; 
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetInfo_RelationInfoList", parameters);
        }

        /// <summary>
        /// 根据文章ID获取文章信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="id">文章ID</param>
        /// <returns></returns>
        public DataRow GetInfoById(string tableName, int id)
        {
            // Here id comes first and tableName second, and the assignments below use the same
            // order.
            SqlParameter[] parameters = {
                                    new SqlParameter("@id", SqlDbType.Int),
                                    new SqlParameter("@tableName", SqlDbType.NVarChar)
                                        };
            parameters[0].Value = id;
            parameters[1].Value = tableName;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetInfoById", parameters);
            // Only the first row is used; any further rows are ignored, and no rows gives null.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
	    #endregion

        #region 特例查询的文章列表

        /// <summary>
		/// 特例查询的文章列表
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="chId"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
        public DataSet GetIrregularr(string tableName, int chId, int pageIndex, int pageSize)
        {
            // Returns a DataSet rather than a DataTable, so every result set the procedure
            // produces becomes its own table in ds.Tables.
            SqlParameter[] parameters = {
                                    new SqlParameter("@chId", chId),
									new SqlParameter("@tableName", tableName),
									new SqlParameter("@pageIndex", pageIndex),
									new SqlParameter("@pageSize", pageSize)}; 

            DataSet ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_Irregularr", parameters);
            return ds;
        }

	    #endregion

        #region 最新 热门 推荐

        /// <summary>
        /// 获取最新文章列表
        /// </summary>        
        public DataTable GetNewRecordNum(string tableName, int topNum, int pageIndex, int pageSize)
        {
            // topNum travels as @TopNum and pageIndex as @PageNumber; the procedure decides how
            // the top limit and paging combine.
            SqlParameter[] parameters = {
                                    new SqlParameter("@tableName", SqlDbType.NVarChar),
                                    new SqlParameter("@TopNum", SqlDbType.Int), 
                                    new SqlParameter("@PageNumber", SqlDbType.Int),
                                    new SqlParameter("@PageSize", SqlDbType.Int)
                                    };
            parameters[0].Value = tableName;
            parameters[1].Value = topNum;
            parameters[2].Value = pageIndex;
            parameters[3].Value = pageSize;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetNewRecordNum", parameters);
            return dt;
        }

        #endregion

        #region 按照属性获取Info

	    /// <summary>
        /// 获取属性相关文章数
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="preWhe">属性字段</param>
        /// <param name="dateStr">日期范围</param>
        /// <returns></returns>
        public int GetPropertyCount(string tableName, string preWhe, string dateStr)
        {
		    // All three values are NVarChar: preWhe and dateStr are text conditions for the
		    // procedure, not typed values.
		    SqlParameter[] parameters = {
                                    new SqlParameter("@tableName", SqlDbType.NVarChar),
										new SqlParameter("@preWhe", SqlDbType.NVarChar),
										new SqlParameter("@dateStr", SqlDbType.NVarChar)}; 

            parameters[0].Value = tableName;
            parameters[1].Value = preWhe;
            parameters[2].Value = dateStr;
            // Reads the first cell of the first row; if the procedure returns no rows, Rows[0]
            // throws, so a count procedure is expected to return exactly one row.
            return StringHelper.ToInt32(SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetPropertyCount", parameters).Rows[0][0].ToString());
        }

        /// <summary>
        /// 按照属性获取InfoList
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="infoCount">文章数量</param>
        /// <param name="proWhe">属性字段</param>
        /// <param name="dateStr">时间范围</param>
        /// <param name="orderStr">排序方式</param>
        /// <param name="isPage">是否分页</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面大小</param>
        /// <returns></returns>
        public DataTable GetPropertyList(string tableName, int infoCount, string proWhe, string dateStr, string orderStr, int isPage, int pageIndex, int pageSize)
        {
		    // isPage is an int flag rather than a bool, passed as SqlDbType.Int.
		    SqlParameter[] parameters = {
                                    new SqlParameter("@tableName", SqlDbType.NVarChar),
                                    new SqlParameter("@infoCount", SqlDbType.Int),
										new SqlParameter("@proWhe", SqlDbType.NVarChar), 
										new SqlParameter("@dateStr", SqlDbType.NVarChar),
										new SqlParameter("@orderStr", SqlDbType.NVarChar), 
										new SqlParameter("@isPage", SqlDbType.Int), 
										new SqlParameter("@pageIndex", SqlDbType.Int),
										new SqlParameter("@pageSize", SqlDbType.Int)}; 

            parameters[0].Value = tableName;
            parameters[1].Value = infoCount;
            parameters[2].Value = proWhe;
            parameters[3].Value = dateStr;
            parameters[4].Value = orderStr;
            parameters[5].Value = isPage;
            parameters[6].Value = pageIndex;
            parameters[7].Value = pageSize;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetPropertyList", parameters);
            // An empty result becomes null, so callers must test for null rather than for
            // Rows.Count of 0.
            return (dt.Rows.Count > 0) ? dt : null;
        }

	    #endregion

        #region 获取专题内文章列表


        /// <summary>
        /// 按照条件获取整体查询字段
        /// </summary>
        /// <param name="chId">频道编号</param>
        /// <param name="colId">栏目编号</param>
        /// <param name="fieldNameStr">搜索字段名</param>
        /// <param name="keywordStr">搜索关键词</param>
        /// <param name="modelType">模型类型(1文章2产品3下载4图片)</param>
        /// <param name="paramList">参数列表</param>
        /// <returns></returns>
        private string GetSearchCondition(int chId, int colId, string fieldNameStr, string keywordStr, int modelType, ArrayList paramList)
        {
            Item item = new Item();
		    // Collects " AND ..." clauses; stays empty when no filter applies, and the method then
		    // returns a single space.
		    string strSql = string.Empty;
            // A chId or colId of 0 means no filter on that column. The id is stored as a string,
            // so the parameter is sent as NVarChar and SQL Server converts it when comparing.
            if (chId != 0)
            {
                strSql += " AND ChannelID=@chId";
                item.Name = "@chId";
                item.Value = chId.ToString();
                paramList.Add(item);
            }
            if (colId != 0)
            {	
				strSql += " AND ColumnID=@colId";
                item.Name = "@colId";
                item.Value = colId.ToString();
                paramList.Add(item);
            }

            // Both strings must be non-empty; if either is empty, no field filter is added at all.
            if (fieldNameStr.Length != 0 && keywordStr.Length != 0)
            {
				// Fields and keywords are paired by position after splitting on '$'; fields beyond
				// the last keyword stop the loop, and extra keywords are ignored.
				string[] filedArr = fieldNameStr.Split(new[] { '$' });
				string[] keywordArr = keywordStr.Split(new[] { '$' });
                for (int i = 0; i < filedArr.Length; i++)
                {
				    if (i >= keywordArr.Length)
				    {
                        break;
				    }
                    string keyword = keywordArr[i];
                    string inField = filedArr[i];
                    string compareString = "=";
                    // An empty keyword skips its field, but i still advances, so parameter names
                    // can have gaps such as @field0 followed by @field2.
                    if (keyword != string.Empty)
                    {
                        // Title, summary and tags (compared case-insensitively) become substring
                        // LIKE matches; any other field uses exact equality.
                        if (inField.ToLower() == "title" || inField.ToLower() == "summary" || inField.ToLower() == "tags")
                        {
                            compareString = "LIKE";
                            if (inField.ToLower() == "tags")
                            {
                                // For tags, ClearSearchCount and then SetTagSearchCount are called
                                // with the raw keyword and modelType before the wildcards are
                                // added, so these calls happen on every search that includes a
                                // tags keyword.
                                Tag _tagInfo = new Tag();
                                _tagInfo.ClearSearchCount();
                                _tagInfo.SetTagSearchCount(keyword, modelType);
                                keyword = "%" + keyword + "%";
                            }
                            else
                            {
                                keyword = "%" + keyword + "%";
                            }
                        }
                        // Example: fieldNameStr "Title$Author" and keywordStr "news$abc" give "
                        // AND [Title] LIKE @field0 AND [Author] = @field1", with values "%news%"
                        // and "abc".
                        string paramName = "@field" + i;
                        // The field name is bracket-quoted through QuoteName, while the keyword
                        // goes in only as a parameter value.
                        strSql += " AND " + QuoteName(inField) + " " + compareString + " " + paramName;

                        item.Name = paramName;
                        item.Value = keyword;
                        paramList.Add(item);
                    }
                }
            }
		    // The trailing space keeps the fragment separated from whatever the caller appends
		    // next, such as the NOT IN clause.
		    return strSql + " ";
        }

        /// <summary>
        /// Wraps an identifier in square brackets and doubles every ']' inside it, so "a]b" becomes
        /// "[a]]b]" and is still read as one identifier by T-SQL.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 排序方式中的每个字段名加上方括号，只保留ASC或DESC，如 "AddDate DESC,InfoID" 得 [AddDate] DESC,[InfoID]
        /// </summary>
        private static string QuoteOrder(string orderStr)
        {
            // Each comma-separated item is split on spaces with empty entries removed, so "AddDate
            // DESC" with two spaces is handled the same as with one.
            string[] items = orderStr.Split(new[] { ',' });
            for (int i = 0; i < items.Length; i++)
            {
                string[] words = items[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Only the last word is checked for a direction: "Title asc" gives "[Title] ASC",
                // "AddDate foo" gives "[AddDate]", and any words between the first and the last
                // are dropped.
                string direction = words[words.Length - 1].ToUpper();
                items[i] = QuoteName(words[0]) + (words.Length > 1 && (direction == "ASC" || direction == "DESC") ? " " + direction : "");
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 根据搜索条件获取专题文章数(注：请勿删全角半角空格)
        /// </summary>
        /// <param name="tableNameStr">表名</param>
        /// <param name="infoCount">文章数量</param>
        /// <param name="specialIdStr">专题编号</param>
        /// <param name="dateStr">日期范围</param>
        /// <returns></returns>
        public int GetSite_SpecialInfoCount(string tableNameStr, int infoCount, string specialIdStr, string dateStr)
        {
            // The same counter serves the loop that builds the SQL and the loop below that trims
            // rows.
            int i = 0;
            // Only an exactly empty string short-circuits to 0; a string of blanks goes on to
            // become a table name.
            if (tableNameStr == string.Empty)
            {
                return 0;
            }
            // Each comma-separated entry is used as a table name inside brackets with ']' doubled,
            // the same rule as QuoteName; spaces around the commas become part of the name.
            string[] tableArr = tableNameStr.Split(new[] { ',' });
            StringBuilder sbSql = new StringBuilder();
            string top = string.Empty;
            // TOP applies to each SELECT separately, so every table can contribute up to infoCount
            // rows; an infoCount of 0 or less means no limit.
            if (infoCount > 0)
            {
                top = " TOP " + infoCount + " ";
            }
            string selectStr = "SELECT" + top + " InfoID,ChannelID,ColumnID,SpecialID FROM [";
            // dateStr is read as a number of days; only a positive value adds the AddDate
            // condition, for example "7" keeps articles added in the last seven days.
            string whereStr = " WHERE SpecialID LIKE @specialIdStr " + (StringHelper.ToInt32(dateStr) > 0 ? " AND AddDate >= @dateStr " : "");
            for (i = 0; i < tableArr.Length; i++)
            {
                // Every table except the last is followed by UNION; UNION removes duplicate rows
                // across tables, and all SELECTs share the same column list.
                if (i < tableArr.Length - 1)
                {
                    sbSql.Append(selectStr);
                    sbSql.Append(tableArr[i].Replace("]", "]]"));
                    sbSql.Append("] " + whereStr);
                    sbSql.Append(" UNION ");
                    continue;
                }
                sbSql.Append(selectStr);
                sbSql.Append(tableArr[i].Replace("]", "]]"));
                sbSql.Append("] " + whereStr);
            }
            // Both parameters are always sent, even when the date condition is left out. The
            // cutoff is DateTime.Now minus the days, and the % on both sides makes LIKE match any
            // SpecialID that contains the given text.
            SqlParameter[] parameters = {
				new SqlParameter("@dateStr", DateTime.Now.AddDays(-StringHelper.ToInt32(dateStr))),
				new SqlParameter("@specialIdStr", "%" + specialIdStr + "%")
			};
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, sbSql.ToString(), parameters);
            // Brings the combined rows back to infoCount in total: two tables giving 15 rows with
            // infoCount 10 remove indexes 14 down to 10, leaving 10. An infoCount of 0 skips the
            // trim.
            i = dt.Rows.Count - 1;
            for (; infoCount != 0 && i >= infoCount; i--)
            {
                dt.Rows.RemoveAt(i);
            }
            // The count is taken after trimming, and the table is disposed because only the number
            // leaves this method.
            int count = dt.Rows.Count;
            dt.Dispose();
            return count;
        }

        /// <summary>
        /// 根据搜索条件获取专题文章(注：请勿删全角半角空格)
        /// </summary>
        /// <param name="tableNameStr">表名</param>
        /// <param name="infoCount">文章数量</param>
        /// <param name="specialIdStr">专题编号</param>
        /// <param name="dateStr">日期范围</param>
        /// <param name="orderStr">排序方式</param>
        /// <returns></returns>
        public DataTable GetSite_SpecialInfoList(string tableNameStr, int infoCount, string specialIdStr, string dateStr, string orderStr)
        {
		    // Builds the same UNION as GetSite_SpecialInfoCount but with the full display columns,
		    // and sorts and returns the rows.
		    int i = 0;
            if (tableNameStr == string.Empty)
            {
                // An empty table list gives null, not an empty DataTable.
                return null;
            }
            string[] tableArr = tableNameStr.Split(new[] { ',' });
            StringBuilder sbSql = new StringBuilder();
            string top = string.Empty;
            if (infoCount > 0)
            {
                top = " TOP " + infoCount + " ";
            }
            // Every listed table must have all of these columns, since each SELECT in a UNION must
            // return the same columns.
            string selectStr = "SELECT" + top + " InfoID,ChannelID,ColumnID,SpecialID,Title,ChannelName,ColumnName,ReferenceID,[FileName],ClassPath,Summary,Origin,Author,HtmlUrl,EliteLevel,Editor,CommentCount,ReadCount,ChannelIcon,AddDate,InefficientDate,ModelType,UserName,Into_ChannelID,Status ,ExtField1,ExtField2,ExtField3,ExtNum1,ExtNum2 FROM [";
            string whereStr = " WHERE SpecialID LIKE @specialIdStr " + (StringHelper.ToInt32(dateStr) > 0 ? " AND AddDate >= @dateStr " : "");
            for (i = 0; i < tableArr.Length; i++)
            {
                if (i < tableArr.Length - 1)
                {
                    sbSql.Append(selectStr);
                    sbSql.Append(tableArr[i].Replace("]", "]]"));
                    sbSql.Append("] " + whereStr);
                    sbSql.Append(" UNION ");
                    continue;
                }
                sbSql.Append(selectStr);
                sbSql.Append(tableArr[i].Replace("]", "]]"));
                sbSql.Append("] " + whereStr);
            }
            // ORDER BY applies to the whole union result, so the trim below keeps the first
            // infoCount rows in that sort order.
            sbSql.Append(" ORDER BY ");
            // Field names in orderStr are bracket-quoted and the direction is reduced to ASC or
            // DESC before going into the SQL text.
            sbSql.Append(QuoteOrder(orderStr));
            SqlParameter[] parameters = {
					new SqlParameter("@dateStr", DateTime.Now.AddDays(-StringHelper.ToInt32(dateStr))),
					new SqlParameter("@specialIdStr", "%" + specialIdStr + "%")
				};
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, sbSql.ToString(), parameters);
            i = dt.Rows.Count - 1;
            // Same trim as the count version: rows from index infoCount onward are removed from
            // the end, working backwards.
            for (; infoCount != 0 && i >= infoCount; i--)
            {
                dt.Rows.RemoveAt(i);
            }
            return dt;
        }

	    #endregion

        #region 获取记录数
        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="wheStr"></param>
        /// <param name="recordCount"></param>
        public void InfoRecordCount(string tableName, string wheStr, ref int recordCount)
        {
		    // @RecordCount is the only output; the procedure receives the where text and table
		    // name as NVarChar.
		    SqlParameter[] parameters = {
                                    new SqlParameter("@WhereStr", SqlDbType.NVarChar),
                                    new SqlParameter("@RecordCount", SqlDbType.Int),
										new SqlParameter("@TableName", SqlDbType.NVarChar)
			                        };
            parameters[0].Value = wheStr;
            parameters[1].Value = 0;
            // Marked as Output so that the procedure's value is written back into parameters[1]
            // after execution.
            parameters[1].Direction = ParameterDirection.Output;
            parameters[2].Value = tableName;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_GetField_RecordCount", parameters);
            // The count is read from the output parameter, not from the returned table, and goes
            // through a string to StringHelper.ToInt32.
            recordCount = StringHelper.ToInt32(parameters[1].Value.ToString());
                
        }

	    #endregion

        #region 获取最后一次创建的文章数

        /// <summary>
        /// 获取最后一次创建的文章数
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="topNum"></param>
        /// <returns></returns>
        public int LastInfoCount(string tableName, int topNum)
        {
            SqlParameter[] parameters = {
                                    new SqlParameter("@tableName", SqlDbType.NVarChar),
                                    new SqlParameter("@TopNum", SqlDbType.Int)
                                    };
            parameters[0].Value = tableName;
            parameters[1].Value = topNum;
            // A direct cast rather than Convert.ToInt32: the scalar must be a boxed int; a null
            // throws NullReferenceException and another numeric type such as bigint throws
            // InvalidCastException.
            int infoCount = (int)SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_LastInfoCount", parameters);
            return infoCount;
        }

        #endregion

        #region 顶一个

        /// <summary>
        /// 顶一个
        /// </summary>
        /// <param name="modelId"></param>
        /// <param name="infoId"></param>
        public void SetDigCount(int modelId, int infoId)
        {
            // Uses the same modelId and infoId pair that GetDigCount reads, so a dig recorded here
            // shows up there.
            SqlParameter[] parameters = {
                      new SqlParameter("@modelId", modelId),
                      new SqlParameter("@infoId", infoId)
            };
            // No result is read back; the change itself happens inside sp_DZ_SetDigCount.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_DZ_SetDigCount", parameters);
        }

        #endregion
    }
}
