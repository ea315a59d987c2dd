/*
 * Reads and writes review records through stored procedures on the CMS connection string.
 * Sytavex_Review_List serves several jobs, and the parameter set sent picks the job. GetModel
 * sends a Flag of List.IsGetModel to load one row, UpdateIsCheck sends List.IsUpdate to write the
 * check flag, and ReviewList and GetList send paging or filter parameters. The two delete methods
 * share Sytavex_Review_Del and differ by the DelType value in @IsBatchDelete. UpdateIsCheck calls
 * GetModel first and sends the opposite of the stored check flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn;
using Sytavex.Common;
namespace Sytavex.SQLServerDAL
{
  public  class Review:IReview
    {
        #region 成员方法
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
      public bool Add(Sytavex.Model.M_Review model)
        {
            // Parameters are declared with explicit types and sizes and filled by index below, so
            // an entry added here must get a matching index in the assignments that follow.
            SqlParameter[] parameters = {
					new SqlParameter("@MessageType", SqlDbType.TinyInt,1),
					new SqlParameter("@InformationId", SqlDbType.NVarChar,100),
					new SqlParameter("@ReviewContent", SqlDbType.NVarChar,4000),
					new SqlParameter("@IsCheck", SqlDbType.Bit,1),
					new SqlParameter("@State", SqlDbType.TinyInt,1),
					new SqlParameter("@TopTotal", SqlDbType.Int,4),
					new SqlParameter("@BottomTotal", SqlDbType.Int,4),
					new SqlParameter("@IsAmdin", SqlDbType.Bit,1),
					new SqlParameter("@StatusFlag", SqlDbType.NText),
					new SqlParameter("@ReviewTime", SqlDbType.DateTime),
					new SqlParameter("@UserNum", SqlDbType.NVarChar,40),
					new SqlParameter("@InformationTitle", SqlDbType.NVarChar,200),
					new SqlParameter("@IsHidden", SqlDbType.Bit)};
            parameters[0].Value = model.MessageType;
            parameters[1].Value = model.InformationId;
            parameters[2].Value = model.ReviewContent;
            parameters[3].Value = model.IsCheck;
            parameters[4].Value = model.State;
            parameters[5].Value = model.TopTotal;
            parameters[6].Value = model.BottomTotal;
            parameters[7].Value = model.IsAmdin;
            parameters[8].Value = model.StatusFlag;
            parameters[9].Value = model.ReviewTime;
            parameters[10].Value = model.UserNum;
            parameters[11].Value = model.InformationTitle;
            parameters[12].Value = model.IsHidden;

            // Success means the reported affected-row count is above zero; a count of 0 or less
            // returns false rather than throwing.
            int rows = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_Review_Add", parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id">记录ID</param>
      public void DelReview(int id)
        {
            // Only the review id and the DelType.IsDel mode are sent, which tells the shared
            // delete procedure to remove a single review.
            SqlParameter[] sqlParams = new SqlParameter[] {new SqlParameter( "@ReviewId",SqlDbType.Int,4),
                                                            new SqlParameter( "@IsBatchDelete",SqlDbType.Int,4)};            
            sqlParams[0].Value = id;
            sqlParams[1].Value = (int)DelType.IsDel;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_Review_Del", sqlParams);
        }

      /// <summary>
      /// 删除记录
      /// </summary>
      /// <param name="modelType">模块类型</param>
      /// <param name="infoId">信息ID</param>
      public void DelReviewByInfoId(int modelType,int infoId)
      {
          // The DelType.IsDelByInfoId mode tells the shared delete procedure to match on module
          // type and information id instead of a review id.
          SqlParameter[] sqlParams = new SqlParameter[] {new SqlParameter( "@ModeType",SqlDbType.Int,4),
                                                            new SqlParameter("@InfoId",SqlDbType.Int,4),
                                                             new SqlParameter( "@IsBatchDelete",SqlDbType.Int,4)};
          sqlParams[0].Value = modelType;
          sqlParams[1].Value = infoId;
          sqlParams[2].Value = (int)DelType.IsDelByInfoId;
          SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_Review_Del", sqlParams);
      }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID">记录ID</param>
        /// <returns></returns>
      public Sytavex.Model.M_Review GetModel(int ID)
        {
            SqlParameter[] sqlParams=new SqlParameter[]{new SqlParameter("@ReviewId",SqlDbType.Int,4),
                                                             new SqlParameter("@Flag",SqlDbType.Int,4)};
            sqlParams[0].Value=ID;
            // The List.IsGetModel flag makes the shared list procedure return one review by id
            // instead of a page of results.
            sqlParams[1].Value=(int)List.IsGetModel;
            Sytavex.Model.M_Review model = new Sytavex.Model.M_Review();
            DataSet ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Sytavex_Review_List", sqlParams);
            // ReviewId is copied from the argument, not read from the row.
            model.ReviewId = ID;
            // Only the first row of the first table is read; with no rows the method returns null,
            // so callers must check for null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Columns that may be empty are first compared with empty text; when the text is
                // empty the property keeps the default value a new M_Review gives it.
                if (DataConvert.CStr(ds.Tables[0].Rows[0]["MessageType"]) != "")
                {
                    model.MessageType = DataConvert.CInt(DataConvert.CStr(ds.Tables[0].Rows[0]["MessageType"]));
                }
                model.InfoId = DataConvert.CStr(ds.Tables[0].Rows[0]["InfoId"]);
                model.InformationId = DataConvert.CStr(ds.Tables[0].Rows[0]["InformationId"]);
                if (DataConvert.CStr(ds.Tables[0].Rows[0]["IsHidden"]) != "")
                {
                    // A flag counts as true when its text is "1" or, ignoring case, "true". A bit
                    // column read as a bool gives "True", which lowercases to "true" and sets
                    // true; "0" or "False" set false.
                    if ((ds.Tables[0].Rows[0]["IsHidden"].ToString() == "1") || DataConvert.CStr(ds.Tables[0].Rows[0]["IsHidden"]).ToLower() == "true")
                    {
                        model.IsHidden = true;
                    }
                    else
                    {
                        model.IsHidden = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    model.State = DataConvert.CInt(DataConvert.CStr(ds.Tables[0].Rows[0]["State"]));
                }
                if (ds.Tables[0].Rows[0]["TopTotal"].ToString() != "")
                {
                    model.TopTotal = DataConvert.CInt(DataConvert.CStr(ds.Tables[0].Rows[0]["TopTotal"]));
                }
                if (ds.Tables[0].Rows[0]["BottomTotal"].ToString() != "")
                {
                    model.BottomTotal = DataConvert.CInt(DataConvert.CStr(ds.Tables[0].Rows[0]["BottomTotal"]));
                }
                if (ds.Tables[0].Rows[0]["IsAmdin"].ToString() != "")
                {
                    if ((DataConvert.CStr(ds.Tables[0].Rows[0]["IsAmdin"]) == "1") || DataConvert.CStr(ds.Tables[0].Rows[0]["IsAmdin"]).ToLower() == "true")
                    {
                        model.IsAmdin = true;
                    }
                    else
                    {
                        model.IsAmdin = false;
                    }
                }
                model.ReviewContent = DataConvert.CStr(ds.Tables[0].Rows[0]["ReviewContent"]);
                if (DataConvert.CStr(ds.Tables[0].Rows[0]["ReviewTime"]) != "")
                {
                    // DateTime.Parse uses the current culture and throws FormatException if the
                    // column text is not a date it can read.
                    model.ReviewTime = DateTime.Parse(DataConvert.CStr(ds.Tables[0].Rows[0]["ReviewTime"]));
                }
                model.UserNum = DataConvert.CStr(ds.Tables[0].Rows[0]["UserNum"]);
                model.InformationTitle = DataConvert.CStr(ds.Tables[0].Rows[0]["InformationTitel"]);
                if (DataConvert.CStr(ds.Tables[0].Rows[0]["IsCheck"]) != "")
                {
                    if ((DataConvert.CStr(ds.Tables[0].Rows[0]["IsCheck"]) == "1") || DataConvert.CStr(ds.Tables[0].Rows[0]["IsCheck"]).ToLower() == "true")
                    {
                        model.IsCheck = true;
                    }
                    else
                    {
                        model.IsCheck = false;
                    }
                }
                return model;
            }
            return null;
        }


        /// <summary>
        /// 管理页面列表分页
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="modelType">模型类型</param>
        /// <param name="pageIndex">分页</param>
        /// <param name="pageSize">条数</param>
        /// <param name="isCheck">审核</param>
        /// <returns></returns>
      public DataSet ManageList(string tableName, int modelType, int pageIndex, int pageSize,bool isCheck)
      {
          // The table name, module type, page position and check flag go straight to the
          // management list procedure; the method does no paging itself.
          SqlParameter[] parameters = {                        
					new SqlParameter("@TableName", tableName),
					new SqlParameter("@MessageType", modelType),
                    new SqlParameter("@PageIndex",pageIndex),
					new SqlParameter("@pageSize", pageSize),					
					new SqlParameter("@IsCheck", isCheck)};
          return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_Review_GetManageList", parameters);
      }
        /// <summary>
        /// 得到记录列表数据
        /// </summary>
        /// <param name="currPage">当前页码</param>
        /// <param name="pageSize">每页显示信息数量</param>
        /// <param name="StrWhere">查询条件</param>
        /// <returns></returns>
      public DataSet ReviewList(int currPage, int pageSize, string StrWhere)
      {
          // The filter text is declared as NVarChar(500), so this parameter carries at most 500
          // characters.
          SqlParameter[] sqlParams = new SqlParameter[]{new SqlParameter("@PageIndex",SqlDbType.Int,4),
                                                        new SqlParameter("@PageSize", SqlDbType.Int, 4),
                                                        new SqlParameter("@WhereStr",SqlDbType.NVarChar,500)};
          sqlParams[0].Value = currPage;
          sqlParams[1].Value = pageSize;
          sqlParams[2].Value = StrWhere;
          DataSet ds = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_Review_List", sqlParams);
          return ds;
      }

      /// <summary>
      /// 得到记录列表数据
      /// </summary>
      /// <param name="modelType">模块类型</param>
      /// <param name="infoId">信息Id</param>
      /// <param name="isCheck">是否审核</param>
      /// <returns></returns>
      public DataTable GetList( int modelType, int infoId, bool isCheck)
      {
          // The information id is sent as an Int here, while Add declares @InformationId as
          // NVarChar(100).
          SqlParameter[] parameters = {
					new SqlParameter("@MessageType", SqlDbType.Int),
					new SqlParameter("@InformationId", SqlDbType.Int),					
					new SqlParameter("@IsCheck", SqlDbType.Bit)};
          parameters[0].Value = modelType;
          parameters[1].Value = infoId;         
          parameters[2].Value = isCheck;
          // ExecuteTable returns a single DataTable instead of a DataSet.
          return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "Sytavex_Review_List", parameters);
      }
        /// <summary>
        /// 更新对象实体
        /// </summary>
        /// <param name="id">记录ID</param>
      public void UpdateIsCheck(int id)
        {
            // The value to write starts as true and stays true unless the stored review is already
            // checked.
            bool ischeck = true;
            SqlParameter[] sqlParams=new SqlParameter[]{new SqlParameter("@ReviewId",SqlDbType.Int,4),
                                                             new SqlParameter("@Flag",SqlDbType.Int,4),
                                                             new SqlParameter("@IsCheck",SqlDbType.Bit)};
            sqlParams[0].Value=id;
            // The List.IsUpdate flag makes the shared list procedure write the check flag instead
            // of reading rows.
            sqlParams[1].Value=(int)List.IsUpdate;
            // GetModel runs as a separate database call before the update, and its result decides
            // the value sent.
            Sytavex.Model.M_Review model = GetModel(id);
            // This makes the method a toggle. A checked review is written as false, an unchecked
            // one as true, and a missing review (null) is also sent true.
            if (model != null && model.IsCheck == true)
            {
                ischeck = false;
            }
            sqlParams[2].Value = ischeck;
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Sytavex_Review_List", sqlParams);   
        }
        #endregion

    }
}
