/*
 * Wraps the stored procedures for the main management account. Each method fills an SqlParameter
 * array from a model or id and passes it to SqlHelper on the ConnectionStringCms connection.
 * Writes go through ExecuteNonQuery and ignore its result, and reads go through ExecuteTable.
 * GetIdBySuperior turns the first result row into an M_Superior. The class holds no state, so its
 * methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问：主管理账号[主信息]
    /// </summary>
    public class Superior : ISuperior
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Model.M_Superior model)
        {
            // The sizes 60 and 600 cap the text sent; SqlClient cuts longer values to that length
            // rather than rejecting them.
            SqlParameter[] parameters = {
					new SqlParameter("@Opername", SqlDbType.NVarChar,60),
					new SqlParameter("@Remarks", SqlDbType.NVarChar,600),
					new SqlParameter("@psw", SqlDbType.NVarChar,60)};
            parameters[0].Value = model.Opername;
            parameters[1].Value = model.Remarks;
            parameters[2].Value = model.Psw;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Superior_Add", parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Superior_Delete", parameters);
        }

        /// <summary>
        /// 检索满足指定条件的数据列表
        /// </summary>
        public DataTable GetList()
        {
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Superior_GetList", null);
        }

        /// <summary>
        /// 根据主键ID查询一条记录
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>M_Superior类的实例</returns>
        public Model.M_Superior GetIdBySuperior(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int, 4)};
            parameters[0].Value = id;
            Model.M_Superior model = new Model.M_Superior();
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Superior_GetbyIdString", parameters);
            // The id is set before the row check, so a returned model always carries the requested
            // id, whatever the procedure's row holds.
            model.id = id;
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read, and only its Psw and Opername columns; the Psw
                // column is stored in EndCode, and Remarks is left unset.
                model.EndCode = Convert.ToString(dt.Rows[0]["Psw"]);
                model.Opername = Convert.ToString(dt.Rows[0]["Opername"]);
                return model;
            }
            else
            {
                // A missing row yields null rather than an empty model, so callers must check for
                // null before using the result.
                return null;
            }
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Update(Model.M_Superior model)
        {
            SqlParameter[] parameters = {					
                    new SqlParameter("@id", SqlDbType.Int, 4),
					new SqlParameter("@Opername", SqlDbType.NVarChar,60),
					new SqlParameter("@Remarks", SqlDbType.NVarChar,600),
					new SqlParameter("@psw", SqlDbType.NVarChar,60)};
            // Update sends the same parameters as Add plus @id, which picks the row to change.
            parameters[0].Value = model.id;
            parameters[1].Value = model.Opername;
            parameters[2].Value = model.Remarks;
            parameters[3].Value = model.Psw;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sp_Superior_Update", parameters);
        }
    }
}
