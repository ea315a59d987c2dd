/*
 * Implements IPowerGroup data access for permission groups by sending every operation to the
 * single stored procedure PowerList on SqlHelper.ConnectionStringCms. Each method builds a
 * SqlParameter array and sets @SQLString to a fixed integer: 1 in Manage, 2 in Insert, 3 in
 * Update, 4 in Del, 5 in Show, and 6, 7 and 8 in the other list methods. Reads go through
 * SqlHelper.ExecuteTable and return a DataTable, or in Show a M_PowerGroup built from the first
 * row. The class holds no fields, so its methods need no particular call order.
 */
using System;
using Sytavex.DALFactory;
using System.Data.SqlClient;
using Sytavex.Conn;
using System.Data;
using Sytavex.Model;
using Sytavex.Common;
namespace Sytavex.SQLServerDAL
{
    public class PowerGroup : IPowerGroup
    {
        /// <summary>
        /// 自定义的权限列表
        /// </summary>
        public DataTable CustomPowerList()
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@SQLString",SqlDbType.Int)
            };
            // Selector 8 is the only difference between this call and Manage, PowerColumnNameList
            // and PowerModelList, which send the same single parameter with 1, 6 and 7.
            parameters[0].Value = 8;
            DataTable tb = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
            return tb;
        }

        /// <summary>
        /// 删除对应的权限
        /// </summary>
        /// <param name="PowerId">需要删除的权限Id</param>
        public void Del(int PowerId)
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@SQLString",SqlDbType.Int),
                new SqlParameter("@PowerId",SqlDbType.Int)
            };
            // Selector 4, together with @PowerId, is what this call sends to PowerList.
            parameters[0].Value = 4;
            parameters[1].Value = PowerId;
            // Runs through ExecuteTable like the readers, but the returned table is discarded, so
            // nothing from it reaches the caller.
            SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
        }

        /// <summary>
        /// 添加一个权限
        /// </summary>
        /// <param name="model">权限名称模型</param>
        public void Insert(M_PowerGroup model)
        {
            // The assignments below address this array by position, so inserting or reordering a
            // parameter means shifting every index after it.
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@Name",SqlDbType.NVarChar,50),
                new SqlParameter("@News",SqlDbType.NText),
                new SqlParameter("@Infor",SqlDbType.NText),
                new SqlParameter("@Article",SqlDbType.NText),
                new SqlParameter("@AddUser",SqlDbType.NVarChar,50),
                new SqlParameter("@AddTime",SqlDbType.DateTime),
                new SqlParameter("@IsLook",SqlDbType.Int),
                new SqlParameter("@Temp",SqlDbType.NText),
                new SqlParameter("@Tool",SqlDbType.NText),
                new SqlParameter("@Special",SqlDbType.NText),
                new SqlParameter("@PowerAuditing",SqlDbType.NText),
                new SqlParameter("@SQLString",SqlDbType.Int)
            };
            parameters[0].Value = model.Name;
            parameters[1].Value = model.News;
            parameters[2].Value = model.Infor;
            parameters[3].Value = model.Article;
            // @AddUser is filled from MasterName, not from the AddUser property that Show fills.
            parameters[4].Value = model.MasterName;
            parameters[5].Value = model.AddTime;
            parameters[6].Value = model.IsLook;
            parameters[7].Value = model.Temp;
            parameters[8].Value = model.Tool;
            parameters[9].Value = model.Special;
            // The text PowerAuding goes to @PowerAuditing; Insert sends no @IsAuditing, which
            // Update does.
            parameters[10].Value = model.PowerAuding;
            // Selector 2 is the value Insert sends with these fields.
            parameters[11].Value = 2;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
        }

        /// <summary>
        /// 权限管理中的普通列表
        /// </summary>
        public DataTable Manage()
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@SQLString",SqlDbType.Int)
            };
            parameters[0].Value = 1;
            DataTable tb = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
            return tb;
        }

        /// <summary>
        /// 权限列显示名称的列表
        /// </summary>
        public DataTable PowerColumnNameList()
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@SQLString",SqlDbType.Int)
            };
            parameters[0].Value = 6;
            DataTable tb = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
            return tb;
        }

        /// <summary>
        /// 获取权限模型
        /// </summary>
        public DataTable PowerModelList()
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@SQLString",SqlDbType.Int)
            };
            parameters[0].Value = 7;
            DataTable tb = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
            return tb;
        }
        /// <summary>
        /// 显示对应的权限
        /// </summary>
        /// <param name="PowerId">需要显示的权限Id</param>
        public M_PowerGroup Show(int PowerId)
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@SQLString",SqlDbType.Int),
                new SqlParameter("@PowerId",SqlDbType.Int)
            };
            parameters[0].Value = 5;
            parameters[1].Value = PowerId;
            DataTable tb = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
            // An id with no matching row yields null rather than an exception, so callers must
            // check the result before use.
            if (tb.Rows.Count > 0)
            {
                // Only the first row is read, and PowerId comes from the argument rather than the
                // row. Convert.ToInt32 and Convert.ToDateTime throw if IsAuditing, IsLook or
                // AddTime is DBNull, while ToString turns a DBNull text column into an empty
                // string. Only PowerAuding passes through StrHelper.ClearCode before it is stored
                // on the model.
                M_PowerGroup model = new M_PowerGroup()
                {
                    PowerAuditing = Convert.ToInt32(tb.Rows[0]["IsAuditing"]),
                    AddTime = Convert.ToDateTime(tb.Rows[0]["AddTime"]),
                    AddUser = tb.Rows[0]["AddUser"].ToString(),
                    Special = tb.Rows[0]["Special"].ToString(),
                    Tool = tb.Rows[0]["Tool"].ToString(),
                    Article = tb.Rows[0]["Article"].ToString(),
                    Infor = tb.Rows[0]["Infor"].ToString(),
                    IsLook = Convert.ToInt32(tb.Rows[0]["IsLook"]),
                    Name = tb.Rows[0]["Name"].ToString(),
                    News = tb.Rows[0]["News"].ToString(),
                    PowerAuding = StrHelper.ClearCode(tb.Rows[0]["PowerAuding"].ToString()),
                    PowerId = PowerId,
                    Temp = tb.Rows[0]["Temp"].ToString()
                };
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 更新权限
        /// </summary>
        /// <param name="model">权限模型</param>
        public void Update(M_PowerGroup model)
        {
            // Same layout as Insert plus @IsAuditing at index 7, so every later index is one
            // higher than in Insert; for example, @SQLString moves from index 11 to 12.
            SqlParameter[] parameters = new SqlParameter[] { 
                new SqlParameter("@Name",SqlDbType.NVarChar,50),
                new SqlParameter("@News",SqlDbType.NText),
                new SqlParameter("@Infor",SqlDbType.NText),
                new SqlParameter("@Article",SqlDbType.NText),
                new SqlParameter("@AddUser",SqlDbType.NVarChar,50),
                new SqlParameter("@AddTime",SqlDbType.DateTime),
                new SqlParameter("@IsLook",SqlDbType.Int),
                new SqlParameter("@IsAuditing",SqlDbType.Int),
                new SqlParameter("@Temp",SqlDbType.NText),
                new SqlParameter("@Tool",SqlDbType.NText),
                new SqlParameter("@Special",SqlDbType.NText),
                new SqlParameter("@PowerAuditing",SqlDbType.NText),
                new SqlParameter("@SQLString",SqlDbType.Int)
            };
            parameters[0].Value = model.Name;
            parameters[1].Value = model.News;
            parameters[2].Value = model.Infor;
            parameters[3].Value = model.Article;
            // As in Insert, @AddUser takes MasterName rather than AddUser.
            parameters[4].Value = model.MasterName;
            parameters[5].Value = model.AddTime;
            parameters[6].Value = model.IsLook;
            // The integer PowerAuditing, which Show reads from the IsAuditing column, goes to
            // @IsAuditing, while the text PowerAuding goes to @PowerAuditing at index 11.
            parameters[7].Value = model.PowerAuditing;
            parameters[8].Value = model.Temp;
            parameters[9].Value = model.Tool;
            parameters[10].Value = model.Special;
            parameters[11].Value = model.PowerAuding;
            // Selector 3 is the value Update sends to PowerList.
            parameters[12].Value = 3;
            // Whatever ExecuteNonQuery returns is discarded, so the caller cannot tell how many
            // rows changed.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "PowerList", parameters);
        }
    }
}
