/*
 * Stores, removes and reads user photos through stored procedures on the CMS connection string.
 * AddPhoto maps model fields into typed parameters by position, and DeletePhoto passes an id
 * string with a user id and a count. GetPhotoByPhotoId turns the first returned row into an
 * M_UserPhoto. GetUserPhotoById pages through an album, reading its total from a second result
 * set.
 */
using System.Data;
using System.Data.SqlClient;

using Sytavex.Conn.SqlHelperHost;
using Sytavex.Model;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    public class UserPhoto:IUserPhoto
    {
        #region implement Interface
        public void AddPhoto(M_UserPhoto model)
        {
            SqlParameter[] parmas ={
                                       new SqlParameter("@AlbumId",SqlDbType.Int),
                                       new SqlParameter("@DirPath",SqlDbType.NVarChar),
                                       new SqlParameter("@FileName",SqlDbType.NVarChar),
                                       new SqlParameter("@Description",SqlDbType.NVarChar),
                                       new SqlParameter("@Title",SqlDbType.NVarChar),
                                       new SqlParameter("@Verifystatus",SqlDbType.Int),
                                       new SqlParameter("@ExtName",SqlDbType.NVarChar),
                                       new SqlParameter("@AdminId",SqlDbType.Int),
                                       new SqlParameter("@UserId",SqlDbType.Int),
                                       new SqlParameter("@InputType",SqlDbType.Int)                                   
                                       };

            // parmas is filled by index, so each assignment must stay aligned with its declaration
            // above; @Verifystatus and the id fields are sent as Int.
            parmas[0].Value = model.AlbumId;
            parmas[1].Value = model.DirPath;
            parmas[2].Value = model.FileName;
            parmas[3].Value = model.Description;
            parmas[4].Value = model.Title;
            parmas[5].Value = model.Verifystatus;
            parmas[6].Value = model.ExtName;
            parmas[7].Value = model.AdminId;
            parmas[8].Value = model.UserId;
            parmas[9].Value = model.InputType;


            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserPhoto_Add", parmas);
        }
        /// <summary>
        /// 删除照片
        /// </summary>
        public void DeletePhoto(string IdStr, int UserId, int count)
        {
            // IdStr is sent whole as @ID, so parsing any list of ids is left to the procedure.
            SqlParameter[] parms ={
               new SqlParameter("@ID",IdStr),
               new SqlParameter("@UserId",UserId),
                  new SqlParameter("@count",count),
           };
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserPhoto_Delete", parms);
        }
        public M_UserPhoto GetPhotoByPhotoId(int Id)
        {
            SqlParameter[] parms ={
              new SqlParameter("@ID",Id)
           };
            DataTable dt = SqlHelperHost.ExecuteTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserPhoto_GetById", parms);
            M_UserPhoto model = new M_UserPhoto();
            // Returns null when no row matches. Otherwise only the file name, directory,
            // extension, title, status and description are filled, all from the first row.
            if (dt.Rows.Count > 0)
            {
                // A NULL column comes back as DBNull, whose ToString is an empty string, so each
                // text field ends up as "" rather than null.
                model.FileName=string.IsNullOrEmpty(dt.Rows[0]["FileName"].ToString())?"":dt.Rows[0]["FileName"].ToString();
                model.DirPath = dt.Rows[0]["DirPath"].ToString();
                model.ExtName = string.IsNullOrEmpty(dt.Rows[0]["ExtName"].ToString())?"":dt.Rows[0]["ExtName"].ToString();
                model.Title = string.IsNullOrEmpty(dt.Rows[0]["Title"].ToString())?"":dt.Rows[0]["Title"].ToString();
                // short.Parse throws FormatException when Verifystatus is NULL, since that
                // converts to an empty string; a stored 1, for example, parses to 1.
                model.Verifystatus =short.Parse(dt.Rows[0]["Verifystatus"].ToString());
                model.Description = string.IsNullOrEmpty(dt.Rows[0]["Description"].ToString())?"":dt.Rows[0]["Description"].ToString();
                return model;
            }
            else
                return null;
        }

        /// <summary>
        /// 获取个人相册明细
        /// </summary>
        public DataTable GetUserPhotoById(int AlbumId, int UserId, int pageIndex, int pageSize, ref int recordCount)
        {
            SqlParameter[] parms ={
               new SqlParameter("@AlbId",AlbumId),
               new SqlParameter("@UserId",UserId),
               new SqlParameter("@CurrentPage",pageIndex),
			   new SqlParameter("@PageSize",pageSize)
         };
            // The first result set is the page of photos, and the second holds the total in its
            // first cell. pageIndex goes to @CurrentPage and AlbumId to @AlbId.
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "KS_UserPhoto_Select", parms);
            recordCount =int.Parse(ds.Tables[1].Rows[0][0].ToString());
            return ds.Tables[0];

        }
        public void UpdatePhoto(M_UserPhoto model)
        {
            AddPhoto(model);
        }
        #endregion

    }
}
