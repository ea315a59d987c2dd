/*
 * Reads and writes download records in the CMS database, always by running stored procedures
 * through SqlHelper on its CMS connection string. Saving goes through one parameter list built in
 * Add, which Update reuses unchanged, and the procedure's @ID output is parsed back as the result.
 * Download counters are raised, reset or read by three small procedures, and GetDownLoadData maps
 * the first returned row onto a new model field by field. No state is kept between calls, so the
 * methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Model;
using Sytavex.DALFactory;
using Sytavex.Common;

namespace Sytavex.SQLServerDAL
{
	/// <summary>
	/// SQL Server implementation of IDownLoad; it holds no fields, so any instance behaves the same
	/// as any other.
	/// </summary>
	public class DownLoad:IDownLoad
	{
		public DownLoad()
		{}
		#region  基本方法
		/// <summary>
		/// 增加一批数据
		/// </summary>
		public int Add(Sytavex.Model.M_DownLoad model)
		{
			// The values are assigned by position below, so a new column must be added here and at
			// the same index in the assignments; for example index 14 is @PubDate and takes
			// model.PubDate. The sizes given, such as 255 for TopPic, cap the length sent, while
			// NVarChar entries without a size take their length from the value.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@UserCateId", SqlDbType.Int,4),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@TitleColor", SqlDbType.NVarChar),
					new SqlParameter("@IsBold", SqlDbType.Int,4),
					new SqlParameter("@IsTop", SqlDbType.Int,4),
					new SqlParameter("@TopPic", SqlDbType.VarChar,255),
					new SqlParameter("@TagId", SqlDbType.Int,4),
					new SqlParameter("@TagIdStr", SqlDbType.NVarChar),
					new SqlParameter("@ExtentControlId", SqlDbType.Int,4),
					new SqlParameter("@SpecialId", SqlDbType.Int,4),
					new SqlParameter("@ClassNames", SqlDbType.NVarChar),
					new SqlParameter("@ComeFromType", SqlDbType.Int,4),
					new SqlParameter("@ComeFrom", SqlDbType.Int,4),
					new SqlParameter("@PubDate", SqlDbType.DateTime),
					new SqlParameter("@AddDate", SqlDbType.DateTime),
					new SqlParameter("@PicNum", SqlDbType.VarChar,255),
					new SqlParameter("@SystemId", SqlDbType.Int,4),
					new SqlParameter("@IsShowImg", SqlDbType.Bit,1),
					new SqlParameter("@ModelId", SqlDbType.Int,4),
					new SqlParameter("@Orders", SqlDbType.Int,4),
					new SqlParameter("@ChargeType", SqlDbType.Int,4),
					new SqlParameter("@ChargeNum", SqlDbType.Int,4),
					new SqlParameter("@DayDownNums", SqlDbType.Int,4),
					new SqlParameter("@Integral", SqlDbType.Int,4),
					new SqlParameter("@FuJianJinBi", SqlDbType.VarChar,200),
					new SqlParameter("@Trysee", SqlDbType.Bit,1),
					new SqlParameter("@IsSlide", SqlDbType.Bit,1),
					new SqlParameter("@IsTurnImg", SqlDbType.Bit,1),
					new SqlParameter("@IsFlash", SqlDbType.Bit,1),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@FileUrl", SqlDbType.VarChar,300),
					new SqlParameter("@FileName", SqlDbType.NVarChar),
					new SqlParameter("@Keyword", SqlDbType.VarChar,200),
					new SqlParameter("@Description", SqlDbType.NVarChar,500),
					new SqlParameter("@WebCharset", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@IsPass", SqlDbType.Int,4),
					new SqlParameter("@Clicks", SqlDbType.Int,4),
					new SqlParameter("@DownNums", SqlDbType.Int,4),
					new SqlParameter("@HitsId", SqlDbType.Int,4),
					new SqlParameter("@UpdateTime", SqlDbType.NVarChar),
					new SqlParameter("@ClickId", SqlDbType.NVarChar),
					new SqlParameter("@SoftLiveInfo", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl1", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl2", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl3", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl4", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl5", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl6", SqlDbType.NVarChar),
					new SqlParameter("@FileUrl7", SqlDbType.NVarChar),
					new SqlParameter("@IsJcDownLoad", SqlDbType.Bit,1),
					new SqlParameter("@PinLunNums", SqlDbType.Int,4)};
			// @ID is both input and output: the model's ID goes in, and after the call the value
			// the procedure leaves in this same parameter is what Add returns.
			parameters[0].Direction = ParameterDirection.InputOutput;
			parameters[0].Value = model.ID;
			parameters[1].Value = model.UserCateId;
			parameters[2].Value = model.Title;
			parameters[3].Value = model.TitleColor;
			parameters[4].Value = model.IsBold;
			parameters[5].Value = model.IsTop;
			parameters[6].Value = model.TopPic;
			parameters[7].Value = model.TagId;
			parameters[8].Value = model.TagIdStr;
			parameters[9].Value = model.ExtentControlId;
			parameters[10].Value = model.SpecialId;
			parameters[11].Value = model.ClassNames;
			parameters[12].Value = model.ComeFromType;
			parameters[13].Value = model.ComeFrom;
			parameters[14].Value = model.PubDate;
			parameters[15].Value = model.AddDate;
			parameters[16].Value = model.PicNum;
			parameters[17].Value = model.SystemId;
			parameters[18].Value = model.IsShowImg;
			parameters[19].Value = model.ModelId;
			parameters[20].Value = model.Orders;
			parameters[21].Value = model.ChargeType;
			parameters[22].Value = model.ChargeNum;
			parameters[23].Value = model.DayDownNums;
			parameters[24].Value = model.Integral;
			parameters[25].Value = model.FuJianJinBi;
			parameters[26].Value = model.Trysee;
			parameters[27].Value = model.IsSlide;
			parameters[28].Value = model.IsTurnImg;
			parameters[29].Value = model.IsFlash;
			parameters[30].Value = model.IsRead;
			parameters[31].Value = model.FileUrl;
			parameters[32].Value = model.FileName;
			parameters[33].Value = model.Keyword;
			parameters[34].Value = model.Description;
			parameters[35].Value = model.WebCharset;
			parameters[36].Value = model.Content;
			parameters[37].Value = model.IsPass;
			parameters[38].Value = model.Clicks;
			parameters[39].Value = model.DownNums;
			parameters[40].Value = model.HitsId;
			parameters[41].Value = model.UpdateTime;
			parameters[42].Value = model.ClickId;
			parameters[43].Value = model.SoftLiveInfo;
			parameters[44].Value = model.FileUrl1;
			parameters[45].Value = model.FileUrl2;
			parameters[46].Value = model.FileUrl3;
			parameters[47].Value = model.FileUrl4;
			parameters[48].Value = model.FileUrl5;
			parameters[49].Value = model.FileUrl6;
			parameters[50].Value = model.FileUrl7;
			parameters[51].Value = model.IsJcDownLoad;
			parameters[52].Value = model.PinLunNums;

			// The affected-row count from ExecuteNonQuery is discarded; only the output parameter
			// carries a result back.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "p_DownLoad_Add", parameters);
			// The output value is converted through its string form, so how an unexpected value is
			// handled is left to TypeParse.StrToInt.
			return TypeParse.StrToInt(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一批数据
		/// </summary>
		public int Update(Sytavex.Model.M_DownLoad model)
		{
			// Update sends exactly the same parameters to p_DownLoad_Add. Whether a row is
			// inserted or changed is therefore decided inside that procedure from the ID passed
			// in, and the return value is the same @ID output.
			return Add(model);
		}
		/// <summary>
		/// 增加下载量
		/// </summary>
		public void SetDownCount(int id)
		{
			// Only the record's ID is sent, and its SQL type is inferred from the int.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", id),
			};
			// The affected-row count is ignored, so an ID that matches no record is not reported
			// to the caller.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "p_DownLoad_DownPlusOne", parameters);
		}
		/// <summary>
		/// 清空下载量
		/// </summary>
		public void ClearDownCount()
		{
			// No parameters are sent, so this call cannot restrict the reset to a single record.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "p_DownLoad_DownZero");
		}
		/// <summary>
		/// 取下载统计量
		/// </summary>
		public int GetDownCount(int id, int type)
		{
			int DownCount = 0;
			// The type argument is passed straight through as @type, and which count it selects is
			// decided by the procedure.
			SqlParameter[] parameters = {
					new SqlParameter("@ID", id),
					new SqlParameter("@type", type),
			};
			// If the helper returns null, Convert.ToInt32 yields 0, while a result that is not
			// numeric makes the conversion throw.
			DownCount = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "p_DownLoad_GetDownCount", parameters));
			return DownCount;
		}
		/// <summary>
		/// 根据ID取资料信息
		/// </summary>
		public Sytavex.Model.M_DownLoad GetDownLoadData(int ID)
		{
			// The list procedure is reused to fetch one record: @ID narrows it and the requested
			// order is fixed to ID Desc, so if several rows came back the one with the highest ID
			// would be first and would be the one mapped.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderBy","ID Desc"),
					new SqlParameter("@ID",ID),
			};
			Sytavex.Model.M_DownLoad DownLoadmodel = new Sytavex.Model.M_DownLoad();
			DataTable dt = SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "p_DownLoad_GetDownLoadList", parameters);
			// Only the first row is read. With no rows the method returns null rather than the
			// empty model created above, so callers must check for null.
			if (dt.Rows.Count > 0)
			{
				// Numeric and date columns are parsed from their string form by TypeParse, so a
				// null column becomes whatever those helpers return for its text.
				DownLoadmodel.IsTop = TypeParse.StrToInt(dt.Rows[0]["IsTop"].ToString());
				DownLoadmodel.IsBold = TypeParse.StrToInt(dt.Rows[0]["IsBold"].ToString());
				DownLoadmodel.IsPass = TypeParse.StrToInt(dt.Rows[0]["IsPass"].ToString());
				DownLoadmodel.Title = dt.Rows[0]["Title"].ToString();
				DownLoadmodel.TitleColor = dt.Rows[0]["TitleColor"].ToString();
				DownLoadmodel.ComeFromType = TypeParse.StrToInt(dt.Rows[0]["ComeFromType"].ToString());
				DownLoadmodel.ComeFrom = TypeParse.StrToInt(dt.Rows[0]["ComeFrom"].ToString());
				DownLoadmodel.TopPic = dt.Rows[0]["TopPic"].ToString();
				DownLoadmodel.TagId = TypeParse.StrToInt(dt.Rows[0]["TagId"].ToString());
				DownLoadmodel.ClassNames = dt.Rows[0]["ClassNames"].ToString();
				DownLoadmodel.ChargeType = TypeParse.StrToInt(dt.Rows[0]["ChargeType"].ToString());
				DownLoadmodel.ChargeNum = TypeParse.StrToInt(dt.Rows[0]["ChargeNum"].ToString());
				DownLoadmodel.Keyword = dt.Rows[0]["Keyword"].ToString();
				DownLoadmodel.Orders = TypeParse.StrToInt(dt.Rows[0]["Orders"].ToString());
				DownLoadmodel.PinLunNums = TypeParse.StrToInt(dt.Rows[0]["PinLunNums"].ToString());
				DownLoadmodel.AddDate = TypeParse.StrToDateTime(dt.Rows[0]["AddDate"].ToString());
				DownLoadmodel.PubDate = TypeParse.StrToDateTime(dt.Rows[0]["PubDate"].ToString());
				DownLoadmodel.Description = dt.Rows[0]["Description"].ToString();
				DownLoadmodel.ID = TypeParse.StrToInt(dt.Rows[0]["ID"].ToString());
				// A bit column prints as True or False, so comparing its lower-cased text with
				// "true" gives the flag, and a null column reads as false.
				if (dt.Rows[0]["IsRead"].ToString().ToLower() == "true")
				{
					DownLoadmodel.IsRead = true;
				}
				else
				{
					DownLoadmodel.IsRead = false;
				}
				DownLoadmodel.UserCateId = TypeParse.StrToInt(dt.Rows[0]["UserCateId"].ToString());
				DownLoadmodel.ModelId = TypeParse.StrToInt(dt.Rows[0]["ModelId"].ToString());
				DownLoadmodel.SpecialId = TypeParse.StrToInt(dt.Rows[0]["SpecialId"].ToString());
				DownLoadmodel.ExtentControlId = TypeParse.StrToInt(dt.Rows[0]["ExtentControlId"].ToString());
				DownLoadmodel.DownNums = TypeParse.StrToInt(dt.Rows[0]["DownNums"].ToString());
				DownLoadmodel.SystemId = TypeParse.StrToInt(dt.Rows[0]["SystemId"].ToString());
				DownLoadmodel.WebCharset = dt.Rows[0]["WebCharset"].ToString();
				// The display flags below use the same text comparison as IsRead, so any value
				// other than true, including null, gives false.
				if (dt.Rows[0]["IsSlide"].ToString().ToLower() == "true")
				{
					DownLoadmodel.IsSlide = true;
				}
				else
				{
					DownLoadmodel.IsSlide = false;
				}
				if (dt.Rows[0]["IsTurnImg"].ToString().ToLower() == "true")
				{
					DownLoadmodel.IsTurnImg = true;
				}
				else
				{
					DownLoadmodel.IsTurnImg = false;
				}
				if (dt.Rows[0]["IsFlash"].ToString().ToLower() == "true")
				{
					DownLoadmodel.IsFlash = true;
				}
				else
				{
					DownLoadmodel.IsFlash = false;
				}
				if (dt.Rows[0]["Trysee"].ToString().ToLower() == "true")
				{
					DownLoadmodel.Trysee = true;
				}
				else
				{
					DownLoadmodel.Trysee = false;
				}
				if (dt.Rows[0]["IsJcDownLoad"].ToString().ToLower() == "true")
				{
					DownLoadmodel.IsJcDownLoad = true;
				}
				else
				{
					DownLoadmodel.IsJcDownLoad = false;
				}
				if (dt.Rows[0]["IsShowImg"].ToString().ToLower() == "true")
				{
					DownLoadmodel.IsShowImg = true;
				}
				else
				{
					DownLoadmodel.IsShowImg = false;
				}
				// Text columns are copied with ToString, so a null column becomes an empty string
				// rather than null.
				DownLoadmodel.TagIdStr = dt.Rows[0]["TagIdStr"].ToString();
				DownLoadmodel.FuJianJinBi = dt.Rows[0]["FuJianJinBi"].ToString();
				DownLoadmodel.PicNum = dt.Rows[0]["PicNum"].ToString();
				DownLoadmodel.FileUrl = dt.Rows[0]["FileUrl"].ToString();
				DownLoadmodel.FileName = dt.Rows[0]["FileName"].ToString();
				DownLoadmodel.Content = dt.Rows[0]["Content"].ToString();
				DownLoadmodel.ClickId = TypeParse.StrToInt(dt.Rows[0]["ClickId"].ToString());
				DownLoadmodel.Integral = TypeParse.StrToInt(dt.Rows[0]["Integral"].ToString());
				DownLoadmodel.DayDownNums = TypeParse.StrToInt(dt.Rows[0]["DayDownNums"].ToString());
				DownLoadmodel.HitsId = TypeParse.StrToInt(dt.Rows[0]["HitsId"].ToString());
				// UpdateTime stays text and is not parsed like AddDate and PubDate, which matches
				// the NVarChar parameter that Add sends for it.
				DownLoadmodel.UpdateTime = dt.Rows[0]["UpdateTime"].ToString();
				DownLoadmodel.Clicks = TypeParse.StrToInt(dt.Rows[0]["Clicks"].ToString());
				DownLoadmodel.SoftLiveInfo = dt.Rows[0]["SoftLiveInfo"].ToString();
				DownLoadmodel.FileUrl1 = dt.Rows[0]["FileUrl1"].ToString();
				DownLoadmodel.FileUrl2 = dt.Rows[0]["FileUrl2"].ToString();
				DownLoadmodel.FileUrl3 = dt.Rows[0]["FileUrl3"].ToString();
				DownLoadmodel.FileUrl4 = dt.Rows[0]["FileUrl4"].ToString();
				DownLoadmodel.FileUrl5 = dt.Rows[0]["FileUrl5"].ToString();
				DownLoadmodel.FileUrl6 = dt.Rows[0]["FileUrl6"].ToString();
				DownLoadmodel.FileUrl7 = dt.Rows[0]["FileUrl7"].ToString();
				// By this point every column sent by Add has been copied back onto the model.
				return DownLoadmodel;
			}
			else
			{
				return null;
			}
		}


		#endregion  基本方法
	}
}
