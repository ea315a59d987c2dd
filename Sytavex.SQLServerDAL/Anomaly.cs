/*
 * Stores, checks, deletes and pages anomaly records by calling stored procedures over the CMS
 * connection string through SqlHelper. Each method builds its own SqlParameter array, fills it by
 * position and runs one command. There is no shared state and no required order of calls between
 * the methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.Model;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 异常设置
    /// </summary>
    public class Anomaly : IAnomaly
    {

        #region IAnomaly 成员

        /// <summary>
        /// 加入
        /// </summary>
        public bool Add(M_Anomaly model)
        {
            // Values are assigned by array index below, so reordering this array would send each
            // value to the wrong parameter.
            SqlParameter[] p = {
                new SqlParameter("@channelId",SqlDbType.Int,4),
                new SqlParameter("@infoId",SqlDbType.Int,4),
                new SqlParameter("@note",SqlDbType.NVarChar),
                new SqlParameter("@url",SqlDbType.VarChar,200)
            };
            p[0].Value = model.ChannelId;
            p[1].Value = model.InfoId;
            p[2].Value = model.Note;
            p[3].Value = model.Url;
            // Returns true only when the reported affected-row count is above zero.
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_AnomalyAdd", p) > 0;
        }

        /// <summary>
        /// 检测是否已设置
        /// </summary>
        public bool CheckHas(int chId, int infoId)
        {
            SqlParameter[] p = {
                new SqlParameter("@channelId",SqlDbType.Int),
                new SqlParameter("@infoId",SqlDbType.Int)
            };
            p[0].Value = chId;
            p[1].Value = infoId;
            // Any returned row counts as already set; the row contents are never read.
            if (SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_AnomalyCheckHas", p).Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(int id)
        {

            SqlParameter[] p = { new SqlParameter("@id", SqlDbType.Int, 4) };
            p[0].Value = id;
            // The affected-row count is discarded, so deleting an id that does not exist gives the
            // caller no signal.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_AnomalyDelete", p);

        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public DataTable GetList(int chId, int pageIndex, int pageSize, ref int recordCount)
        {
            SqlParameter[] p = {
                                   new SqlParameter("@channelId",SqlDbType.Int),
                                   new SqlParameter("@pageIndex",SqlDbType.Int),
                                   new SqlParameter("@pageSize",SqlDbType.Int),
                                   new SqlParameter("@recordCount",SqlDbType.Int)
                               };
            p[0].Value = chId;
            p[1].Value = pageIndex;
            p[2].Value = pageSize;
            p[3].Value = 0;
            // Marked as output so the procedure can write the total record count back; the 0 is
            // only a starting value.
            p[3].Direction = ParameterDirection.Output;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_AnomalyGetPagedList", p);
            // Read after execution, when the output value is filled, so recordCount is set even
            // when the page comes back empty.
            recordCount = Convert.ToInt32(p[3].Value);
            // An empty or null result is returned as null rather than as an empty table, so
            // callers must check for null.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt;
            }
            else
                return null;
        }
        #endregion
    }
}
