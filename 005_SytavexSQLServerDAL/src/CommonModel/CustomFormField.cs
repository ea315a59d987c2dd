namespace Sytavex.SQLServerDAL.CommonModel
{
	using Sytavex.DALFactory;
	using Sytavex.Model;
	using System;
	using System.Data;
	using System.Data.SqlClient;

	public class CustomFormField : ICustomFormField
	{
		public void Add(M_CustomFormField model)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { 
				new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(a.f("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(a.f("Á²ÂÊ"), SqlDbType.NVarChar), new SqlParameter(a.f("Á³ÚÊ"), SqlDbType.NVarChar), new SqlParameter(a.f("Á³ÔÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á³ÒÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á²©Ê"), SqlDbType.NVarChar), new SqlParameter(a.f("Á¼¹Ê"), SqlDbType.NText), new SqlParameter(a.f("Á½ÿÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á½¾Ê"), SqlDbType.Bit), new SqlParameter(a.f("Á¹µÊ"), SqlDbType.DateTime)
			 };
			commandParameters[0].Value = model.CustomFormId;
			commandParameters[1].Value = model.FieldName;
			commandParameters[2].Value = model.Name;
			commandParameters[3].Value = model.InfoTitle;
			commandParameters[4].Value = model.IsDisplay;
			commandParameters[5].Value = model.IsAllowNull;
			commandParameters[6].Value = model.FieldType;
			commandParameters[7].Value = model.SelectValue;
			commandParameters[8].Value = model.IsDisplayToMember;
			commandParameters[9].Value = model.IsRequired;
			commandParameters[10].Value = model.AddDate;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼¼¥Ê"), commandParameters);
		}

		public void Add(M_CustomFormField model, int siteId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { 
				new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(a.f("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(a.f("Á²ÂÊ"), SqlDbType.NVarChar), new SqlParameter(a.f("Á³ÚÊ"), SqlDbType.NVarChar), new SqlParameter(a.f("Á³ÔÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á³ÒÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á²©Ê"), SqlDbType.NVarChar), new SqlParameter(a.f("Á¼¹Ê"), SqlDbType.NText), new SqlParameter(a.f("Á½ÿÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á½¾Ê"), SqlDbType.Bit), new SqlParameter(a.f("Á¹µÊ"), SqlDbType.DateTime)
			 };
			commandParameters[0].Value = model.CustomFormId;
			commandParameters[1].Value = model.FieldName;
			commandParameters[2].Value = model.Name;
			commandParameters[3].Value = model.InfoTitle;
			commandParameters[4].Value = model.IsDisplay;
			commandParameters[5].Value = model.IsAllowNull;
			commandParameters[6].Value = model.FieldType;
			commandParameters[7].Value = model.SelectValue;
			commandParameters[8].Value = model.IsDisplayToMember;
			commandParameters[9].Value = model.IsRequired;
			commandParameters[10].Value = model.AddDate;
			if (siteId == 0)
			{
				Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼¼§Ê"), commandParameters);
			}
			else
			{
				Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼¼ýÊ"), siteId, commandParameters);
			}
		}

		public void Del(int FieldId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = FieldId;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼³ÆÊ"), commandParameters);
		}

		public DataTable GetIsUserList(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼³¼Ê"), commandParameters);
		}

		public DataTable GetList(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼³ÇÊ"), commandParameters);
		}

		public DataTable GetList(int CustomFormId, int siteId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			DataTable table = new DataTable();
			bool flag = siteId == 0;
			if (flag)
			{
				table = Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteTable(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼³ÎÊ"), commandParameters);
			}
			else
			{
				table = Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼³ÒÊ"), siteId, commandParameters);
			}
			return table;
		}

		public M_CustomFormField GetModel(int CustomFormId, string Name)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(a.f("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(a.f("Á¼ÚÊ"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			commandParameters[1].Value = Name;
			commandParameters[2].Value = 2;
			M_CustomFormField field = new M_CustomFormField();
			DataSet set = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼³ÝÊ"), commandParameters);
			if (!(set.Tables[0].Rows.Count > 0))
			{
				return null;
			}
			field.FieldId = Convert.ToInt32(set.Tables[0].Rows[0][a.f("Á²¹Ê")].ToString());
			if (set.Tables[0].Rows[0][a.f("Á²§Ê")].ToString() != a.f(""))
			{
				field.CustomFormId = Convert.ToInt32(set.Tables[0].Rows[0][a.f("Á²§Ê")].ToString());
			}
			field.Name = set.Tables[0].Rows[0][a.f("Á²ÂÊ")].ToString();
			field.FieldName = set.Tables[0].Rows[0][a.f("Á²ÚÊ")].ToString();
			field.InfoTitle = set.Tables[0].Rows[0][a.f("Á²©Ê")].ToString();
			bool flag = set.Tables[0].Rows[0][a.f("Á¼ÜÊ")].ToString() != a.f("");
			if (flag)
			{
				if ((set.Tables[0].Rows[0][a.f("Á¼ÜÊ")].ToString() == a.f("")) || (set.Tables[0].Rows[0][a.f("Á¼ÜÊ")].ToString().ToLower() == a.f("")))
				{
					field.IsDisplay = true;
				}
				else
				{
					field.IsDisplay = false;
				}
			}
			if (set.Tables[0].Rows[0][a.f("Á¼¿Ê")].ToString() != a.f(""))
			{
				if ((set.Tables[0].Rows[0][a.f("Á¼¿Ê")].ToString() == a.f("")) || (set.Tables[0].Rows[0][a.f("Á¼¿Ê")].ToString().ToLower() == a.f("")))
				{
					field.IsAllowNull = true;
				}
				else
				{
					field.IsAllowNull = false;
				}
			}
			field.FieldType = set.Tables[0].Rows[0][a.f("Á³ÚÊ")].ToString();
			field.SelectValue = set.Tables[0].Rows[0][a.f("Á¼¹Ê")].ToString();
			if (set.Tables[0].Rows[0][a.f("Á¼¼Ê")].ToString() != a.f(""))
			{
				field.OrderId = Convert.ToInt32(set.Tables[0].Rows[0][a.f("Á¼¼Ê")].ToString());
			}
			if (set.Tables[0].Rows[0][a.f("Á¼¸Ê")].ToString() != a.f(""))
			{
				if ((set.Tables[0].Rows[0][a.f("Á¼¸Ê")].ToString() == a.f("")) || (set.Tables[0].Rows[0][a.f("Á¼¸Ê")].ToString().ToLower() == a.f("")))
				{
					field.IsDisplayToMember = true;
				}
				else
				{
					field.IsDisplayToMember = false;
				}
			}
			if (set.Tables[0].Rows[0][a.f("Á½¾Ê")].ToString() != a.f(""))
			{
				if ((set.Tables[0].Rows[0][a.f("Á½¾Ê")].ToString() == a.f("")) || (set.Tables[0].Rows[0][a.f("Á½¾Ê")].ToString().ToLower() == a.f("")))
				{
					field.IsRequired = true;
				}
				else
				{
					field.IsRequired = false;
				}
			}
			if (set.Tables[0].Rows[0][a.f("Á¹µÊ")].ToString() != a.f(""))
			{
				field.AddDate = Convert.ToDateTime(set.Tables[0].Rows[0][a.f("Á¹µÊ")].ToString());
			}
			return field;
		}

		public DataTable GetSelectPropertyTrue(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼´ÊÊ"), commandParameters);
		}

		public DataTable GetTitleList(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼´ÍÊ"), commandParameters);
		}

		public void MoveField(int CustomFormId, int FieldId, string MoveType)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int), new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int), new SqlParameter(a.f("Á¼ÚÊ"), SqlDbType.NVarChar) };
			commandParameters[0].Value = CustomFormId;
			commandParameters[1].Value = FieldId;
			commandParameters[2].Value = MoveType;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼´ÖÊ"), commandParameters);
		}

		public void Update(M_CustomFormField model)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { 
				new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int), new SqlParameter(a.f("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(a.f("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(a.f("Á²ÂÊ"), SqlDbType.NVarChar), new SqlParameter(a.f("Á³ÔÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á³ÒÊ"), SqlDbType.Bit), new SqlParameter(a.f("Á¼ÜÊ"), SqlDbType.NText), new SqlParameter(a.f("Á¼¿Ê"), SqlDbType.Bit), new SqlParameter(a.f("Á¼¸Ê"), SqlDbType.Bit), new SqlParameter(a.f("Á¹µÊ"), SqlDbType.DateTime)
			 };
			commandParameters[0].Value = model.FieldId;
			commandParameters[1].Value = model.CustomFormId;
			commandParameters[2].Value = model.Name;
			commandParameters[3].Value = model.InfoTitle;
			commandParameters[4].Value = model.IsDisplay;
			commandParameters[5].Value = model.IsAllowNull;
			commandParameters[6].Value = model.SelectValue;
			commandParameters[7].Value = model.IsDisplayToMember;
			commandParameters[8].Value = model.IsRequired;
			commandParameters[9].Value = model.AddDate;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, a.f("¼µÃÊ"), commandParameters);
		}
	}
}
