/*
 * Wraps the stored procedures for a list of collected addresses tied to a collection id. The
 * procedures add an address, delete by collection id and state, look up by id, list one page
 * together with its total count, test whether an address exists, and update an address's state.
 * Every call goes through SqlHelper with ConnectionStringCms, and parameters are filled by array
 * index.
 */
using System;
using Sytavex.Model;
using Sytavex.DALFactory;
using System.Data.SqlClient;
using System.Data;
namespace Sytavex.SQLServerDAL
{
    public class CollectionAddress : ICollectionAddress
    {

        public void Add(M_CollectionAddress model)
        {
            // model.Id goes into @Id alongside the address and its bit state; no value is read
            // back.
            SqlParameter[] sqlParams = { 
                                           new SqlParameter("@Id",SqlDbType.Int,4),
                                           new SqlParameter("@address",SqlDbType.NVarChar),
                                           new SqlParameter("@state",SqlDbType.Bit,1)
                                       
                                       };
            sqlParams[0].Value = model.Id;
            sqlParams[1].Value = model.address;
            sqlParams[2].Value = model.state;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CB_CollId_Insert", sqlParams);





        }

        /// <summary>
        /// Returns true only when the reported affected-row count is above zero, so a call that
        /// matches no rows returns false.
        /// </summary>
        public bool DeleteCollId(int collid, bool state)
        {
            SqlParameter[] sqlParams = { 
                                           new SqlParameter("@collid",SqlDbType.Int),
                                           new SqlParameter("@state",SqlDbType.Bit)
                                       };
            sqlParams[0].Value = collid;
            sqlParams[1].Value = state;

            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CB_CollId_Delete", sqlParams)>0;
        }

        /// <summary>
        /// Returns null instead of an empty table when nothing matches, so callers must check for
        /// null before reading rows.
        /// </summary>
        public DataTable GetCollIdByCollAddress(int CollId)
        {
            SqlParameter[] sqlParams = { 
                                           new SqlParameter("@id",SqlDbType.Int)
                                       
                                       };
            sqlParams[0].Value = CollId;

            DataTable dt =SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CB_CollId_Select", sqlParams);

            if (dt != null && dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }

        public DataTable GetCollIdByList(int collid, bool state, int pageIndex, int pageSize,ref int recordCount)
        {
            SqlParameter[] sqlParams = { 
                                           new SqlParameter("@collid",SqlDbType.Int),
                                           new SqlParameter("@state",SqlDbType.Bit),
                                           new SqlParameter("@pageIndex",SqlDbType.Int),
                                           new SqlParameter("@pagesize",SqlDbType.Int),
                                           new SqlParameter("@pageCount",SqlDbType.Int)
                                       
                                       };
            sqlParams[0].Value = collid;
            sqlParams[1].Value = state;
            sqlParams[2].Value = pageIndex;
            sqlParams[3].Value = pageSize;
            sqlParams[4].Value = 0;
            sqlParams[4].Direction = ParameterDirection.Output;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CB_CollId_SelectList", sqlParams);
            recordCount =Convert.ToInt32( sqlParams[4].Value);
            return dt;

            
        }

        /// <summary>
        /// Returns true when the procedure returns no rows for the address, meaning it is not yet
        /// recorded, and false when at least one row comes back.
        /// </summary>
        public bool IsCheckAddress(string address)
        {
            SqlParameter[] sqlParams = { 
                                           new SqlParameter("@address",SqlDbType.NVarChar)
                                       };
            sqlParams[0].Value = address;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CB_CollAddress_IsCheck", sqlParams);
            
            return !(dt!=null && dt.Rows.Count>0);
        }
        /// <summary>
        /// Matches rows by address text; the new state value is set inside the procedure, not
        /// passed in from here.
        /// </summary>
        public void UpdateState(string address)
        {
            SqlParameter[] sqlParams = { 
                                           new SqlParameter("@address",SqlDbType.NVarChar)
                                       };
            sqlParams[0].Value = address;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "CB_CollAddress_UpdateState", sqlParams);
        }
    }
}
