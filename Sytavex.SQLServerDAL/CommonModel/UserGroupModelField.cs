/*
 * Data-access class for IUserGroupModelField that turns M_UserGroupModelField objects and integer
 * ids into SqlParameter arrays and runs stored procedures against
 * SqlHelperHost.ConnectionStringCms through CommonModelDALHelper. Writes (Add, Update, Del,
 * MoveField) go through RunProcedure and return nothing. List queries go through RunProcedureDT
 * and return a DataTable, while GetModel uses RunProcedureTable and maps the first row of the
 * first table back into a new model. The class has no fields, so each method builds its own
 * parameters and the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.Conn;
using Sytavex.Conn.SqlHelperHost;
using Sytavex.Model;
using Sytavex.DALFactory;
namespace Sytavex.SQLServerDAL.CommonModel
{
	#region UserGroupModelField执行逻辑
	public class UserGroupModelField : IUserGroupModelField
	{

/// <summary>
/// Binds the model's ModelId, Name, Title, Tips, flags, DefaultValue, Items and FieldSort to eleven
/// parameters; each Value is set by array index, so inserting or reordering a parameter in the
/// array means shifting every assignment after it.
/// </summary>
public void Add(M_UserGroupModelField model)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int,4), new SqlParameter(("Lcqt123zYymQ"), SqlDbType.NVarChar), new SqlParameter(("Lcqt12gDqphMN"), SqlDbType.NVarChar), new SqlParameter(("Lcqt123UYIwur"), SqlDbType.NVarChar), new SqlParameter(("Lcqt123FIDhYd"), SqlDbType.Bit), new SqlParameter(("Lcqt123Vxzqcs"), SqlDbType.Bit), new SqlParameter(("Lcqt123DjTbkU"), SqlDbType.NVarChar), new SqlParameter(("Lcqt123BosFUA"), SqlDbType.NText), new SqlParameter(("Lcqt123VAWVkq"), SqlDbType.Bit), new SqlParameter(("Lcqt123natHKy"), SqlDbType.Bit), new SqlParameter(("Lcqt123JnjYlA"), SqlDbType.DateTime)};
parameters[0].Value = model.ModelId;
parameters[1].Value = model.Name;
parameters[2].Value = model.Title;
parameters[3].Value = model.Tips;
parameters[4].Value = model.Required;
parameters[5].Value = model.Retract;
parameters[6].Value = model.DefaultValue;
parameters[7].Value = model.Items;
parameters[8].Value = model.IsUsed;
parameters[9].Value = model.IsSearch;
parameters[10].Value = model.FieldSort;
CommonModelDALHelper.RunProcedure(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt12wIThoQi"), parameters);
}

/// <summary>
/// Deletes by one integer id, sent under the same parameter name that Add and the list queries use.
/// </summary>
public void Del(int FieldId)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int)
};
parameters[0].Value = FieldId;
CommonModelDALHelper.RunProcedure(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt123cwALCn"), parameters);
}

		/// <summary>
		/// GetIsUserList, GetList, GetSelectPropertyTrue and GetTitleList share one shape: a single
		/// Int parameter holding ModelId, one procedure call, and the DataTable from RunProcedureDT
		/// returned unchanged; only the procedure name differs.
		/// </summary>
		public DataTable GetIsUserList(int ModelId)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int)
};
parameters[0].Value = ModelId;
DataTable dt = CommonModelDALHelper.RunProcedureDT(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt12YkrtOG"), parameters);
return dt;
}

		public DataTable GetList(int ModelId)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int)
};
parameters[0].Value = ModelId;
DataTable dt = CommonModelDALHelper.RunProcedureDT(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt12YUSVbF"), parameters);
return dt;
}

		/// <summary>
		/// Sends the id plus a second Int parameter fixed at 1; returns null when the first result
		/// table has no rows, otherwise a model whose FieldId is the requested id rather than a
		/// value read from the row.
		/// </summary>
		public M_UserGroupModelField GetModel(int FieldId)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int,4),
new SqlParameter(("Lcqt123ocKZbn"), SqlDbType.Int,4)};
parameters[0].Value = FieldId;
parameters[1].Value = 1;
M_UserGroupModelField model = new M_UserGroupModelField();
DataSet ds = CommonModelDALHelper.RunProcedureTable(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt12CLGvxi"), parameters);
model.FieldId = FieldId;
if(ds.Tables[0].Rows.Count>0)
{
// Integer columns are converted only when their text is non-empty, because DBNull prints as an
// empty string and Convert.ToInt32 would throw FormatException on it; ModelId then keeps its
// default.
if(ds.Tables[0].Rows[0]["Lcqt123jnJPTZ"].ToString()!=(""))
{
model.ModelId = Convert.ToInt32(ds.Tables[0].Rows[0]["Lcqt123jnJPTZ"].ToString());
}
model.Name = ds.Tables[0].Rows[0]["Lcqt123zYymQ"].ToString();
model.Title = ds.Tables[0].Rows[0]["Lcqt12gDqphMN"].ToString();
model.Tips = ds.Tables[0].Rows[0]["Lcqt123UYIwur"].ToString();
if(ds.Tables[0].Rows[0]["Lcqt12FIDhYd"].ToString()!=("1"))
{
// Flag columns are read as text and matched by StringHelper.InArrayString against "1" or, after
// lowercasing, "true", so a bit column printing as "True" becomes "true" and sets the flag; any
// other text inside this branch sets it false.
if(StringHelper.InArrayString(ds.Tables[0].Rows[0]["Lcqt12FIDhYd"].ToString(),("1"))||StringHelper.InArrayString(ds.Tables[0].Rows[0]["Lcqt12FIDhYd"].ToString().ToLower(),("true")))
{
model.Required = true;
}
else
model.Required = false;
}
if(ds.Tables[0].Rows[0]["cck9uYOX"].ToString()!=("1"))
{
if(StringHelper.InArrayString(ds.Tables[0].Rows[0]["cck9uYOX"].ToString(),("1"))||StringHelper.InArrayString(ds.Tables[0].Rows[0]["cck9uYOX"].ToString().ToLower(),("true")))
{
model.IsUsed = true;
}
else
model.IsUsed = false;
}
model.DefaultValue = ds.Tables[0].Rows[0]["Lcqt12Y9tqTx"].ToString();
model.Explain = ds.Tables[0].Rows[0]["Explain"].ToString();
if(ds.Tables[0].Rows[0]["Lcqt12bsZQqt"].ToString()!=(""))
{
// MaxLength follows the same empty-text rule as ModelId.
model.MaxLength = Convert.ToInt32(ds.Tables[0].Rows[0]["Lcqt12bsZQqt"].ToString());
}
if(ds.Tables[0].Rows[0]["Lcqt123Vxzqcs"].ToString()!=("1"))
{
if(StringHelper.InArrayString(ds.Tables[0].Rows[0]["Lcqt123Vxzqcs"].ToString(),("1"))||StringHelper.InArrayString(ds.Tables[0].Rows[0]["Lcqt123Vxzqcs"].ToString().ToLower(),("true")))
{
model.Retract = true;
}
else
model.Retract = false;
}
if(ds.Tables[0].Rows[0]["Lcqt123natHKy"].ToString()!=("1"))
{
if(StringHelper.InArrayString(ds.Tables[0].Rows[0]["Lcqt123natHKy"].ToString(),("1"))||StringHelper.InArrayString(ds.Tables[0].Rows[0]["Lcqt123natHKy"].ToString().ToLower(),("true")))
{
model.IsSearch = true;
}
else
model.IsSearch = false;
}
// Items is filled only when a separate column's text is not "0", and its text passes through
// ConvertHelper.ToText first.
if(ds.Tables[0].Rows[0]["Lcqt15U7Ygfn"].ToString()!=("0"))
{
model.Items = ConvertHelper.ToText(ds.Tables[0].Rows[0]["Lcqt12BosFUA"].ToString());
}
return model;
}
return null;
}

		public DataTable GetSelectPropertyTrue(int ModelId)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int)
};
parameters[0].Value = ModelId;
DataTable dt = CommonModelDALHelper.RunProcedureDT(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt12B2Q9aV"), parameters);
return dt;
}

		public DataTable GetTitleList(int ModelId)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int)
};
parameters[0].Value = ModelId;
DataTable dt = CommonModelDALHelper.RunProcedureDT(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt12wByTi8"), parameters);
return dt;
}

		/// <summary>
		/// ModelId, FieldId and MoveType go to the procedure unvalidated; how MoveType is
		/// interpreted is left to the database side.
		/// </summary>
		public void MoveField(int ModelId, int FieldId, string MoveType)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int),
new SqlParameter(("Lcqt123ocKZbn"), SqlDbType.Int),
new SqlParameter(("Lcqt123V85jHZ"), SqlDbType.NVarChar)};
parameters[0].Value = ModelId;
parameters[1].Value = FieldId;
parameters[2].Value = MoveType;
CommonModelDALHelper.RunProcedure(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt123vydgeN"), parameters);
}

		/// <summary>
		/// Sends ten parameters keyed on FieldId first; the model's Name and DefaultValue are not
		/// among them, so this call does not send those values.
		/// </summary>
		public void Update(M_UserGroupModelField model)
{
SqlParameter[] parameters = new SqlParameter[]{
new SqlParameter(("Lcqt123Xm"), SqlDbType.Int),
new SqlParameter(("Lcqt123jnJPTZ"), SqlDbType.Int,4), new SqlParameter(("Lcqt12gDqphMN"), SqlDbType.NVarChar), new SqlParameter(("Lcqt123UYIwur"), SqlDbType.NVarChar), new SqlParameter(("Lcqt123FIDhYd"), SqlDbType.Bit), new SqlParameter(("Lcqt123Vxzqcs"), SqlDbType.Bit), new SqlParameter(("Lcqt123BosFUA"), SqlDbType.NText), new SqlParameter(("Lcqt123VAWVkq"), SqlDbType.Bit), new SqlParameter(("Lcqt123natHKy"), SqlDbType.Bit), new SqlParameter(("Lcqt123JnjYlA"), SqlDbType.DateTime)};
parameters[0].Value = model.FieldId;
parameters[1].Value = model.ModelId;
parameters[2].Value = model.Title;
parameters[3].Value = model.Tips;
parameters[4].Value = model.Required;
parameters[5].Value = model.Retract;
parameters[6].Value = model.Items;
parameters[7].Value = model.IsUsed;
parameters[8].Value = model.IsSearch;
parameters[9].Value = model.FieldSort;
CommonModelDALHelper.RunProcedure(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, ("Lcqt123AHpC0k"), parameters);
}
	}
	#endregion
}
