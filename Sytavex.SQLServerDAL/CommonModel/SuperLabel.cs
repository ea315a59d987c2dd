/*
 * Data access for super label records in the CMS database, behind the ISuperLabel interface. Most
 * methods follow one pattern: build a SqlParameter array, fill each slot by index from the
 * arguments or an M_SuperLabel model, and run a named stored procedure through SqlHelper on
 * SqlHelper.ConnectionStringCms. GetModel goes the other way and maps the first returned row back
 * onto a new model, converting strings into ints, dates and booleans. The class holds no state
 * between calls, so the methods can be called in any order. DataBaseTypeSql is the one method that
 * goes through SqlRun instead of SqlHelper.
 */
using System.Data;
using System.Data.SqlClient;
using System;
using Sytavex.Common;
using Sytavex.Conn;
using Sytavex.DALFactory;
using Sytavex.Model;
namespace Sytavex.SQLServerDAL.CommonModel
{
    /// <summary>
    /// Has no fields, so every call builds its own parameters and connection work from scratch.
    /// </summary>
    public class SuperLabel : ISuperLabel
    {
        public void Add(M_SuperLabel model)
        {
            // The position of each parameter in this array is what the index assignments below
            // rely on, so inserting or reordering an entry shifts every later value onto the wrong
            // parameter.
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@SuperName", SqlDbType.NVarChar), new SqlParameter("@SuperTag", SqlDbType.NVarChar), 
                new SqlParameter("@SuperType", SqlDbType.Int, 4), new SqlParameter("@FatherSuperId", SqlDbType.Int, 4), new SqlParameter("@SuperDes", SqlDbType.NVarChar), new SqlParameter("@DataBaseConn", SqlDbType.Bit, 1), new SqlParameter("@HostTable", SqlDbType.NVarChar), new SqlParameter("@SuperLink", SqlDbType.NVarChar), new SqlParameter("@SqlComm", SqlDbType.NVarChar), new SqlParameter("@Fields", SqlDbType.NText),
                new SqlParameter("@AddTime", SqlDbType.DateTime), new SqlParameter("@ShowOrder", SqlDbType.Int),  new SqlParameter("@IsIn", SqlDbType.Bit,1), new SqlParameter("@IsModelTable", SqlDbType.Int),new SqlParameter("@InDataBase", SqlDbType.NVarChar)
                                       };
            // Slots 12 and 13 are IsIn then IsModelTable here, the reverse of Update, so the two
            // methods cannot share one index map.
            parameters[0].Value = model.SuperName;
            parameters[1].Value = model.SuperTag;
            parameters[2].Value = model.SuperType;
            parameters[3].Value = model.FatherSuperId;
            parameters[4].Value = model.SuperDes;
            parameters[5].Value = model.DataBaseConn;
            parameters[6].Value = model.HostTable;
            parameters[7].Value = model.SuperLink;
            parameters[8].Value = model.SqlComm;
            parameters[9].Value = model.Fields;
            parameters[10].Value = model.AddTime;
            parameters[11].Value = model.ShowOrder;
            parameters[12].Value = model.IsIn;
            parameters[13].Value = model.IsModelTable;
            parameters[14].Value = model.InDataBase;
            // The affected-row count from ExecuteNonQuery is discarded, so the caller gets no sign
            // of whether a row was inserted.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_Add", parameters);
        }

        public int CheckName(string Name)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Name", SqlDbType.NVarChar) };
            parameters[0].Value = Name;

            // The scalar from the procedure is turned into an int by PubConstant.ObjectToInt, and
            // that int is returned to the caller as is.
            return PubConstant.ObjectToInt(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_CheckName", parameters));
        }

        public DataTable CheckSql(string sql)
        {
            try
            {
                return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.Text, "select top 10 * from (" + sql + ")ttt", new SqlParameter[] { });
            }
            catch
            {
                return null;
            }
        }

        public DataTable DataBaseTypeSql(string LinkPath, string DataBaseType, string sql)
        {
            // A new SqlRun is made per call from LinkPath and DataBaseType, so the query runs
            // against that link instead of the CMS connection string.
            SqlRun sqlrun = new SqlRun(LinkPath, DataBaseType);
            // Only the first table of the returned DataSet is kept; any further result sets are
            // dropped.
            DataTable dt = sqlrun.RunSqlDs(sql, DataBaseType).Tables[0];
            return dt;
        }

        public void Delete(int SuperId)
        {
            SqlParameter[] parameters = new SqlParameter[] {
				new SqlParameter("@SuperId", SqlDbType.Int,4)		};
            parameters[0].Value = SuperId;

            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_Delete", parameters);
        }

        public DataSet GetList(int currPage, int pageSize)
        {
            SqlParameter[] parameters = new SqlParameter[] {
				new SqlParameter("@currPage", SqlDbType.Int, 4),
				new SqlParameter("@pageSize", SqlDbType.Int, 4)};
            parameters[0].Value = currPage;
            parameters[1].Value = pageSize;
            // Paging is done inside the procedure, which gets currPage and pageSize unchanged; the
            // whole DataSet is returned as produced.
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_GetRecordList", parameters);
        }

        public M_SuperLabel GetModel(int SuperId)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@SuperId", SqlDbType.Int, 4) };
            parameters[0].Value = SuperId;
            // The model is created before the query, but it is only returned when a row comes
            // back.
            M_SuperLabel modelM_SuperLabel = new M_SuperLabel();

            DataSet ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_GetRecord", parameters);

            // SuperId is copied from the argument rather than read from the row.
            modelM_SuperLabel.SuperId = SuperId;
            if (ds.Tables[0].Rows.Count > 0)
            {
                modelM_SuperLabel.SuperName = ds.Tables[0].Rows[0]["SuperName"].ToString();
                modelM_SuperLabel.SuperTag = ds.Tables[0].Rows[0]["SuperTag"].ToString();
                // A NULL column reads back as an empty string through ToString, so this check maps
                // NULL to 0; a non-numeric value would still make int.Parse throw.
                if (ds.Tables[0].Rows[0]["SuperType"].ToString() != "")
                {
                    modelM_SuperLabel.SuperType = int.Parse(ds.Tables[0].Rows[0]["SuperType"].ToString());
                }
                else
                {
                    modelM_SuperLabel.SuperType = 0;
                }
                if (ds.Tables[0].Rows[0]["FatherSuperId"].ToString() != "")
                {
                    modelM_SuperLabel.FatherSuperId = int.Parse(ds.Tables[0].Rows[0]["FatherSuperId"].ToString());
                }
                else
                {
                    modelM_SuperLabel.FatherSuperId = 0;
                }


                modelM_SuperLabel.SuperDes = ds.Tables[0].Rows[0]["SuperDes"].ToString();
                // Both the bit's string form and a literal 1 count as true, for example a bit
                // column gives "True", which lowercases to "true"; any other text, including
                // empty, gives false.
                if (ds.Tables[0].Rows[0]["DataBaseConn"].ToString().ToLower() == "true" || ds.Tables[0].Rows[0]["DataBaseConn"].ToString() == "1")
                {
                    modelM_SuperLabel.DataBaseConn = true;
                }
                else
                {
                    modelM_SuperLabel.DataBaseConn = false;
                }

                modelM_SuperLabel.HostTable = ds.Tables[0].Rows[0]["HostTable"].ToString();
                // When the column is empty these string properties are not assigned and keep
                // whatever value a new M_SuperLabel starts with.
                if (ds.Tables[0].Rows[0]["SuperLink"].ToString() != "")
                {
                    modelM_SuperLabel.SuperLink = ds.Tables[0].Rows[0]["SuperLink"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SqlComm"].ToString() != "")
                {
                    modelM_SuperLabel.SqlComm = ds.Tables[0].Rows[0]["SqlComm"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Fields"].ToString() != "")
                {
                    modelM_SuperLabel.Fields = ds.Tables[0].Rows[0]["Fields"].ToString();
                }
                // DateTime.Parse uses the current culture, so the stored text must parse under
                // that culture or this line throws.
                if (ds.Tables[0].Rows[0]["AddTime"].ToString() != "")
                {
                    modelM_SuperLabel.AddTime = DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShowOrder"].ToString() != "")
                {
                    modelM_SuperLabel.ShowOrder = int.Parse(ds.Tables[0].Rows[0]["ShowOrder"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsModelTable"].ToString() != "")
                {
                    modelM_SuperLabel.IsModelTable = int.Parse(ds.Tables[0].Rows[0]["IsModelTable"].ToString());
                }
                // Same rule as DataBaseConn: "1" or any casing of "true" sets IsIn, anything else
                // clears it.
                if (ds.Tables[0].Rows[0]["IsIn"].ToString() == "1" || ds.Tables[0].Rows[0]["IsIn"].ToString().ToLower() == "true")
                {
                    modelM_SuperLabel.IsIn = true;
                }
                else
                {
                    modelM_SuperLabel.IsIn = false;
                }
                // InDataBase is assigned without an empty check, so a NULL column becomes an empty
                // string.
                modelM_SuperLabel.InDataBase = ds.Tables[0].Rows[0]["InDataBase"].ToString();
                return modelM_SuperLabel;
            }
            else
            {
                // Callers must handle null when no row matches SuperId.
                return null;
            }

        }

        public int GetSuperId(string Name)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@SuperName", SqlDbType.NVarChar) };
            parameters[0].Value = Name;

            // Returns the converted scalar for the given SuperName, passed to the procedure as
            // @SuperName.
            return PubConstant.ObjectToInt(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_GetSuperIdByName", parameters));
        }

        public bool IsModelTable(string TableName)
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@TableName", SqlDbType.NVarChar) };
            parameters[0].Value = TableName;

            // True only when the converted scalar equals exactly 1; any other number gives false.
            return PubConstant.ObjectToInt(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_IsModelTable", parameters)) == 1;
        }

        public DataSet SuperLabelOut(string InSuperId)
        {
            SqlParameter[] parameters = new SqlParameter[] { 
				new SqlParameter("@InSuperId", SqlDbType.NVarChar) };

            parameters[0].Value = InSuperId;
            // InSuperId is sent as NVarChar text, not an int, and the procedure's DataSet is
            // returned unchanged.
            return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_Out", parameters);

        }

        public void Update(M_SuperLabel model)
        {
            // SuperId sits in slot 0 here, so every model field is one slot later than in Add.
            SqlParameter[] parameters = new SqlParameter[] {new SqlParameter("@SuperId", SqlDbType.Int,4),
			new SqlParameter("@SuperName", SqlDbType.NVarChar),
			new SqlParameter("@SuperTag", SqlDbType.NVarChar),
			new SqlParameter("@SuperType", SqlDbType.Int,4),
            new SqlParameter("@FatherSuperId", SqlDbType.Int,4),
			new SqlParameter("@SuperDes", SqlDbType.NVarChar),
			new SqlParameter("@DataBaseConn", SqlDbType.Bit,1),
			new SqlParameter("@HostTable", SqlDbType.NVarChar),
			new SqlParameter("@SuperLink", SqlDbType.NVarChar),
			new SqlParameter("@SqlComm", SqlDbType.NVarChar),
            new SqlParameter("@Fields", SqlDbType.NText),
			new SqlParameter("@AddTime", SqlDbType.DateTime),
			new SqlParameter("@ShowOrder", SqlDbType.Int),		
            new SqlParameter("@IsModelTable", SqlDbType.Int),
			new SqlParameter("@IsIn", SqlDbType.Bit,1),	
            new SqlParameter("@InDataBase", SqlDbType.NVarChar)};
            parameters[0].Value = model.SuperId;
            parameters[1].Value = model.SuperName;
            parameters[2].Value = model.SuperTag;
            parameters[3].Value = model.SuperType;
            parameters[4].Value = model.FatherSuperId;
            parameters[5].Value = model.SuperDes;
            parameters[6].Value = model.DataBaseConn;
            parameters[7].Value = model.HostTable;
            parameters[8].Value = model.SuperLink;
            parameters[9].Value = model.SqlComm;
            parameters[10].Value = model.Fields;
            parameters[11].Value = model.AddTime;
            parameters[12].Value = model.ShowOrder;
            // Slot 13 is IsModelTable and slot 14 is IsIn, matching this array's order.
            parameters[13].Value = model.IsModelTable;
            parameters[14].Value = model.IsIn;
            parameters[15].Value = model.InDataBase;

            // As with Add, the affected-row count is not returned, so a SuperId that matches no
            // row passes silently.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "proc_SuperLabel_Update", parameters);
        }
    }
}
