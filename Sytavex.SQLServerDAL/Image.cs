/*
 * Maps image records between the M_Image model and SQL Server. Add and Update copy model
 * properties into positional SqlParameter arrays and run stored procedures through SqlHelper on
 * the CMS connection string. Add also returns the value the procedure writes to an output
 * parameter. GetItem fetches a single row through the shared InfoOper field and converts each
 * column from its string form into the model; empty columns leave the model's defaults in place.
 * In every method the order of parameter declarations and the indexes used to fill them must stay
 * in step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.Conn;

namespace Sytavex.SQLServerDAL
{

    /// <summary>
    /// 数据访问类:Image
    /// </summary>
    public class Image : IImage
    {
        private const string TABLENAME = "Sytavex_Image";
        /// <summary>
        /// GetItem uses this instance to load the row, passing the table name and the requested id.
        /// </summary>
        private InfoOper InfoOper = new InfoOper();
        public Image()
        { }
       
        #region
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(M_Image model)
        {
            // The assignments below address these parameters by index, so @Id is 0 and the output
            // @result is 37. Inserting or removing a parameter in the middle shifts every later
            // index, so this list and the assignments must change together. Unlike Update, this
            // list has no @Attribute.
            SqlParameter[] parameters = {
			        new SqlParameter("@Id", SqlDbType.Int,4),
			        new SqlParameter("@UName", SqlDbType.NVarChar),
			        new SqlParameter("@AdminUName", SqlDbType.NVarChar),
			        new SqlParameter("@GroupId", SqlDbType.Int,4),
			        new SqlParameter("@FatherId", SqlDbType.Int,4),
			        new SqlParameter("@Title", SqlDbType.VarChar,255),
			        new SqlParameter("@ClassId", SqlDbType.Int,4),
			        new SqlParameter("@ContentImg", SqlDbType.NVarChar),
			        new SqlParameter("@ParentId", SqlDbType.Int,4),
			        new SqlParameter("@TaxisNumber", SqlDbType.Int,4),
			        new SqlParameter("@LittleImgPath", SqlDbType.Char,10),
			        new SqlParameter("@Editor", SqlDbType.Int,4),
			        new SqlParameter("@ClickNum", SqlDbType.Int,4),
			        new SqlParameter("@UpDateTime", SqlDbType.DateTime),
			        new SqlParameter("@BuildTime", SqlDbType.DateTime),
			        new SqlParameter("@TitlePic", SqlDbType.VarChar,255),
			        new SqlParameter("@StorageMediaType", SqlDbType.Int,4),
			        new SqlParameter("@IsImgZoom", SqlDbType.Bit,1),
			        new SqlParameter("@YaoQiuType", SqlDbType.Int,4),
			        new SqlParameter("@OpenLevel", SqlDbType.Int,4),
			        new SqlParameter("@StatusId", SqlDbType.Int,4),
			        new SqlParameter("@TempleStyle", SqlDbType.Int,4),
			        new SqlParameter("@FileProperty", SqlDbType.Int,4),
			        new SqlParameter("@ParentsPath", SqlDbType.Int,4),
			        new SqlParameter("@FilePath", SqlDbType.VarChar,1000),
			        new SqlParameter("@Spare1", SqlDbType.Bit,1),
			        new SqlParameter("@Spare2", SqlDbType.Bit,1),
			        new SqlParameter("@IsRecyle", SqlDbType.Bit,1),
			        new SqlParameter("@Spare3", SqlDbType.Bit,1),
			        new SqlParameter("@IsDissent", SqlDbType.Bit,1),
			        new SqlParameter("@SpareForUrl", SqlDbType.VarChar,300),
			        new SqlParameter("@IsDelete", SqlDbType.Bit,1),
			        new SqlParameter("@ContentDesc", SqlDbType.NVarChar),
			        new SqlParameter("@Dir", SqlDbType.VarChar,500),
			        new SqlParameter("@FileName", SqlDbType.NText),
			        new SqlParameter("@ImgFileName", SqlDbType.NText),
			        new SqlParameter("@CurIndex", SqlDbType.Int,4),
              new SqlParameter("@result", SqlDbType.Int,4)};
            // Values are copied straight from the model with no conversion. The declared SqlDbType
            // and size travel with each value to the stored procedure.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.UName;
            parameters[2].Value = model.AdminUName;
            parameters[3].Value = model.GroupId;
            parameters[4].Value = model.FatherId;
            parameters[5].Value = model.Title;
            parameters[6].Value = model.ClassId;
            parameters[7].Value = model.ContentImg;
            parameters[8].Value = model.ParentId;
            parameters[9].Value = model.TaxisNumber;
            parameters[10].Value = model.LittleImgPath;
            parameters[11].Value = model.Editor;
            parameters[12].Value = model.ClickNum;
            parameters[13].Value = model.UpDateTime;
            parameters[14].Value = model.BuildTime;
            parameters[15].Value = model.TitlePic;
            parameters[16].Value = model.StorageMediaType;
            parameters[17].Value = model.IsImgZoom;
            parameters[18].Value = model.YaoQiuType;
            parameters[19].Value = model.OpenLevel;
            parameters[20].Value = model.StatusId;
            parameters[21].Value = model.TempleStyle;
            parameters[22].Value = model.FileProperty;
            parameters[23].Value = model.ParentsPath;
            parameters[24].Value = model.FilePath;
            parameters[25].Value = model.Spare1;
            parameters[26].Value = model.Spare2;
            parameters[27].Value = model.IsRecyle;
            parameters[28].Value = model.Spare3;
            parameters[29].Value = model.IsDissent;
            parameters[30].Value = model.SpareForUrl;
            parameters[31].Value = model.IsDelete;
            parameters[32].Value = model.ContentDesc;
            parameters[33].Value = model.Dir;
            parameters[34].Value = model.FileName;
            parameters[35].Value = model.ImgFileName;
            parameters[36].Value = model.CurIndex;
            // @result starts at 0 and is marked Output. After the command runs, SqlClient writes
            // into Value whatever the procedure assigned to it.
            parameters[37].Value = 0;
            parameters[37].Direction = ParameterDirection.Output;

            // Output values are readable only after this call returns, which is why the result is
            // read on the next line and not before.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_Image_Add", parameters);
            // If the procedure leaves @result unassigned, Value becomes DBNull and this cast
            // throws InvalidCastException rather than returning a number.
            int result = (int)parameters[37].Value;
            return result;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public M_Image GetItem(int imgId)
        {
            // A null row means no record matched imgId. The method then returns null, so callers
            // must check before using the result.
            DataRow dr = InfoOper.GetInfo("Sytavex_Image", imgId);
            if (dr == null)
                return null;

            M_Image model = new M_Image();

            // Id is preset from the argument so the model still carries the requested id when the
            // Id column is empty or fails the check below.
            model.Id = imgId;
            // The first call, with default -100, serves only as a test. Only when it yields
            // something other than -100 is the column read again with default 0. For example, "12"
            // gives 12 and is stored, while an empty value leaves the field untouched. A column
            // that literally holds "-100" is also left untouched.
            if (Utils.StrToInt(dr["Id"].ToString(), -100) != -100)
            {
                model.Id = Utils.StrToInt(dr["Id"].ToString(), 0);
            }
            if (Utils.StrToInt(dr["ParentId"].ToString(), -100) != -100)
            {
                model.ParentId = Utils.StrToInt(dr["ParentId"].ToString(), 0);
            }
            model.UName = dr["UName"].ToString();
            if (Utils.StrToInt(dr["GroupId"].ToString(), -100) != -100)
            {
                model.GroupId = Utils.StrToInt(dr["GroupId"].ToString(), 0);
            }
            // FatherId uses a plainer test than the fields around it. Only an empty string is
            // skipped, and a DBNull column gives "" from ToString. Any other text goes to StrToInt
            // with default 0.
            if (dr["FatherId"].ToString() != "")
            {
                model.FatherId = Utils.StrToInt(dr["FatherId"].ToString(), 0);
            }
            model.Title = dr["Title"].ToString();
            if (Utils.StrToInt(dr["ClassId"].ToString(), -100) != -100)
            {
                model.ClassId = Utils.StrToInt(dr["ClassId"].ToString(), 0);
            }
            // TitleImgPath, UserName, GroupIdStr, IsTop, TemplatePath, TagIdStr and TagNameStr are
            // read from the row here. Neither Add nor Update sends them.
            model.TitleImgPath = dr["TitleImgPath"].ToString();
            model.UserName = dr["UserName"].ToString();
            if (Utils.StrToInt(dr["TaxisNumber"].ToString(), -100) != -100)
            {
                model.TaxisNumber = Utils.StrToInt(dr["TaxisNumber"].ToString(), 0);
            }
            model.LittleImgPath = dr["LittleImgPath"].ToString();
            if (Utils.StrToInt(dr["Editor"].ToString(), -100) != -100)
            {
                model.Editor = Utils.StrToInt(dr["Editor"].ToString(), 0);
            }
            model.AdminUName = dr["AdminUName"].ToString();
            model.GroupIdStr = dr["GroupIdStr"].ToString();

            // Produces a definite bool in every case. An empty string gives false. "1", or any
            // casing of "true", gives true. For example, a bit column read as "True" is lowered to
            // "true" and gives true, while "0" gives false.
            if (dr["IsDissent"].ToString() == "")
            {
                model.IsDissent = false;
            }
            else
            {
                if (dr["IsDissent"].ToString() == "1" || dr["IsDissent"].ToString().ToLower() == "true")
                {
                    model.IsDissent = true;
                }
                else
                {
                    model.IsDissent = false;
                }

            }

            // Unlike IsDissent, an empty value here leaves IsTop at whatever default the model has
            // rather than setting it to false.
            if (dr["IsTop"].ToString() != "")
            {
                if (dr["IsTop"].ToString() == "1" || dr["IsTop"].ToString().ToLower() == "true")
                {
                    model.IsTop = true;
                }
                else
                {
                    model.IsTop = false;
                }

            }

            // Empty columns are skipped and keep the model's default. Non-empty text that does not
            // parse is handed to StrToInt with default 0.
            if (dr["StorageMediaType"].ToString() != "")
            {
                model.StorageMediaType = Utils.StrToInt(dr["StorageMediaType"].ToString(), 0);
            }
            model.TemplatePath = dr["TemplatePath"].ToString();
            if (dr["ClickNum"].ToString() != "")
            {
                model.ClickNum = Utils.StrToInt(dr["ClickNum"].ToString(), 0);

            }
            // The DateTime is turned into text and parsed back with Convert.ToDateTime, and both
            // steps use the current culture. The default string form carries no fractional
            // seconds, so a stored 10:15:30.250 comes back as 10:15:30.
            if (dr["UpDateTime"].ToString() != "")
            {
                model.UpDateTime = Convert.ToDateTime(dr["UpDateTime"].ToString());

            }
            if (dr["BuildTime"].ToString() != "")
            {
                model.BuildTime = Convert.ToDateTime(dr["BuildTime"].ToString());

            }

            if (dr["OpenLevel"].ToString() != "")
            {
                model.OpenLevel = Utils.StrToInt(dr["OpenLevel"].ToString(), 0);
            }
            if (dr["StatusId"].ToString() != "")
            {
                model.StatusId = Utils.StrToInt(dr["StatusId"].ToString(), 0);

            }

            // Follows the same rule as IsTop. It is true only for "1" or "true" in any casing, and
            // an empty column leaves the model's default.
            if (dr["IsImgZoom"].ToString() != "")
            {
                if (dr["IsImgZoom"].ToString() == "1" || dr["IsImgZoom"].ToString().ToLower() == "true")
                {
                    model.IsImgZoom = true;

                }
                else
                {
                    model.IsImgZoom = false;
                }

            }

            if (dr["YaoQiuType"].ToString() != "")
            {
                model.YaoQiuType = Utils.StrToInt(dr["YaoQiuType"].ToString(), 0);
            }
            // TitlePic is assigned only when non-empty, so an empty column keeps the model's
            // default rather than becoming "".
            if (dr["TitlePic"].ToString() != "")
            {
                model.TitlePic = dr["TitlePic"].ToString();


            }
            if (dr["TempleStyle"].ToString() != "")
            {
                model.TempleStyle = Utils.StrToInt(dr["TempleStyle"].ToString(), 0);
            }
            if (dr["FileProperty"].ToString() != "")
            {
                model.FileProperty = Utils.StrToInt(dr["FileProperty"].ToString(), 0);


            }
            if (dr["ParentsPath"].ToString() != "")
            {
                model.ParentsPath = Utils.StrToInt(dr["ParentsPath"].ToString(), 0);


            }

            // Attribute is read here and sent by Update, but Add has no parameter for it.
            if (dr["Attribute"].ToString() != "")
            {
                model.Attribute = Utils.StrToInt(dr["Attribute"].ToString(), 0);

            }
            // These strings are assigned without an empty check. A DBNull column therefore becomes
            // "" rather than null.
            model.FilePath = dr["FilePath"].ToString();
            model.TagIdStr = dr["TagIdStr"].ToString();
            model.TagNameStr = dr["TagNameStr"].ToString();
            model.ContentImg = dr["ContentImg"].ToString();
            model.ContentDesc = dr["ContentDesc"].ToString();

            model.Dir = dr["Dir"].ToString();
            model.FileName = dr["FileName"].ToString();
            model.ImgFileName = dr["ImgFileName"].ToString();

            return model;
        }
        #region
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(M_Image model)
        {
            // This order differs from Add. Here ClassId is index 0, Attribute is 25 and @Id is
            // last at 37, and there is no output parameter. Edit the list and the assignments
            // together so each index still meets the right name.
            SqlParameter[] parameters = {
			        new SqlParameter("@ClassId", SqlDbType.Int,4),
			        new SqlParameter("@ParentId", SqlDbType.Int,4),
			        new SqlParameter("@UName", SqlDbType.NVarChar),
			        new SqlParameter("@AdminUName", SqlDbType.NVarChar),
			        new SqlParameter("@GroupId", SqlDbType.Int,4),
			        new SqlParameter("@FatherId", SqlDbType.Int,4),
			        new SqlParameter("@Title", SqlDbType.VarChar,255),
			        new SqlParameter("@TaxisNumber", SqlDbType.Int,4),
			        new SqlParameter("@ContentImg", SqlDbType.NVarChar),
			        new SqlParameter("@ContentDesc", SqlDbType.NVarChar),
			        new SqlParameter("@LittleImgPath", SqlDbType.Char,10),
			        new SqlParameter("@Editor", SqlDbType.Int,4),
			        new SqlParameter("@ClickNum", SqlDbType.Int,4),
			        new SqlParameter("@UpDateTime", SqlDbType.DateTime),
			        new SqlParameter("@BuildTime", SqlDbType.DateTime),
			        new SqlParameter("@TitlePic", SqlDbType.VarChar,255),
			        new SqlParameter("@StorageMediaType", SqlDbType.Int,4),
			        new SqlParameter("@IsImgZoom", SqlDbType.Bit,1),
			        new SqlParameter("@YaoQiuType", SqlDbType.Int,4),
			        new SqlParameter("@OpenLevel", SqlDbType.Int,4),
			        new SqlParameter("@StatusId", SqlDbType.Int,4),
			        new SqlParameter("@TempleStyle", SqlDbType.Int,4),
			        new SqlParameter("@FilePath", SqlDbType.VarChar,1000),
			        new SqlParameter("@FileProperty", SqlDbType.Int,4),
			        new SqlParameter("@ParentsPath", SqlDbType.Int,4),
			        new SqlParameter("@Attribute", SqlDbType.Int,4),
			        new SqlParameter("@Spare1", SqlDbType.Bit,1),
			        new SqlParameter("@Spare2", SqlDbType.Bit,1),
			        new SqlParameter("@IsRecyle", SqlDbType.Bit,1),
			        new SqlParameter("@Spare3", SqlDbType.Bit,1),
			        new SqlParameter("@IsDissent", SqlDbType.Bit,1),
			        new SqlParameter("@SpareForUrl", SqlDbType.VarChar,300),
			        new SqlParameter("@IsDelete", SqlDbType.Bit,1),
			        new SqlParameter("@Dir", SqlDbType.VarChar,500),
			        new SqlParameter("@FileName", SqlDbType.NText),
			        new SqlParameter("@ImgFileName", SqlDbType.NText),
			        new SqlParameter("@CurIndex", SqlDbType.Int,4),
			        new SqlParameter("@Id", SqlDbType.Int,4)};
            // Each assignment must use the index of its own parameter in the list above. The same
            // property sits at a different index in Add, for example Title is 5 there and 6 here.
            parameters[0].Value = model.ClassId;
            parameters[1].Value = model.ParentId;
            parameters[2].Value = model.UName;
            parameters[3].Value = model.AdminUName;
            parameters[4].Value = model.GroupId;
            parameters[5].Value = model.FatherId;
            parameters[6].Value = model.Title;
            parameters[7].Value = model.TaxisNumber;
            parameters[8].Value = model.ContentImg;
            parameters[9].Value = model.ContentDesc;
            parameters[10].Value = model.LittleImgPath;
            parameters[11].Value = model.Editor;
            parameters[12].Value = model.ClickNum;
            parameters[13].Value = model.UpDateTime;
            parameters[14].Value = model.BuildTime;
            parameters[15].Value = model.TitlePic;
            parameters[16].Value = model.StorageMediaType;
            parameters[17].Value = model.IsImgZoom;
            parameters[18].Value = model.YaoQiuType;
            parameters[19].Value = model.OpenLevel;
            parameters[20].Value = model.StatusId;
            parameters[21].Value = model.TempleStyle;
            parameters[22].Value = model.FilePath;
            parameters[23].Value = model.FileProperty;
            parameters[24].Value = model.ParentsPath;
            parameters[25].Value = model.Attribute;
            parameters[26].Value = model.Spare1;
            parameters[27].Value = model.Spare2;
            parameters[28].Value = model.IsRecyle;
            parameters[29].Value = model.Spare3;
            parameters[30].Value = model.IsDissent;
            parameters[31].Value = model.SpareForUrl;
            parameters[32].Value = model.IsDelete;
            parameters[33].Value = model.Dir;
            parameters[34].Value = model.FileName;
            parameters[35].Value = model.ImgFileName;
            parameters[36].Value = model.CurIndex;
            // model.Id fills @Id, the final parameter. It is the only model value that both
            // methods send but at opposite ends of their arrays.
            parameters[37].Value = model.Id;

            // The count that ExecuteNonQuery returns is not kept. The caller therefore learns
            // nothing from this method about how many rows changed, including when no row has the
            // given Id.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure, "Proc_Image_Update", parameters);
        }

        #endregion
        #endregion
    }
}
