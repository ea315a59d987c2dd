/*
 * Two data-access classes store and read vote subjects, vote items and vote categories through SQL
 * Server stored procedures on the CMS connection string. Each method builds a fixed SqlParameter
 * array, fills it by array index, and passes it to SqlHelper's ExecuteNonQuery or ExecuteTable.
 * Results come back in one of three ways: as output parameters read after the call, as raw
 * DataTables handed to the caller, or as the first row of a table copied into a model. Neither
 * class keeps fields, so each call opens its own command and stands alone.
 */
namespace Sytavex.SQLServerDAL
{
    using Sytavex.Conn;
    using Sytavex.DALFactory;
    using Sytavex.Model;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Implements IVote for subjects and their vote items; callers get models or DataTables and
    /// never see SqlClient objects.
    /// </summary>
    public class Vote : IVote
    {
        public int AddSubject(M_VoteSubject model)
        {
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@ItemTitle", SqlDbType.NVarChar), new SqlParameter("@StartTime", SqlDbType.DateTime), new SqlParameter("@EndTime", SqlDbType.DateTime), new SqlParameter("@IsMaxLimit", SqlDbType.Bit, 1), new SqlParameter("@SubjectId", SqlDbType.Int, 4), new SqlParameter("@Result", SqlDbType.Int, 4) };
            sqlParameters[0].Value = model.ItemTitle;
            sqlParameters[1].Value = model.StartTime;
            sqlParameters[2].Value = model.EndTime;
            sqlParameters[3].Value = model.IsMaxLimit;
            // @SubjectId is filled from model.RecId, not from a subject id, since a new subject
            // has none yet.
            sqlParameters[4].Value = model.RecId;
            // The 0 is only a placeholder; the procedure overwrites @Result, and the cast below
            // throws InvalidCastException if the procedure leaves it NULL (DBNull).
            sqlParameters[5].Value = 0;
            sqlParameters[5].Direction = ParameterDirection.Output;
            // The output value is read from this same array afterwards, so the read relies on the
            // helper attaching these parameter objects to its command.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteSubject_Add", sqlParameters);
            return (int)sqlParameters[5].Value;
        }

        /// <summary>
        /// Inserts one vote row carrying up to five titles with their order values; nothing is
        /// returned, so a caller needing the new VoteId must look it up separately.
        /// </summary>
        public void AddVote(M_Vote model)
        {
            // Seventeen parameters in interleaved order; the indexes below follow it exactly, so
            // index 9 is @ImageUrl1 and index 16 is @OrderId5. Only two image fields exist
            // (@ImageUrl and @ImageUrl1), not one per title.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@SubjectId", SqlDbType.Int, 4), new SqlParameter("@ItemTitle1", SqlDbType.NVarChar), new SqlParameter("@RelSubjectId", SqlDbType.Int, 4), new SqlParameter("@IsRel", SqlDbType.Bit, 1), new SqlParameter("@SortId", SqlDbType.Int, 4),
                 new SqlParameter("@ImageUrl", SqlDbType.NVarChar), new SqlParameter("@OrderId", SqlDbType.Int, 4), new SqlParameter("@ItemTitle2", SqlDbType.NVarChar), new SqlParameter("@OrderId1", SqlDbType.Int, 4), new SqlParameter("@ImageUrl1", SqlDbType.NVarChar), new SqlParameter("@OrderId2", SqlDbType.Int, 4),
                 new SqlParameter("@ItemTitle3", SqlDbType.NVarChar), new SqlParameter("@OrderId3", SqlDbType.Int, 4), new SqlParameter("@ItemTitle4", SqlDbType.NVarChar), new SqlParameter("@OrderId4", SqlDbType.Int, 4), new SqlParameter("@ItemTitle5", SqlDbType.NVarChar), new SqlParameter("@OrderId5", SqlDbType.Int, 4) };
            sqlParameters[0].Value = model.SubjectId;
            sqlParameters[1].Value = model.ItemTitle1;
            sqlParameters[2].Value = model.RelSubjectId;
            sqlParameters[3].Value = model.IsRel;
            sqlParameters[4].Value = model.SortId;
            sqlParameters[5].Value = model.ImageUrl;
            sqlParameters[6].Value = model.OrderId;
            sqlParameters[7].Value = model.ItemTitle2;
            sqlParameters[8].Value = model.OrderId1;
            sqlParameters[9].Value = model.ImageUrl1;
            sqlParameters[10].Value = model.OrderId2;
            sqlParameters[11].Value = model.ItemTitle3;
            sqlParameters[12].Value = model.OrderId3;
            sqlParameters[13].Value = model.ItemTitle4;
            sqlParameters[14].Value = model.OrderId4;
            sqlParameters[15].Value = model.ItemTitle5;
            sqlParameters[16].Value = model.OrderId5;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_Vote_Add", sqlParameters);
        }

        public void Delete(int subjectId)
        {
            // Only the subject id is sent; which related rows go with it is decided entirely by
            // the procedure.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@SubjectId", SqlDbType.Int, 4) };
            sqlParameters[0].Value = subjectId;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteSubject_Delete", sqlParameters);
        }

        public DataTable GetAll()
        {
            // Passing null instead of an empty array signals that the procedure takes no
            // parameters.
            return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteSubject_GetAll", null);
        }

        public DataTable GetSubject(int subjectId)
        {
            // @IsRel is declared Int here, while the insert and update methods send it as Bit.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@SubjectId", SqlDbType.Int, 4), new SqlParameter("@IsRel", SqlDbType.Int, 4) };
            sqlParameters[0].Value = subjectId;
            // The fixed 2 is sent on every call whatever the caller wants, so this method cannot
            // be used to filter by another @IsRel value.
            sqlParameters[1].Value = 2;
            DataTable table = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteItem_GetFile", sqlParameters);
            return table;
        }

        public DataTable GetSubjects(int pageSize, int pageIndex, string whereStr, ref int total)
        {
            // @WhereSql is VarChar with size 100, so a longer whereStr is cut to 100 characters
            // when sent, and non-ASCII text is converted to the server's code page.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@AllRecord", SqlDbType.Int, 4), new SqlParameter("@CurrPage", SqlDbType.Int, 4), new SqlParameter("@PageSize", SqlDbType.Int, 4), new SqlParameter("@PageIndex", SqlDbType.Int, 4), new SqlParameter("@WhereSql", SqlDbType.VarChar, 100), new SqlParameter("@TotCount", SqlDbType.Int, 4) };
            // @CurrPage is always 1; only pageSize and pageIndex come from the caller.
            sqlParameters[1].Value = 1;
            sqlParameters[2].Value = pageSize;
            sqlParameters[3].Value = pageIndex;
            sqlParameters[4].Value = whereStr;
            sqlParameters[5].Value = 0;
            sqlParameters[5].Direction = ParameterDirection.Output;
            DataTable table = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteSubject_PageGet", sqlParameters);
            // The incoming value of total is ignored and replaced by the procedure's @TotCount; a
            // NULL output makes this cast throw.
            total = (int)sqlParameters[5].Value;
            return table;
        }

        /// <summary>
        /// Loads one vote by id and copies the first row into a new M_Vote, or returns null when no
        /// row matches; any further rows are ignored.
        /// </summary>
        public M_Vote GetVoteIdbyInfo(int voteId)
        {
            // No size is given, so the Int parameter takes its fixed 4-byte length.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@VoteId", SqlDbType.Int) };
            sqlParameters[0].Value = voteId;
            DataTable dataTable = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_Vote_GetInfo", sqlParameters);
            M_Vote model = new M_Vote();
            if (dataTable.Rows.Count <= 0)
            {
                return null;
            }
            DataRow row = dataTable.Rows[0];
            model.ImageUrl = row["ImageUrl"].ToString();
            // A bit column converts to the strings "True" or "False", so any other content,
            // including DBNull (which gives an empty string), yields false.
            if (row["IsRel"].ToString() == "True")
            {
                model.IsRel = true;
            }
            else
            {
                model.IsRel = false;
            }
            model.ItemTitle1 = row["ItemTitle1"].ToString();
            model.ItemTitle2 = row["ItemTitle2"].ToString();
            model.ImageUrl1 = row["ImageUrl1"].ToString();
            model.ItemTitle3 = row["ItemTitle3"].ToString();
            model.ItemTitle4 = row["ItemTitle4"].ToString();
            model.ItemTitle5 = row["ItemTitle5"].ToString();
            // Convert.ToInt32 on ToString() throws FormatException when a column is DBNull,
            // because DBNull converts to an empty string rather than null; every OrderId column
            // and SubjectId must therefore be non-null.
            model.OrderId = Convert.ToInt32(row["OrderId"].ToString());
            model.OrderId1 = Convert.ToInt32(row["OrderId1"].ToString());
            model.OrderId2 = Convert.ToInt32(row["OrderId2"].ToString());
            model.OrderId3 = Convert.ToInt32(row["OrderId3"].ToString());
            model.OrderId4 = Convert.ToInt32(row["OrderId4"].ToString());
            model.OrderId5 = Convert.ToInt32(row["OrderId5"].ToString());
            model.SubjectId = Convert.ToInt32(row["SubjectId"].ToString());
            return model;
        }

        /// <summary>
        /// Rewrites the subject identified by SubjectId with the model's title, period, limit flag
        /// and RecId; an unknown id is passed on without any check here.
        /// </summary>
        public void UpdateSubject(M_VoteSubject model)
        {
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@SubjectId", SqlDbType.Int, 4), new SqlParameter("@ItemTitle", SqlDbType.NVarChar), new SqlParameter("@StartTime", SqlDbType.DateTime), new SqlParameter("@EndTime", SqlDbType.DateTime), new SqlParameter("@IsMaxLimit", SqlDbType.Bit, 1), new SqlParameter("@Recid", SqlDbType.Int, 4) };
            sqlParameters[0].Value = model.SubjectId;
            sqlParameters[1].Value = model.ItemTitle;
            sqlParameters[2].Value = model.StartTime;
            sqlParameters[3].Value = model.EndTime;
            sqlParameters[4].Value = model.IsMaxLimit;
            sqlParameters[5].Value = model.RecId;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteSubject_Update", sqlParameters);
        }

        /// <summary>
        /// Keyed by VoteId; SubjectId, RelSubjectId and SortId are not sent, so they cannot be
        /// changed through this method even though AddVote sets them.
        /// </summary>
        public void UpdateVote(M_Vote model)
        {
            // Fifteen parameters whose indexes run one behind AddVote's after @ItemTitle1, because
            // @SubjectId, @RelSubjectId and @SortId are absent; copying assignments between the
            // two methods shifts every value.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@VoteId", SqlDbType.Int, 4), new SqlParameter("@ItemTitle1", SqlDbType.NVarChar), new SqlParameter("@IsRel", SqlDbType.Bit, 1), new SqlParameter("@ImageUrl", SqlDbType.NVarChar), new SqlParameter("@OrderId", SqlDbType.Int, 4), new SqlParameter("@ItemTitle2", SqlDbType.NVarChar), new SqlParameter("@OrderId1", SqlDbType.Int, 4), new SqlParameter("@ImageUrl1", SqlDbType.NVarChar), new SqlParameter("@OrderId2", SqlDbType.Int, 4), new SqlParameter("@ItemTitle3", SqlDbType.NVarChar), new SqlParameter("@OrderId3", SqlDbType.Int, 4), new SqlParameter("@ItemTitle4", SqlDbType.NVarChar), new SqlParameter("@OrderId4", SqlDbType.Int, 4), new SqlParameter("@ItemTitle5", SqlDbType.NVarChar), new SqlParameter("@OrderId5", SqlDbType.Int, 4) };
            sqlParameters[0].Value = model.VoteId;
            sqlParameters[1].Value = model.ItemTitle1;
            sqlParameters[2].Value = model.IsRel;
            sqlParameters[3].Value = model.ImageUrl;
            sqlParameters[4].Value = model.OrderId;
            sqlParameters[5].Value = model.ItemTitle2;
            sqlParameters[6].Value = model.OrderId1;
            sqlParameters[7].Value = model.ImageUrl1;
            sqlParameters[8].Value = model.OrderId2;
            sqlParameters[9].Value = model.ItemTitle3;
            sqlParameters[10].Value = model.OrderId3;
            sqlParameters[11].Value = model.ItemTitle4;
            sqlParameters[12].Value = model.OrderId4;
            sqlParameters[13].Value = model.ItemTitle5;
            sqlParameters[14].Value = model.OrderId5;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_Vote_Update", sqlParameters);
        }
    }

    public class VoteCategory : IVoteCategory
    {
        public void Add(M_VoteCategory model)
        {
            // CategoryName is limited to 200 characters; longer names are cut to that size when
            // sent.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@CategoryName", SqlDbType.NVarChar, 200), new SqlParameter("@RelCategoryID", SqlDbType.Int, 4) };
            sqlParameters[0].Value = model.CategoryName;
            sqlParameters[1].Value = 1;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteCategory_Add", sqlParameters);
        }

        public void Delete(int id)
        {
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@CategoryID", SqlDbType.Int, 4), new SqlParameter("@RelCategoryID", SqlDbType.Int, 4) };
            sqlParameters[0].Value = id;
            sqlParameters[1].Value = 3;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteCategory_Delete", sqlParameters);
        }

        public M_VoteCategory GetCategory(int id)
        {
            M_VoteCategory model = new M_VoteCategory();
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@CategoryID", SqlDbType.Int, 4), new SqlParameter("@RelCategoryID", SqlDbType.Int, 4) };
            sqlParameters[0].Value = id;
            sqlParameters[1].Value = 1;
            DataTable dataTable = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteCategory_Get", sqlParameters);
            // An empty result returns null rather than the model created above, so callers must
            // check for null before use.
            if (dataTable.Rows.Count <= 0)
            {
                return null;
            }
            DataRow row = dataTable.Rows[0];
            // A direct unbox, unlike the Convert calls in Vote; it throws InvalidCastException if
            // the column is DBNull or is not a 32-bit integer.
            model.CategoryID = (int)row["CategoryID"];
            model.CategoryName = row["CategoryName"].ToString();
            return model;
        }

        public DataTable GetList()
        {
            // The list is shaped only by the fixed @RelCategoryID; no paging or filter is offered.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@RelCategoryID", SqlDbType.Int, 4) };
            sqlParameters[0].Value = 2;
            DataTable table = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteCategory_GetList", sqlParameters);
            return table;
        }

        public void Update(M_VoteCategory model)
        {
            // CategoryID picks the row and CategoryName replaces its name; RelCategoryID is always
            // 2, not taken from the model.
            SqlParameter[] sqlParameters = new SqlParameter[] { new SqlParameter("@CategoryID", SqlDbType.Int, 4), new SqlParameter("@CategoryName", SqlDbType.NVarChar, 200), new SqlParameter("@RelCategoryID", SqlDbType.Int, 4) };
            sqlParameters[0].Value = model.CategoryID;
            sqlParameters[1].Value = model.CategoryName;
            sqlParameters[2].Value = 2;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Up_VoteCategory_Update", sqlParameters);
        }
    }
}
