/*
 * Data access for the temp-table records, with every operation delegated to a stored procedure on
 * the SqlHelperHost.ConnectionStringCms connection. Each method builds a fresh SqlParameter array,
 * fills it by position and runs either ExecuteNonQuery for writes or ExecuteDataTable for reads.
 * The class keeps no fields, so calls share no state and need no particular order. Most readers
 * (Exists, IsSend and the id-string GetList) read the first cell of the first returned row as an
 * integer and test whether it is above zero.
 */
using Sytavex.Conn.SqlHelperHost;
using Sytavex.DALFactory;
using Sytavex.Model;
using System;
using System.Data;
using System.Data.SqlClient;
namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// Implements ITempTable, so callers that reach this class through that interface get SQL
    /// Server behaviour from these procedure calls.
    /// </summary>
    public class TempTable : ITempTable
    {
        /// <summary>
        /// Inserts one row by passing every model property to Proc_TempTable_Add; nothing is
        /// returned, so any generated key or error must come from the procedure or an exception.
        /// </summary>
        public void Add(M_TempTable model)
        {

            // The array order is the contract: each index below must match the model property
            // written into it, so adding, removing or moving a parameter means shifting every
            // later index assignment.
            SqlParameter[] parameters =
            {
					new SqlParameter("@ID",SqlDbType.Int,4),
					new SqlParameter("@ChannelID",SqlDbType.Int,4),
					new SqlParameter("@ChannelName",SqlDbType.NVarChar,200),
					new SqlParameter("@ChannelType",SqlDbType.NVarChar,6),
					new SqlParameter("@RootID",SqlDbType.Int,4),
					new SqlParameter("@ParentID",SqlDbType.Int,4),
					new SqlParameter("@ParentPath",SqlDbType.VarChar,255),
					new SqlParameter("@InfoID",SqlDbType.Int,4),
					new SqlParameter("@InfoTitle",SqlDbType.NVarChar,20),
					new SqlParameter("@IsSpecial",SqlDbType.Int,4),
					new SqlParameter("@InfoType",SqlDbType.Int,4),
					new SqlParameter("@KeyWord",SqlDbType.NVarChar,50),
					new SqlParameter("@InfoHits",SqlDbType.Int,4),
					new SqlParameter("@InfoStars",SqlDbType.Int,4),
					new SqlParameter("@InfoDateTime",SqlDbType.DateTime),
					new SqlParameter("@InfoDateTimeCreated",SqlDbType.DateTime),
					new SqlParameter("@InfoChecked",SqlDbType.VarChar,255),
					new SqlParameter("@InfoCheckedLevel",SqlDbType.Int,4),
					new SqlParameter("@InfoHasImg",SqlDbType.Bit,1),
					new SqlParameter("@InfoImgCount",SqlDbType.Int,4),
					new SqlParameter("@InfoMovieCount",SqlDbType.Int,4),
					new SqlParameter("@InfoFilesCount",SqlDbType.Int,4),
					new SqlParameter("@InfoPow",SqlDbType.Int,4),
					new SqlParameter("@InfoSortID",SqlDbType.Int,4),
					new SqlParameter("@SubSiteID",SqlDbType.Int,4),
					new SqlParameter("@RootChannelPath",SqlDbType.NVarChar,300),
					new SqlParameter("@ChannelUrl",SqlDbType.VarChar,200),
					new SqlParameter("@IsAccount",SqlDbType.Bit,1),
					new SqlParameter("@IsDynamic",SqlDbType.Bit,1),
					new SqlParameter("@IsMyList",SqlDbType.Bit,1),
					new SqlParameter("@IsRecycle",SqlDbType.Bit,1),
					new SqlParameter("@IsDel",SqlDbType.Bit,1),
					new SqlParameter("@InfoUrl",SqlDbType.VarChar,300),
					new SqlParameter("@InfoTitleFull",SqlDbType.NVarChar,300),
					new SqlParameter("@IsSep",SqlDbType.Bit,1),
					new SqlParameter("@InfoImg",SqlDbType.VarChar,200),
					new SqlParameter("@InfoImgList",SqlDbType.NText),
					new SqlParameter("@InfoImgItem",SqlDbType.NText),
					new SqlParameter("@InfoAddUser",SqlDbType.NVarChar,50),
					new SqlParameter("@InfoItemsCount",SqlDbType.Int,4),
					new SqlParameter("@InfoCommCount",SqlDbType.Int,4),
					new SqlParameter("@InfoSendClient",SqlDbType.Bit),
					new SqlParameter("@InfoClickTime",SqlDbType.DateTime),
					new SqlParameter("@NewLevel",SqlDbType.Int)};
            // Values are written by index, so parameters[0] receives model.ID and parameters[43]
            // receives model.NewLevel; a mismatch would send a value under the wrong parameter
            // name without any compile error.
            parameters[0].Value = model.ID;
            parameters[1].Value = model.ChannelID;
            parameters[2].Value = model.ChannelName;
            parameters[3].Value = model.ChannelType;
            parameters[4].Value = model.RootID;
            parameters[5].Value = model.ParentID;
            parameters[6].Value = model.ParentPath;
            parameters[7].Value = model.InfoID;
            parameters[8].Value = model.InfoTitle;
            parameters[9].Value = model.IsSpecial;
            parameters[10].Value = model.InfoType;
            parameters[11].Value = model.KeyWord;
            parameters[12].Value = model.InfoHits;
            parameters[13].Value = model.InfoStars;
            parameters[14].Value = model.InfoDateTime;
            parameters[15].Value = model.InfoDateTimeCreated;
            parameters[16].Value = model.InfoChecked;
            parameters[17].Value = model.InfoCheckedLevel;
            parameters[18].Value = model.InfoHasImg;
            parameters[19].Value = model.InfoImgCount;
            parameters[20].Value = model.InfoMovieCount;
            parameters[21].Value = model.InfoFilesCount;
            parameters[22].Value = model.InfoPow;
            parameters[23].Value = model.InfoSortID;
            parameters[24].Value = model.SubSiteID;
            parameters[25].Value = model.RootChannelPath;
            parameters[26].Value = model.ChannelUrl;
            parameters[27].Value = model.IsAccount;
            parameters[28].Value = model.IsDynamic;
            parameters[29].Value = model.IsMyList;
            parameters[30].Value = model.IsRecycle;
            parameters[31].Value = model.IsDel;
            parameters[32].Value = model.InfoUrl;
            parameters[33].Value = model.InfoTitleFull;
            parameters[34].Value = model.IsSep;
            parameters[35].Value = model.InfoImg;
            parameters[36].Value = model.InfoImgList;
            parameters[37].Value = model.InfoImgItem;
            parameters[38].Value = model.InfoAddUser;
            parameters[39].Value = model.InfoItemsCount;
            parameters[40].Value = model.InfoCommCount;
            parameters[41].Value = model.InfoSendClient;
            // Reads the property as it is named on the model, infoClickTime, into the
            // @InfoClickTime parameter.
            parameters[42].Value = model.infoClickTime;
            parameters[43].Value = model.NewLevel;

            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_Add", parameters);
        }
        public void Delete(int Id)
        {
            SqlParameter[] parameters = { new SqlParameter("@Id", SqlDbType.Int, 4) };
            parameters[0].Value = Id;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_Delete", parameters);
        }
        /// <summary>
        /// Returns true when Proc_TempTable_Exists reports a positive number for the given outUrl.
        /// </summary>
        public bool Exists(string outUrl)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@outUrl", SqlDbType.NVarChar)};
            parameters[0].Value = outUrl;
            // Requires the procedure to return at least one row whose first cell is integer text;
            // an empty result or non-numeric cell raises an exception rather than returning false.
            // For example a cell of "2" gives true and "0" gives false.
            if (int.Parse(SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_Exists", parameters).Rows[0][0].ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        public DataTable GetList(string idStr)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@idStr", SqlDbType.NVarChar)};
            parameters[0].Value = idStr;
            DataTable dt = SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_GetList", parameters);
            // The length check runs first so an empty table returns null instead of failing on
            // Rows[0]; a table whose first cell is "0" or negative also returns null.
            bool hasRows = dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0;
            if(hasRows)
            {
                return dt;
            }
            // Callers must handle null, since a result table that failed the check above is not
            // returned.
            return null;
        }
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="pageIndex">索引页码</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="recordCount">总条数</param>
        public DataTable GetList(int pageIndex, int pageSize, ref int recordCount)
        {
            // @recordCount is declared as an output so the procedure can report the total row
            // count alongside the page of rows.
            SqlParameter[] parameters = {
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@recordCount", SqlDbType.Int)
					};
            parameters[0].Value = pageIndex;
            parameters[1].Value = pageSize;
            // The initial 0 is only a placeholder; whatever value the caller passed in recordCount
            // is never sent to the procedure.
            parameters[2].Value = 0;
            parameters[2].Direction = ParameterDirection.Output;
            DataTable dt = SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_GetList", parameters);
            // The output value is read only after ExecuteDataTable has run, because the parameter
            // is filled by the procedure call; the result is parsed from its text form into
            // recordCount.
            recordCount = int.Parse(parameters[2].Value.ToString());
            return dt;
        }

        /// <summary>
        /// 判断栏目和信息是否生成
        /// </summary>
        public bool IsSend(int subSiteId, int colId, int infoId)
        {
            // Same count pattern as Exists: the first cell of the first row from
            // Proc_TempTable_IsSend above zero means true, and an empty result raises an
            // exception.
            SqlParameter[] parameters = {
					new SqlParameter("@subSiteId", SqlDbType.Int),
					new SqlParameter("@colId", SqlDbType.Int),
					new SqlParameter("@infoId", SqlDbType.Int)
					};
            parameters[0].Value = subSiteId;
            parameters[1].Value = colId;
            parameters[2].Value = infoId;

            if (int.Parse(SqlHelperHost.ExecuteDataTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_IsSend", parameters).Rows[0][0].ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Passes chid, colid and the id string to Proc_TempTable_Update; how idStr is split or
        /// matched is decided by the procedure.
        /// </summary>
        public void Update(int chid, int colid, string idStr)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@chid",SqlDbType.Int),
					new SqlParameter("@colid", SqlDbType.Int),
					new SqlParameter("@idStr",SqlDbType.NVarChar)
					};

            parameters[0].Value = chid;
            parameters[1].Value = colid;
            parameters[2].Value = idStr;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_Update", parameters);

        }

        /// <summary>
        /// Sends only the id string to Proc_TempTable_UpdateSate; the method name is kept as
        /// spelled because callers bind to it through the interface.
        /// </summary>
        public void UpdateSate(string idStr)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@idStr",SqlDbType.NVarChar)
					};
            parameters[0].Value = idStr;
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_TempTable_UpdateSate", parameters);
        }
    }
}
