/*
 * Reads and writes label categories through stored procedures on the SqlHelper.ConnectionStringCms
 * connection. Each method fills a SqlParameter array by index from an M_LbCategory or an id and
 * hands it to SqlHelper. Add returns the value the procedure writes to an output parameter. Delete
 * runs two procedures in a fixed order: first the category itself, then its children.
 * GetListItemLabelId loads every category as a flat table, then the recursive GetListItem copies
 * it into a new table in tree order and adds a depth column.
 */
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:LbCategory
    /// </summary>
    public class LbCategory : ILbCategory
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(M_LbCategory model)
        {
            // The fourth parameter, @ReturnValue, is switched to Output below so Add can return
            // what sp_LbCategory_Add writes into it.
            SqlParameter[] parameters = {
					new SqlParameter("@lbCategoryName", SqlDbType.NVarChar),
					new SqlParameter("@parentId", SqlDbType.Int),
					new SqlParameter("@msterId", SqlDbType.NVarChar),
					new SqlParameter("@ReturnValue", SqlDbType.Int,4)};
            parameters[0].Value = model.LbCategoryName;
            parameters[1].Value = model.ParentId;
            parameters[2].Value = model.MsterId;
            // Without Output direction the procedure's value is not copied back. The (int) cast
            // below also needs the procedure to set a non-NULL int, because unboxing DBNull to int
            // throws.
            parameters[3].Direction = ParameterDirection.Output;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_LbCategory_Add", parameters);
            return (int)parameters[3].Value;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int lbCategoryId)
        {
            // This one array is passed to both procedures below, so both receive the same
            // @lbCategoryId.
            SqlParameter[] parameters = {
					new SqlParameter("@lbCategoryId", SqlDbType.Int)};
            parameters[0].Value = lbCategoryId;

            //执行删除操作
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_LbCategory_Delete", parameters);
            //执行删除子类々操作
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_LbCategory_DeleteSon", parameters);
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public M_LbCategory GetLabeCategoryIdData(int lbCategoryId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@lbCategoryId", SqlDbType.Int)};
            parameters[0].Value = lbCategoryId;
            M_LbCategory model = new M_LbCategory();
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_GetLabelCategoryInfo", parameters);
            // Only the first row is read, and null is returned when there is none, so callers must
            // check for null. Only the name and MsterId are filled; LbCategoryId and ParentId keep
            // their default values.
            if (dt.Rows.Count > 0)
            {
                model.LbCategoryName = dt.Rows[0]["LbCategoryName"].ToString();
                model.MsterId = dt.Rows[0]["MsterId"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据栏目Id得到栏目列表
        /// </summary>
        public DataTable GetLabelCategoryList(int parentId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@parentId", SqlDbType.Int)};
            parameters[0].Value = parentId;
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_GetLabelCategortList", parameters);
            return dt;
        }

        /// <summary>
        /// 递归读取分类数据
        /// </summary>
        private void GetListItem(int parentId, DataTable dt, int depth, DataTable dt2)
        {
            // Builds a DataTable filter such as "ParentId=0" for parentId 0, which selects the
            // top-level rows of the flat table.
            DataRow[] rows = dt.Select("ParentId=" + parentId.ToString());
            foreach (DataRow row in rows)
            {
                DataRow dr = dt2.NewRow();
                dr["lbCategoryName"] = row["lbCategoryName"];
                dr["lbCategoryId"] = row["lbCategoryId"];
                dr["parentId"] = row["parentId"];
                dr["depth"] = depth;

                //递归调用
                int childId = Utils.ObjToInt(row["lbCategoryId"]);

                // The row is added before recursing into its children, so each parent comes right
                // before its subtree. Example: A (id 1, parent 0), B (id 2, parent 1) and C (id 3,
                // parent 0) come out as A depth 0, B depth 1, C depth 0. The ParentId links must
                // not form a cycle, or the recursion never ends.
                dt2.Rows.Add(dr);
                this.GetListItem(childId, dt, depth + 1, dt2);
            }
        }

        /// <summary>
        /// 得到标签分类列表
        /// </summary>
        public DataTable GetListItemLabelId()
        {
            DataTable dt2 = new DataTable();
            // These column names must match the ones GetListItem writes into each new row.
            dt2.Columns.Add("lbCategoryId", typeof(int));
            dt2.Columns.Add("lbCategoryName", typeof(string));
            dt2.Columns.Add("parentId", typeof(int));
            dt2.Columns.Add("depth", typeof(int));
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_GetListItemLabelId", null);
            // The walk starts at parentId 0 and depth 0, so rows whose parent chain never reaches
            // 0 are left out of dt2.
            GetListItem(0, dt, 0, dt2);
            // dt can be disposed here because GetListItem copied each needed value into new rows
            // of dt2.
            dt.Dispose();
            return dt2;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(M_LbCategory model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@lbCategoryName", SqlDbType.NVarChar),
					new SqlParameter("@parentId", SqlDbType.Int),
					new SqlParameter("@msterId", SqlDbType.NVarChar),
					new SqlParameter("@lbCategoryId", SqlDbType.Int)};
            parameters[0].Value = model.LbCategoryName;
            parameters[1].Value = model.ParentId;
            parameters[2].Value = model.MsterId;
            // The row to update is chosen by @lbCategoryId. The other three values overwrite that
            // row's name, parent and MsterId.
            parameters[3].Value = model.LbCategoryId;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "sp_LbCategory_Update", parameters);
        }
    }
}
