/*
 * Maps user albums between M_UserAlbum objects and stored procedures on the CMS connection string
 * through SqlHelperHost. AddAlbum handles all writes, and UpdateAlbum also goes through it.
 * GetAlbumById fills a model from the first row of one result set. GetUserAlbumByUserId returns
 * one page of a user's albums and passes the total count back through a ref argument. No state is
 * kept between calls: each method builds its own parameter array and makes one SqlHelperHost call.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
    public class UserAlbum : IUserAlbum
    {
        #region IUserAlbum 成员

        public void AddAlbum(M_UserAlbum model)
        {
            // The index assignments below depend on this order, so a parameter added or moved here
            // must be matched there. The NVarChar parameters have no size, so SqlClient infers it
            // from each value.
            SqlParameter[] prams = { 
                new SqlParameter("@Id",SqlDbType.Int,4), 
                new SqlParameter("@UAName",SqlDbType.NVarChar), 
                new SqlParameter("@ShowPath",SqlDbType.NVarChar),
                new SqlParameter("@AlbumDes",SqlDbType.NVarChar),
                new SqlParameter("@UserId",SqlDbType.Int,4),
                new SqlParameter("@UserName",SqlDbType.NVarChar),
                 new SqlParameter("@HitNums",SqlDbType.Int,4),
                new SqlParameter("@IsLock",SqlDbType.NVarChar),
                new SqlParameter("@LockCause",SqlDbType.NVarChar),
                 new SqlParameter("@UASort",SqlDbType.Int,4),
                new SqlParameter("@UATemplate",SqlDbType.NVarChar)        
  
            };

            // If a string property is null, Value stays null and SqlClient does not send that
            // parameter. The procedure's default for it then applies, or the call fails if it has
            // none.
            prams[0].Value = model.Id;
            prams[1].Value = model.UAName;
            prams[2].Value = model.ShowPath;
            prams[3].Value = model.AlbumDes;
            prams[4].Value = model.UserId;
            prams[5].Value = model.UserName;
            prams[6].Value = model.HitNums;
            prams[7].Value = model.IsLock;
            prams[8].Value = model.LockCause;
            prams[9].Value = model.UASort;
            prams[10].Value = model.UATemplate;


            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserAblum_Add", prams);

        }

        public void DeleteAlbum(int Id, int UserId)
        {
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@Id",Id),
                new SqlParameter("@UserId",UserId)
                
            };

            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, System.Data.CommandType.StoredProcedure, "UserAblum_Delete", parms);
        }

        public M_UserAlbum GetAlbumById(int Id, int userId)
        {
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@Id",Id),
                new SqlParameter("@UserId",userId)
            };

            DataTable dt = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserAblum_GetAlbumById", parms).Tables[0];
            M_UserAlbum model = new M_UserAlbum();
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read. A DBNull in Id, UserId, HitNums or UASort becomes an
                // empty string through ToString, and Convert.ToInt32 rejects that with a
                // FormatException. Text columns simply become empty strings.
                model.Id = Convert.ToInt32(dt.Rows[0]["Id"].ToString());
                model.UAName = dt.Rows[0]["UAName"].ToString();
                model.ShowPath = dt.Rows[0]["ShowPath"].ToString();
                model.AlbumDes = dt.Rows[0]["AlbumDes"].ToString();
                model.UserId = Convert.ToInt32(dt.Rows[0]["UserId"].ToString());
                model.UserName = dt.Rows[0]["UserName"].ToString();
                model.HitNums = Convert.ToInt32(dt.Rows[0]["HitNums"].ToString());
                model.IsLock = dt.Rows[0]["IsLock"].ToString();
                model.LockCause = dt.Rows[0]["LockCause"].ToString();
                model.UASort = Convert.ToInt32(dt.Rows[0]["UASort"].ToString());
                model.UATemplate = dt.Rows[0]["UATemplate"].ToString();
                return model;
            }

            // If no row matches both Id and userId, the method returns null rather than an empty
            // model.
            return null;


        }

        public DataTable GetUserAlbumByUserId(int userId, int pageIndex, int pageSize, ref int recordCount)
        {
            SqlParameter[] parms = new SqlParameter[] 
            { 
                new SqlParameter("@userId",userId),
                new SqlParameter("@pageIndex",pageIndex),
                new SqlParameter("@pageSize",pageSize)
            };
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "UserAlbum_GetList", parms);
            // The procedure must return a second result set whose first cell holds the total
            // record count. That value is written back through recordCount, and the caller gets
            // only the first table.
            recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            DataTable dt = ds.Tables[0];
            return dt;
        }


        public void UpdateAlbum(M_UserAlbum model)
        {
            // Updates send exactly the same parameter set to UserAblum_Add, including model.Id, so
            // any change to AddAlbum's parameters also changes updates.
            AddAlbum(model);
        }
        #endregion
    }
}
