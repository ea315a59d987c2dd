/*
 * Reads and writes "special" records in the CMS database by calling stored procedures through
 * SqlHelper on SqlHelper.ConnectionStringCms. Add and Update copy model properties into fixed,
 * positional parameter arrays, while the read methods return DataTables or fill one M_Special from
 * the first result row. GetAllSpecial flattens the parent/child hierarchy into an ordered list
 * with a depth column by recursing through GetListItem. Both public GetSpecials-style entry points
 * funnel into one private overload that also rewrites the SSize column into display labels. No
 * instance fields exist, so calls share no state and need no particular order.
 */
using System;
using System.Data;
using Sytavex.Common;
using System.Data.SqlClient;
using Sytavex.Model;
using Sytavex.DALFactory;
using System.Data.Sql;
namespace Sytavex.SQLServerDAL
{
     /// <summary>
     /// Stateless implementation of ISpecial; each method builds its own parameters and makes a
     /// single SqlHelper call.
     /// </summary>
     public class Special: ISpecial
    {

        public void Add(M_Special model)
        {
            // Values are assigned by array index below, so the position of each parameter here
            // must match those assignments; note @sorder sits at index 3 here but at index 17 in
            // Update.
            SqlParameter[] parameters = {					
					new SqlParameter("@chid",SqlDbType.Int,4),
					new SqlParameter("@parentid",SqlDbType.Int,4),
					new SqlParameter("@sname",SqlDbType.NVarChar,30),
					new SqlParameter("@sorder",SqlDbType.NVarChar,20),
					new SqlParameter("@stempfile",SqlDbType.NVarChar,100),
					new SqlParameter("@sfilepath",SqlDbType.NVarChar,200),
					new SqlParameter("@sissystem",SqlDbType.Bit,1),
					new SqlParameter("@sislock",SqlDbType.Bit,1),
					new SqlParameter("@screatetime",SqlDbType.DateTime), 
					new SqlParameter("@skeyword",SqlDbType.NVarChar,200),
					new SqlParameter("@sdescript",SqlDbType.NVarChar,200),
					new SqlParameter("@sheadernews",SqlDbType.NVarChar,200),
					new SqlParameter("@sisshowarticle",SqlDbType.Int,4),
					new SqlParameter("@s_content",SqlDbType.NText),
					new SqlParameter("@sspictureurl",SqlDbType.NVarChar,200),
					new SqlParameter("@sformlocal",SqlDbType.VarChar,50),
					new SqlParameter("@sformlocalurl",SqlDbType.NVarChar,200),
                    new SqlParameter("@sishtml",SqlDbType.Bit,1)};


            // Each index pairs with the parameter declared at the same position above; inserting a
            // parameter without shifting these assignments would send values to the wrong columns.
            parameters[0].Value = model.Chid;
            parameters[1].Value = model.ParentID;
            parameters[2].Value = model.SName;
            parameters[3].Value = model.SOrder;
            parameters[4].Value = model.STempFile;
            parameters[5].Value = model.SFilePath;
            parameters[6].Value = model.SIsSystem;
            parameters[7].Value = model.SIsLock;
            parameters[8].Value = model.SCreateTime;
            parameters[9].Value = model.SKeyWord;
            parameters[10].Value = model.SDescript;
            parameters[11].Value = model.SHeadernews;
            parameters[12].Value = model.SIsShowarticle;
            parameters[13].Value = model.SContent;
            parameters[14].Value = model.Spictureurl;
            parameters[15].Value = model.Sformlocal;
            parameters[16].Value = model.Sformlocalurl;
            parameters[17].Value = model.SIshtml;
            // Nothing is read back, so the caller does not learn the new record's ID from this
            // call.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Cms_SpecialAdd", parameters);

        }

        /// <summary>
        /// Passes chId as a single parameter whose SQL type is inferred from the int value, and
        /// returns the procedure's table unchanged.
        /// </summary>
        public DataTable GetChannelSpecial(int chId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@chId", chId)
					};
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "Cms_Special_ListByChId", parameters);

            return dt;
        }

        public void CompleteDelete(int specialId)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@specialId",specialId),

					};
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "Cms_Special_Del4", parameters);
        }
        public void Delete(int id)
        {
            SqlParameter[] parameters = {					
					new SqlParameter("@ID",SqlDbType.Int,4)};

            parameters[0].Value = id;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Cms_SpecialDel", parameters);
        }

        public DataTable GetAllSpecial()
        {
            // Output table holding only ID, name and nesting depth, filled in display order by
            // GetListItem.
            DataTable tb = new DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("SName", typeof(string));
            tb.Columns.Add("depth", typeof(int));

            // Same procedure as GetSpecials but called with no parameters.
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Cms_Special_List", null);

            // Starts from rows whose ParentID is 0, so those rows get depth 0; rows whose parent
            // chain never reaches 0 are left out.
            GetListItem(0, dt, 0, tb);
            // The raw result is no longer needed once its rows are copied into tb.
            dt.Dispose();

            return tb;
        }

        /// <summary>
        /// Depth-first, pre-order walk: each row is added, then all its descendants, before its
        /// next sibling. Example: rows A(ID 1, parent 0), B(ID 2, parent 1), C(ID 3, parent 0) give
        /// A depth 0, B depth 1, C depth 0. Sibling order follows the order Select returns.
        /// </summary>
        private void GetListItem(int parentId, DataTable dt, int depth, DataTable dt2)
        {
            DataRow[] rows;
            rows = dt.Select("ParentID=" + parentId.ToString());

            foreach (DataRow row in rows)
            {
                DataRow newrow = dt2.NewRow();
                // The ID goes through a string and int.Parse, so a non-numeric ID throws
                // FormatException.
                int childId = int.Parse(Utils.ObjectToStr(row["ID"]));
                newrow["ID"] = childId;
                newrow["SName"] = row["SName"];
                newrow["depth"] = depth;
                dt2.Rows.Add(newrow);
                GetListItem(childId, dt, depth + 1, dt2);
            }
        }

        /// <summary>
        /// Returns null when the procedure yields no row; otherwise builds a model from the first
        /// row only.
        /// </summary>
        public M_Special GetSpecial(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ID",SqlDbType.Int,4)
					};
            parameters[0].Value = id;

            M_Special model = new M_Special();
            DataSet ds = new DataSet();
            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,
                "Cms_Special_Model", parameters);
            if (dt != null)
            {
                // A copy is added because a DataTable can belong to only one DataSet.
                ds.Tables.Add(dt.Copy());
            }

            // ID is taken from the argument, not from the result row.
            model.ID = id;
            if (ds.Tables[0].Rows.Count > 0)
            {

                if (ds.Tables[0].Rows[0]["Sispic"].ToString() != "")
                {
                    // Sispic becomes true only for the text "0" or "True"; any other non-empty
                    // value such as "1" gives false, and an empty value leaves the model default.
                    if ("0" == Utils.ObjectToStr(ds.Tables[0].Rows[0]["Sispic"]) || "True" == Utils.ObjectToStr(ds.Tables[0].Rows[0]["Sispic"]))
                    {
                        model.Sispic = true;
                    }
                    else
                    {
                        model.Sispic = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["SFormLocal"].ToString() != "")
                {
                    // Same rule as Sispic: "0" or "True" sets FormLocalFlag true, any other
                    // non-empty value false.
                    if ("0" == Utils.ObjectToStr(ds.Tables[0].Rows[0]["SFormLocal"]) || "True" == Utils.ObjectToStr(ds.Tables[0].Rows[0]["SFormLocal"]))
                    {
                        model.FormLocalFlag = true;
                    }
                    else
                    {
                        model.FormLocalFlag = false;
                    }
                }

                // DBNull converts to an empty string, so empty or null columns skip int.Parse and
                // keep the model's default.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["SChId"].ToString()))
                {
                    model.Chid = int.Parse(Utils.ObjectToStr(ds.Tables[0].Rows[0]["SChId"]));
                }
                if (ds.Tables[0].Rows[0]["SParentId"].ToString() != "")
                {
                    model.ParentID = int.Parse(Utils.ObjectToStr(ds.Tables[0].Rows[0]["SParentId"]));
                }
                // The SName column fills SpecialCName, not the SName property.
                model.SpecialCName = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SName"]);
                model.SOrder = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SOrder"]);
                model.STempFile = Utils.ObjectToStr(ds.Tables[0].Rows[0]["STempFile"]);
                model.SFilePath = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SFilePath"]);
                model.SCreateTime = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SCreateTime"]);

                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["SIsSystem"].ToString()))
                {
                    // Unlike Sispic and SFormLocal, this flag is true for "1" or any casing of
                    // "true".
                    if (Utils.ObjectToStr(ds.Tables[0].Rows[0]["SIsSystem"]) == "1" || Utils.ObjectToStr(ds.Tables[0].Rows[0]["SIsSystem"]).ToLower() == "true")
                    {
                        model.IsSystem = true;
                    }
                    else
                    {
                        model.IsSystem = false;
                    }
                }

                if (ds.Tables[0].Rows[0]["SDescript"].ToString() != "")
                {
                    // Description is passed through Format.DeCode only when non-empty; otherwise
                    // SDescript keeps its default.
                    model.SDescript = Format.DeCode(Utils.ObjectToStr(ds.Tables[0].Rows[0]["SDescript"]));
                }
                // The same SKeyWord column fills both MetaKeyWord and SKeyWord.
                model.MetaKeyWord = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SKeyWord"]);
                model.SKeyWord = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SKeyWord"]);
                model.SHeadernews = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SHeadernews"]);
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["SIsShowarticle"].ToString()))
                {
                    model.SIsShowarticle = int.Parse(Utils.ObjectToStr(ds.Tables[0].Rows[0]["SIsShowarticle"]));
                }

                // The SContent column fills SpecialContent.
                model.SpecialContent = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SContent"]);
                model.Spictureurl = Utils.ObjectToStr(ds.Tables[0].Rows[0]["SPictureUrl"]);

                return model;
            }
            else
            {
                return null;
            }
        }

        public DataTable GetSpecialByParentId(int id)
        {
            // Select type 1 with the given parent ID; GetSpecials(int) passes parent 0 instead.
            return GetSpecials(1, id);
        }

        public DataTable GetSpecials(int SelectType)
        {
            return GetSpecials(SelectType, 0);
        }

        private DataTable GetSpecials(int selectType, int parentId)
        {
            SqlParameter[] parmes = {
									new SqlParameter("@SelectType", SqlDbType.Int, 4),
									new SqlParameter("@parentid", SqlDbType.Int, 4)
										};
            parmes[0].Value = selectType;
            parmes[1].Value = parentId;

            DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Cms_Special_List", parmes);

            // Rewrites SSize in place from a code to a display label, so callers receive labels
            // rather than codes; the column must exist in the result or indexing throws.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string chids = Utils.ObjectToStr(dt.Rows[i]["SSize"]);
                switch (chids)
                {
                    // Code "0" and any unrecognised value, including an empty one, get the same
                    // default-size label; "1" gives "480X480" and "2" gives "460X360".
                    case "0":
                        dt.Rows[i]["SSize"] = "默认尺寸";
                        break;
                    case "1":
                        dt.Rows[i]["SSize"] = "480X480";
                        break;
                    case "2":
                        dt.Rows[i]["SSize"] = "460X360";
                        break;
                    default:
                        dt.Rows[i]["SSize"] = "默认尺寸";
                        break;
                }
            }

            return dt;
        }

        public void Update(M_Special model)
        {
            // Parameter order differs from Add: @sid comes first and @sorder last, and @sformlocal
            // has no declared size.
            SqlParameter[] parameters = {
                    new SqlParameter("@sid",SqlDbType.Int,4),
					new SqlParameter("@chid",SqlDbType.Int,4),
					new SqlParameter("@parentid",SqlDbType.Int,4),
					new SqlParameter("@sname",SqlDbType.NVarChar,30),
					new SqlParameter("@stempfile",SqlDbType.NVarChar,100),
					new SqlParameter("@sfilepath",SqlDbType.NVarChar,200),
					new SqlParameter("@sissystem",SqlDbType.Bit,1),
					new SqlParameter("@sislock",SqlDbType.Bit,1),
					new SqlParameter("@screatetime",SqlDbType.DateTime), 
					new SqlParameter("@skeyword",SqlDbType.NVarChar,200),
					new SqlParameter("@sdescript",SqlDbType.NVarChar,200),
					new SqlParameter("@sheadernews",SqlDbType.NVarChar,200),
					new SqlParameter("@sisshowarticle",SqlDbType.Int,4),
					new SqlParameter("@s_content",SqlDbType.NText),
					new SqlParameter("@sspictureurl",SqlDbType.NVarChar,200),
					new SqlParameter("@sformlocal",SqlDbType.VarChar),
					new SqlParameter("@sformlocalurl",SqlDbType.NVarChar,200),
					new SqlParameter("@sorder",SqlDbType.NVarChar,20),
					new SqlParameter("@sishtml",SqlDbType.Bit,1)};

            // As in Add, each index must match the declared position above, here shifted by one
            // because of @sid.
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Chid;
            parameters[2].Value = model.ParentID;
            parameters[3].Value = model.SName;
            parameters[4].Value = model.STempFile;
            parameters[5].Value = model.SFilePath;
            parameters[6].Value = model.SIsSystem;
            parameters[7].Value = model.SIsLock;
            parameters[8].Value = model.SCreateTime;
            parameters[9].Value = model.SKeyWord;
            parameters[10].Value = model.SDescript;
            parameters[11].Value = model.SHeadernews;
            parameters[12].Value = model.SIsShowarticle;
            parameters[13].Value = model.SContent;
            parameters[14].Value = model.Spictureurl;
            parameters[15].Value = model.Sformlocal;
            parameters[16].Value = model.Sformlocalurl;
            parameters[17].Value = model.SOrder;
            parameters[18].Value = model.SIshtml;
            // Runs Cms_SpecialUpd with the record ID from model.ID; nothing is returned, so
            // callers learn nothing about the number of rows affected.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Cms_SpecialUpd", parameters);
        }

    }
}
