/*
 * Manages download servers and their types in the CMS database. Every method sends its parameters
 * to a stored procedure through SqlHelper on ConnectionStringCms. Servers and types each have add,
 * delete, single-item read and list read. UpdateData and UpdateType just call the matching add, so
 * the add procedures must handle rows that already exist. IsAllowDeleteType is a separate check
 * for callers to run before DeleteType, which does not call it itself, and SetIsOpened changes one
 * flag on a server without sending the rest of the model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:M_DownLoadServerData
    /// </summary>
    public partial class DownLoadServer : IDownLoadServer
    {
        #region  实现添加下载服务器相关接口


        /// <summary>
        /// 添加下载信息
        /// </summary>
        /// <param name="model"></param>
        public void AddData(Sytavex.Model.M_DownLoadServerData model)
        {
            // Ten parameters are filled by index below, so this list and the assignments must stay
            // in step. @UserId is declared as Text, while the other ids are Int.
            SqlParameter[] parameters = {
					new SqlParameter("@DownServerId", SqlDbType.Int,4),
					new SqlParameter("@DownLoadServerName", SqlDbType.NVarChar),
					new SqlParameter("@DownLoadServerKey", SqlDbType.NVarChar),
					new SqlParameter("@CanAutoBuild", SqlDbType.Bit,1),
					new SqlParameter("@TypeId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.Text),					
					new SqlParameter("@AddBy", SqlDbType.Int,4),					
					new SqlParameter("@UpdateBy", SqlDbType.Int,4),
					new SqlParameter("@AddDate", SqlDbType.DateTime),					
					new SqlParameter("@Hits", SqlDbType.Int,4)					
                                        };
            parameters[0].Value = model.DownServerId;
            parameters[1].Value = model.DownLoadServerName;
            parameters[2].Value = model.DownLoadServerKey;
            parameters[3].Value = model.CanAutoBuild;
            parameters[4].Value = model.TypeId;
            parameters[5].Value = model.UserId;
            parameters[6].Value = model.AddBy;
            parameters[7].Value = model.UpdateBy;
            // AddDate and Hits are taken from the model rather than set here, so the caller
            // decides them for both add and update.
            parameters[8].Value = model.AddDate ;
            parameters[9].Value = model.Hits ;




            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerData_Add", parameters);
        }

        /// <summary>
        /// 添加类型
        /// </summary>
        /// <param name="model"></param>
        public void AddType(Sytavex.Model.M_DownLoadServerType model)
        {
            // A type row carries only an id and a name. The same procedure serves both AddType and
            // UpdateType.
            SqlParameter[] parameters = {
					new SqlParameter("@TypeId", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.NVarChar)
                                        };
            parameters[0].Value = model.TypeId;
            parameters[1].Value = model.TypeName;


            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerType_Add", parameters);
        }

        /// <summary>
        /// 删除下载器信息
        /// </summary>

        public void DeleteData(int downServerId)
        {
            // The value-only constructor infers the SQL type from downServerId, so it is sent as
            // int. The same holds for the other single-id calls below.
            SqlParameter[] parameters = {
					new SqlParameter("@downServerId", downServerId ) 
                                        };

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerData_Delete", parameters);
        }

        /// <summary>
        /// 删除类型
        /// </summary>

        public void DeleteType(int typeId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TypeId" , typeId ) 
                                        };

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerType_Delete", parameters);
        }
        /// <summary>
        /// 获得下载器信息
        /// </summary>
        /// <returns></returns>

        public DataTable GetDataInfo(int DownServerId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@DownServerId" , DownServerId  )};

            // The table is returned without a row check, so for an unknown id the caller gets
            // whatever the helper returns when there are no rows.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerData_GetInfo", parameters);
        }

        /// <summary>
        /// 获得下载器信息
        /// </summary>
        /// <returns></returns>

        public DataTable GetDataList(int typeId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TypeId" , typeId ) 
                                        };

            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerData_GetList", parameters);
        }


        /// <summary>
        /// 获得类型信息
        /// </summary>
        /// <returns></returns>

        public DataTable GetTypeInfo(int typeId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TypeId" , typeId ) 
                                        };

            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerType_GetInfo", parameters);
        }
        /// <summary>
        /// 获得类型列表
        /// </summary>
        /// <returns></returns>

        public DataTable GetTypeList()
        {
            // An empty parameter array is passed, so the list procedure is called with no
            // arguments.
            SqlParameter[] parameters = { };

            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerType_GetList", parameters);
        }
        /// <summary>
        /// 是否允许删除类型
        /// </summary>
        /// <param name="typeId"></param>
        public bool IsAllowDeleteType(int typeId)
        {


            SqlParameter[] parameters = {
					new SqlParameter("@TypeId", SqlDbType.Int,4)};
            parameters[0].Value = typeId;

            // The result is true only when the helper's scalar result is null. Any other value
            // gives false, including DBNull.Value, which is not null.
            if (SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Check_IsAllowDeleteType", parameters) == null)
            { return true; }

            return false;
        }

        /// <summary>
        /// 设置显示状态
        /// </summary>
        /// <param name="downServerId"></param>
        /// <param name="isOpened"></param>        

        public void SetIsOpened(int downServerId, bool isOpened)
        {
            // isOpened is a bool, so its inferred SQL type is Bit. Only the id and the flag are
            // sent, and the other columns are left to the procedure.
            SqlParameter[] parameters = {
					new SqlParameter("@DownServerId" , downServerId ) ,
					new SqlParameter("@IsOpened" , isOpened ) 
                                        };

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "D_DownloadServerData_SetIsOpened", parameters);
        }

        /// <summary>
        /// 修改下载器信息
        /// </summary>
        /// <param name="model"></param>
        public void UpdateData(Sytavex.Model.M_DownLoadServerData model)
        {
            // Updates reuse the insert procedure with the full model, so every field, including
            // AddDate and Hits, is sent again and must hold current values.
            AddData(model);
        }

        /// <summary>
        /// 修改类型
        /// </summary>
        /// <param name="model"></param>
        public void UpdateType(Sytavex.Model.M_DownLoadServerType model)
        {
            AddType(model);
        }


        #endregion
    }
}
