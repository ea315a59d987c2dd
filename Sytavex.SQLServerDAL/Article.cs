/*
 * Stores and loads article records in SQL Server through stored procedures and the CMS connection
 * string. Add and Update both send every field of an M_Article to one procedure and return the id
 * it writes back. GetArticle gets a single row from InfoOper using the TABLENAME constant and an
 * id, then copies each column into a new model. The other methods pass channel and column ids, or
 * an article id and viewer name, straight to their own procedures. The only state the methods
 * share is the table name and one InfoOper instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Model;

namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// 文章表数据操作类
	/// </summary>
    public class Article : DALFactory.IArticle
	{
		//数据表名
		private const string TABLENAME="Sytavex_Article";	
   

        /// <summary>
        /// Each Article instance creates its own helper. Only GetArticle uses it, to look up a row
        /// in TABLENAME by id.
        /// </summary>
        InfoOper InfoOper = new InfoOper();
		#region IArticleDAO 成员

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="model">信息模型</param>
        /// <returns>信息ID</returns>
        public int Add(M_Article model)
        {
			// The array has 53 parameters, and they are filled by position in the block below:
			// index 0 is @Id and index 52 is @VoteCount. A new column therefore needs a parameter
			// here and a value assignment at the same index. The names must match the parameters
			// that Sytavex_SpearticleAddModify declares.
			SqlParameter[] parms = new SqlParameter[]{
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@ClassId", SqlDbType.Int,4),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@TitleFontColor", SqlDbType.NVarChar),
					new SqlParameter("@TitleFontType", SqlDbType.Int,4),
					new SqlParameter("@Rssed", SqlDbType.Int,4),
					new SqlParameter("@Zhaiyao", SqlDbType.VarChar,255),
					new SqlParameter("@Keywords", SqlDbType.Int,4),
					new SqlParameter("@Author", SqlDbType.NVarChar),
					new SqlParameter("@Copyfrom", SqlDbType.Int,4),
					new SqlParameter("@CustomUrl", SqlDbType.Int,4),
					new SqlParameter("@TemplateType", SqlDbType.NVarChar),
					new SqlParameter("@AddUserId", SqlDbType.Int,4),
					new SqlParameter("@ArticleType", SqlDbType.Int,4),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@AddTime", SqlDbType.DateTime),
					new SqlParameter("@VoteId", SqlDbType.VarChar,255),
					new SqlParameter("@GuestbookId", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Bit,1),
					new SqlParameter("@UserCateId", SqlDbType.Int,4),
					new SqlParameter("@CommentCount", SqlDbType.Int,4),
					new SqlParameter("@AlsoViewCount", SqlDbType.Int,4),
					new SqlParameter("@ViewCount", SqlDbType.Int,4),
					new SqlParameter("@GoodCount", SqlDbType.Int,4),
					new SqlParameter("@BadCount", SqlDbType.Int,4),
					new SqlParameter("@BarLoginControl", SqlDbType.VarChar,200),
					new SqlParameter("@IsRed", SqlDbType.Bit,1),
					new SqlParameter("@IsGood", SqlDbType.Bit,1),
					new SqlParameter("@IsTop", SqlDbType.Bit,1),
					new SqlParameter("@IsInfo", SqlDbType.Bit,1),
					new SqlParameter("@IsImg", SqlDbType.Bit,1),
					new SqlParameter("@TagIdStr", SqlDbType.VarChar,300),
					new SqlParameter("@SiteId", SqlDbType.NVarChar),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,200),
					new SqlParameter("@ImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NText),
					new SqlParameter("@flash", SqlDbType.NVarChar),
					new SqlParameter("@ReadPoint", SqlDbType.VarChar,255),
					new SqlParameter("@File1Url", SqlDbType.NVarChar),
					new SqlParameter("@File2Url", SqlDbType.NVarChar),
					new SqlParameter("@IsSetTitle", SqlDbType.Bit,1),
					new SqlParameter("@HeaderFont", SqlDbType.NVarChar),
					new SqlParameter("@MoreNewsIds", SqlDbType.VarChar,255),
					new SqlParameter("@IpAdd", SqlDbType.NVarChar),
					new SqlParameter("@IsAutoThumb", SqlDbType.Bit,1),
					new SqlParameter("@IsRewrite", SqlDbType.Bit,1),
					new SqlParameter("@IrregularId", SqlDbType.Int,4),
					new SqlParameter("@PicUrls", SqlDbType.NText),
					new SqlParameter("@PicDescriptions", SqlDbType.NText),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@IsComment", SqlDbType.Bit,1),
					new SqlParameter("@ExpireTime", SqlDbType.DateTime),
					new SqlParameter("@VoteCount", SqlDbType.Int,4)};
			// Each model property goes straight into the parameter with the same index. No value
			// is converted or checked here, so the model's types must fit the SqlDbType declared
			// above, such as an int for @Keywords and a bool for @IsTop.
			parms[0].Value = model.Id;
			parms[1].Value = model.ClassId;
			parms[2].Value = model.Title;
			parms[3].Value = model.TitleFontColor;
			parms[4].Value = model.TitleFontType;
			parms[5].Value = model.Rssed;
			parms[6].Value = model.Zhaiyao;
			parms[7].Value = model.Keywords;
			parms[8].Value = model.Author;
			parms[9].Value = model.Copyfrom;
			parms[10].Value = model.CustomUrl;
			parms[11].Value = model.TemplateType;
			parms[12].Value = model.AddUserId;
			parms[13].Value = model.ArticleType;
			parms[14].Value = model.UpdateTime;
			parms[15].Value = model.AddTime;
			parms[16].Value = model.VoteId;
			parms[17].Value = model.GuestbookId;
			parms[18].Value = model.Status;
			parms[19].Value = model.UserCateId;
			parms[20].Value = model.CommentCount;
			parms[21].Value = model.AlsoViewCount;
			parms[22].Value = model.ViewCount;
			parms[23].Value = model.GoodCount;
			parms[24].Value = model.BadCount;
			parms[25].Value = model.BarLoginControl;
			parms[26].Value = model.IsRed;
			parms[27].Value = model.IsGood;
			parms[28].Value = model.IsTop;
			parms[29].Value = model.IsInfo;
			parms[30].Value = model.IsImg;
			parms[31].Value = model.TagIdStr;
			parms[32].Value = model.SiteId;
			parms[33].Value = model.LinkUrl;
			parms[34].Value = model.ImgUrl;
			parms[35].Value = model.Content;
			parms[36].Value = model.flash;
			parms[37].Value = model.ReadPoint;
			parms[38].Value = model.File1Url;
			parms[39].Value = model.File2Url;
			parms[40].Value = model.IsSetTitle;
			parms[41].Value = model.HeaderFont;
			parms[42].Value = model.MoreNewsIds;
			parms[43].Value = model.IpAdd;
			parms[44].Value = model.IsAutoThumb;
			parms[45].Value = model.IsRewrite;
			parms[46].Value = model.IrregularId;
			parms[47].Value = model.PicUrls;
			parms[48].Value = model.PicDescriptions;
			parms[49].Value = model.Remark;
			parms[50].Value = model.IsComment;
			parms[51].Value = model.ExpireTime;
			parms[52].Value = model.VoteCount;

			// @Id is both sent and read back, so the procedure can write the id of the record it
			// touched. The caller receives whatever the procedure leaves in that parameter after
			// ExecuteNonQuery returns.
			parms[0].Direction=ParameterDirection.InputOutput;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_SpearticleAddModify", parms);
			// The returned value goes through text before it becomes an int. A value in @Id that
			// is not a whole number makes Convert.ToInt32 throw instead of returning.
			return Convert.ToInt32((parms[0].Value.ToString()));
        }
       
        /// <summary>
        /// Returns null when no row matches Id; otherwise it fills every model property. Integer
        /// and date columns use Convert.ToInt32 and Convert.ToDateTime, which throw on DBNull, so a
        /// row with a null in any of those columns makes the whole read fail. Text columns use
        /// ToString instead and never throw on null.
        /// </summary>
        public M_Article GetArticle(int Id)
        {
            // GetInfo takes the table name and the id. A null result is the only case that ends
            // the method early.
            DataRow dr = InfoOper.GetInfo(TABLENAME, Id);
            if (dr == null) return null;
            M_Article item = new M_Article();
            item.Id = Convert.ToInt32(dr["Id"]);
            item.ClassId = Convert.ToInt32(dr["ClassId"]);
            item.VoteCount = Convert.ToInt32(dr["VoteCount"]);
            item.Title = dr["Title"].ToString();
            item.TitleFontColor = dr["TitleFontColor"].ToString();
            item.TitleFontType = Convert.ToInt32(dr["TitleFontType"]);
            item.Rssed = Convert.ToInt32(dr["Rssed"]);
            item.Zhaiyao = dr["Zhaiyao"].ToString();
            item.Keywords = Convert.ToInt32(dr["Keywords"]);
            item.Author = dr["Author"].ToString();
            item.Copyfrom = Convert.ToInt32(dr["Copyfrom"]);
            item.CustomUrl = Convert.ToInt32(dr["CustomUrl"]);
            item.TemplateType = dr["TemplateType"].ToString();
            item.AddUserId = Convert.ToInt32(dr["AddUserId"]);
            item.ArticleType = Convert.ToInt32(dr["ArticleType"]);
            item.UpdateTime = Convert.ToDateTime(dr["UpdateTime"]);
            item.AddTime = Convert.ToDateTime(dr["AddTime"]);
            item.VoteId = dr["VoteId"].ToString();
            item.GuestbookId = Convert.ToInt32(dr["GuestbookId"]);
            // Bit columns are read by comparing their text rather than by casting. A SQL bit comes
            // back as a bool whose text is "True", which becomes "true" after ToLower and so sets
            // the flag. A DBNull gives text that does not match, so the flag is false rather than
            // an error.
            if (dr["Status"].ToString().ToLower() == "true")
            {
                item.Status = true;
            }
            else
            {
                item.Status = false;
            }
            item.UserCateId = Convert.ToInt32(dr["UserCateId"]);
            item.CommentCount = Convert.ToInt32(dr["CommentCount"]);
            item.AlsoViewCount = Convert.ToInt32(dr["AlsoViewCount"]);
            item.ViewCount = Convert.ToInt32(dr["ViewCount"]);
            item.GoodCount = Convert.ToInt32(dr["GoodCount"]);
            item.BadCount = Convert.ToInt32(dr["BadCount"]);
            item.BarLoginControl = dr["BarLoginControl"].ToString();
            // The same text test is used for every flag (IsRed, IsGood, IsTop, IsInfo, IsImg,
            // IsSetTitle, IsAutoThumb, IsRewrite, IsComment). A null in any of these reads as
            // false.
            if (dr["IsRed"].ToString().ToLower() == "true")
            {
                item.IsRed = true;
            }
            else
            {
                item.IsRed = false;
            }
            if (dr["IsGood"].ToString().ToLower() == "true")
            {
                item.IsGood = true;
            }
            else
            {
                item.IsGood = false;
            }
            if (dr["IsTop"].ToString().ToLower() == "true")
            {
                item.IsTop = true;
            }
            else
            {
                item.IsTop = false;
            }
            if (dr["IsInfo"].ToString().ToLower() == "true")
            {
                item.IsInfo = true;
            }
            else
            {
                item.IsInfo = false;
            }
            if (dr["IsImg"].ToString().ToLower() == "true")
            {
                item.IsImg = true;
            }
            else
            {
                item.IsImg = false;
            }
            // Text columns use ToString, so a null here reads as empty text and never as a null
            // reference. Callers can call string methods on these properties without a null check.
            item.TagIdStr = dr["TagIdStr"].ToString();
            item.SiteId = dr["SiteId"].ToString();
            item.LinkUrl = dr["LinkUrl"].ToString();
            item.ImgUrl = dr["ImgUrl"].ToString();
            item.Content = dr["Content"].ToString();
            item.flash = dr["flash"].ToString();
            item.ReadPoint = dr["ReadPoint"].ToString();
            item.File1Url = dr["File1Url"].ToString();
            item.File2Url = dr["File2Url"].ToString();
            if (dr["IsSetTitle"].ToString().ToLower() == "true")
            {
                item.IsSetTitle = true;
            }
            else
            {
                item.IsSetTitle = false;
            }
            item.HeaderFont = dr["HeaderFont"].ToString();
            item.MoreNewsIds = dr["MoreNewsIds"].ToString();
            item.IpAdd = dr["IpAdd"].ToString();
            if (dr["IsAutoThumb"].ToString().ToLower() == "true")
            {
                item.IsAutoThumb = true;
            }
            else
            {
                item.IsAutoThumb = false;
            }
            if (dr["IsRewrite"].ToString().ToLower() == "true")
            {
                item.IsRewrite = true;
            }
            else
            {
                item.IsRewrite = false;
            }
            // IrregularId is converted like the other integer columns, so a null stored here also
            // makes the read throw.
            item.IrregularId = Convert.ToInt32(dr["IrregularId"]);
            item.PicUrls = dr["PicUrls"].ToString();
            item.PicDescriptions = dr["PicDescriptions"].ToString();
            item.Remark = dr["Remark"].ToString();
            if (dr["IsComment"].ToString().ToLower() == "true")
            {
                item.IsComment = true;
            }
            else
            {
                item.IsComment = false;
            }
            // ExpireTime must hold a date in every row. Convert.ToDateTime throws on DBNull, so an
            // article saved with no expiry time cannot be loaded by this method.
            item.ExpireTime = Convert.ToDateTime(dr["ExpireTime"]);
            return item;
        }

        /// <summary>
        /// 获取到期未处理的文章数目
        /// </summary>
        /// <param name="chId">模型ID</param>
        /// <param name="colId">栏目ID</param>
        /// <returns></returns>
        public int GetExpireArticleCount(int chId, int colId)
        {
            // The (name, object) constructor infers each parameter's SQL type from its .NET value,
            // so both parameters go over as ints.
            SqlParameter[] parms = new SqlParameter[] 
			{
				new SqlParameter("@ChId",chId),				
				new SqlParameter("@ColId",colId)
			};

            // The procedure's first scalar is converted to int. Convert.ToInt32 turns a null
            // object into 0, but it throws on DBNull.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"Sytavex_SpArticleGetExpireArticleCount",parms));
        }

        /// <summary>
        /// 转移到期未处理的文章
        /// </summary>
        /// <param name="chId">模型ID</param>
        /// <param name="colId">栏目ID</param>
        public void MoveExprieArticle(int chId, int colId)
        {
            // Takes the same two ids as GetExpireArticleCount, so one call can count the expired
            // articles in a channel and column and the other can move them.
            SqlParameter[] parms = new SqlParameter[] 
			{
				new SqlParameter("@ChId",chId),				
				new SqlParameter("@ColId",colId)
			};

            // ExecuteScalar is used here, but its result is discarded. Only the procedure's
            // changes to the database matter.
            SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_SpArticleMoveExpireArticle", parms);
        }

        /// <summary>
        /// 设置浏览状态
        /// </summary>
        /// <param name="Id">信息ID</param>
        /// <param name="viewerName">查看者名称</param>
        public void SetViewState(int Id, string viewerName)
        {
            // Sends the article id and the viewer's name. No result is read back.
            SqlParameter[] parms = new SqlParameter[] 
			{
				new SqlParameter("@Id",Id),				
				new SqlParameter("@viewerName",viewerName)
			};

            // ExecuteNonQuery discards the row count, so the caller gets no signal of whether any
            // row was written.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Sytavex_SpArticleAddViewerState", parms);
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="model">信息模型</param>
        /// <returns>信息ID</returns>
        public int Update(M_Article model)
        {
            // An update goes through exactly the same parameter list and procedure as Add. The
            // model's Id travels in the input-output @Id, and the method returns the id the
            // procedure leaves there.
            return this.Add(model);
        }
		#endregion
		
	}
}
