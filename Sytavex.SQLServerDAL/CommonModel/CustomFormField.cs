/*
 * Stores and reads custom form fields through stored procedures, with exactly one database call
 * per method. Every method builds a SqlParameter array, fills it by index from its arguments or an
 * M_CustomFormField, and passes it with a procedure name to a helper's ExecuteNonQuery,
 * ExecuteTable or ExecuteDataSet. Most methods use SqlHelper.ConnectionStringCms. The overloads
 * that take siteId go to SqlHelperHost when siteId is 0 and to SqlHelperSubSite, with the siteId,
 * otherwise. GetModel maps the first returned row back into an M_CustomFormField, and no state is
 * kept between calls.
 */
namespace Sytavex.SQLServerDAL.CommonModel
{
	using Sytavex.DALFactory;
	using Sytavex.Model;
	using System;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Has no fields, so each call depends only on its arguments and the database it reaches.
	/// </summary>
	public class CustomFormField : ICustomFormField
	{
		public void Add(M_CustomFormField model)
		{
			// The order of these eleven parameters fixes the indexes used by the Value assignments
			// below, so adding or moving one entry shifts every later index and sends values under
			// the wrong parameter names.
			SqlParameter[] commandParameters = new SqlParameter[] { 
				new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(StringDecryptor.Decrypt("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á²ÂÊ"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á³ÚÊ"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á³ÔÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á³ÒÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á²©Ê"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á¼¹Ê"), SqlDbType.NText), new SqlParameter(StringDecryptor.Decrypt("Á½ÿÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á½¾Ê"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á¹µÊ"), SqlDbType.DateTime)
			 };
			// FieldId and OrderId are not among the values sent here, so whatever the model holds
			// in them is ignored by this call.
			commandParameters[0].Value = model.CustomFormId;
			commandParameters[1].Value = model.FieldName;
			commandParameters[2].Value = model.Name;
			commandParameters[3].Value = model.InfoTitle;
			commandParameters[4].Value = model.IsDisplay;
			commandParameters[5].Value = model.IsAllowNull;
			commandParameters[6].Value = model.FieldType;
			// SelectValue goes as NText, while the other strings are NVarChar with no size, so
			// SqlClient takes the length from each value.
			commandParameters[7].Value = model.SelectValue;
			commandParameters[8].Value = model.IsDisplayToMember;
			commandParameters[9].Value = model.IsRequired;
			commandParameters[10].Value = model.AddDate;
			// Runs as a non-query, so no row count or result reaches the caller and this method
			// returns nothing.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼¼¥Ê"), commandParameters);
		}

		/// <summary>
		/// Sends the same eleven parameters as Add(model), but siteId picks both the helper and the
		/// procedure name.
		/// </summary>
		public void Add(M_CustomFormField model, int siteId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { 
				new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(StringDecryptor.Decrypt("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á²ÂÊ"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á³ÚÊ"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á³ÔÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á³ÒÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á²©Ê"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á¼¹Ê"), SqlDbType.NText), new SqlParameter(StringDecryptor.Decrypt("Á½ÿÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á½¾Ê"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á¹µÊ"), SqlDbType.DateTime)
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
			// Only siteId 0 selects SqlHelperHost. Any other value, negative ones included, goes
			// to SqlHelperSubSite, which takes siteId as an extra argument ahead of the
			// parameters. The two branches name different procedures, so a change to one must be
			// checked against the other.
			if (siteId == 0)
			{
				Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteNonQuery(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼¼§Ê"), commandParameters);
			}
			else
			{
				Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteNonQuery(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼¼ýÊ"), siteId, commandParameters);
			}
		}

		/// <summary>
		/// Sends only the id as an Int, and nothing reports back whether any row was affected.
		/// </summary>
		public void Del(int FieldId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = FieldId;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼³ÆÊ"), commandParameters);
		}

		/// <summary>
		/// The rows returned are whatever the procedure selects for this CustomFormId; no filtering
		/// or shaping happens in this method.
		/// </summary>
		public DataTable GetIsUserList(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼³¼Ê"), commandParameters);
		}

		/// <summary>
		/// Always reads through SqlHelper, unlike the overload below, which picks a helper by
		/// siteId.
		/// </summary>
		public DataTable GetList(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼³ÇÊ"), commandParameters);
		}

		public DataTable GetList(int CustomFormId, int siteId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			DataTable table;
			// For example, siteId 0 reads through SqlHelperHost, while siteId 5 reads through
			// SqlHelperSubSite with 5 passed on. Each branch uses its own procedure name.
			if (siteId == 0)
			{
				table = Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteTable(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼³ÎÊ"), commandParameters);
			}
			else
			{
				table = Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteTable(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼³ÒÊ"), siteId, commandParameters);
			}
			return table;
		}

		/// <summary>
		/// Returns null when the first result table has no rows. Otherwise only row 0 is used and
		/// any further rows are ignored.
		/// </summary>
		public M_CustomFormField GetModel(int CustomFormId, string Name)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(StringDecryptor.Decrypt("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á¼ÚÊ"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			commandParameters[1].Value = Name;
			// The third parameter is always the constant 2; callers cannot change it.
			commandParameters[2].Value = 2;
			M_CustomFormField field = new M_CustomFormField();
			// Indexing Tables[0] requires the procedure to return at least one result table; with
			// none, an IndexOutOfRangeException is thrown before the row check.
			DataSet set = SqlHelper.ExecuteDataSet(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼³ÝÊ"), commandParameters);
			if (!(set.Tables[0].Rows.Count > 0))
			{
				return null;
			}
			// FieldId is converted without a guard, so text that is not an integer makes
			// Convert.ToInt32 throw a FormatException and no model is returned.
			field.FieldId = Convert.ToInt32(set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á²¹Ê")].ToString());
			// Optional columns are converted only when their text differs from the reference
			// string from StringDecryptor.Decrypt. When the guard fails, the property keeps the
			// value it had on the freshly created model.
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á²§Ê")].ToString() != StringDecryptor.Decrypt(""))
			{
				field.CustomFormId = Convert.ToInt32(set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á²§Ê")].ToString());
			}
			field.Name = set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á²ÂÊ")].ToString();
			field.FieldName = set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á²ÚÊ")].ToString();
			field.InfoTitle = set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á²©Ê")].ToString();
			// Flags are read from text. The flag is set true when the text equals one string, or
			// equals another after ToLower, and false for any other text that passes the outer
			// guard.
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼ÜÊ")].ToString() != StringDecryptor.Decrypt(""))
			{
				if ((set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼ÜÊ")].ToString() == StringDecryptor.Decrypt("")) || (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼ÜÊ")].ToString().ToLower() == StringDecryptor.Decrypt("")))
				{
					field.IsDisplay = true;
				}
				else
				{
					field.IsDisplay = false;
				}
			}
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¿Ê")].ToString() != StringDecryptor.Decrypt(""))
			{
				if ((set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¿Ê")].ToString() == StringDecryptor.Decrypt("")) || (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¿Ê")].ToString().ToLower() == StringDecryptor.Decrypt("")))
				{
					field.IsAllowNull = true;
				}
				else
				{
					field.IsAllowNull = false;
				}
			}
			field.FieldType = set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á³ÚÊ")].ToString();
			field.SelectValue = set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¹Ê")].ToString();
			// OrderId is filled only here, because neither Add nor Update sends it.
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¼Ê")].ToString() != StringDecryptor.Decrypt(""))
			{
				field.OrderId = Convert.ToInt32(set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¼Ê")].ToString());
			}
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¸Ê")].ToString() != StringDecryptor.Decrypt(""))
			{
				if ((set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¸Ê")].ToString() == StringDecryptor.Decrypt("")) || (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¼¸Ê")].ToString().ToLower() == StringDecryptor.Decrypt("")))
				{
					field.IsDisplayToMember = true;
				}
				else
				{
					field.IsDisplayToMember = false;
				}
			}
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á½¾Ê")].ToString() != StringDecryptor.Decrypt(""))
			{
				if ((set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á½¾Ê")].ToString() == StringDecryptor.Decrypt("")) || (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á½¾Ê")].ToString().ToLower() == StringDecryptor.Decrypt("")))
				{
					field.IsRequired = true;
				}
				else
				{
					field.IsRequired = false;
				}
			}
			// Convert.ToDateTime on a string parses with the current culture, so the same stored
			// text can give a different date, or a FormatException, under another culture.
			if (set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¹µÊ")].ToString() != StringDecryptor.Decrypt(""))
			{
				field.AddDate = Convert.ToDateTime(set.Tables[0].Rows[0][StringDecryptor.Decrypt("Á¹µÊ")].ToString());
			}
			// The returned model always has FieldId, Name, FieldName, InfoTitle, FieldType and
			// SelectValue set. The guarded properties may keep their initial values.
			return field;
		}

		/// <summary>
		/// Returns the procedure's DataTable for the form unchanged, so the selection of rows lies
		/// wholly in the procedure.
		/// </summary>
		public DataTable GetSelectPropertyTrue(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼´ÊÊ"), commandParameters);
		}

		/// <summary>
		/// Like GetSelectPropertyTrue, this sends only CustomFormId and returns the table as
		/// produced by its own procedure.
		/// </summary>
		public DataTable GetTitleList(int CustomFormId)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int) };
			commandParameters[0].Value = CustomFormId;
			return SqlHelper.ExecuteTable(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼´ÍÊ"), commandParameters);
		}

		/// <summary>
		/// MoveType is sent as NVarChar without checks, so any string reaches the procedure and the
		/// values it accepts are decided there.
		/// </summary>
		public void MoveField(int CustomFormId, int FieldId, string MoveType)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int), new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int), new SqlParameter(StringDecryptor.Decrypt("Á¼ÚÊ"), SqlDbType.NVarChar) };
			commandParameters[0].Value = CustomFormId;
			commandParameters[1].Value = FieldId;
			// The three values are bound by index, so the parameter array above and these
			// assignments must keep the same order.
			commandParameters[2].Value = MoveType;
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼´ÖÊ"), commandParameters);
		}

		/// <summary>
		/// Sends ten parameters with FieldId first. FieldName, FieldType and OrderId are not sent,
		/// so changes to them on the model have no effect through this method.
		/// </summary>
		public void Update(M_CustomFormField model)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { 
				new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int), new SqlParameter(StringDecryptor.Decrypt("Á²¹Ê"), SqlDbType.Int, 4), new SqlParameter(StringDecryptor.Decrypt("Á²§Ê"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á²ÂÊ"), SqlDbType.NVarChar), new SqlParameter(StringDecryptor.Decrypt("Á³ÔÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á³ÒÊ"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á¼ÜÊ"), SqlDbType.NText), new SqlParameter(StringDecryptor.Decrypt("Á¼¿Ê"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á¼¸Ê"), SqlDbType.Bit), new SqlParameter(StringDecryptor.Decrypt("Á¹µÊ"), SqlDbType.DateTime)
			 };
			commandParameters[0].Value = model.FieldId;
			commandParameters[1].Value = model.CustomFormId;
			commandParameters[2].Value = model.Name;
			commandParameters[3].Value = model.InfoTitle;
			commandParameters[4].Value = model.IsDisplay;
			commandParameters[5].Value = model.IsAllowNull;
			// SelectValue goes to the NText parameter at index 6, so the array and these
			// index-based assignments must be edited together.
			commandParameters[6].Value = model.SelectValue;
			commandParameters[7].Value = model.IsDisplayToMember;
			commandParameters[8].Value = model.IsRequired;
			commandParameters[9].Value = model.AddDate;
			// Always uses SqlHelper.ConnectionStringCms; this method has no siteId overload to
			// reach the host or a sub site.
			SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, StringDecryptor.Decrypt("¼µÃÊ"), commandParameters);
		}
	}
}
