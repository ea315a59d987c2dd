using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Xunit;

namespace Sytavex.Tests
{
    /// <summary>
    /// CMS content models (005 CommonModel) through their DALFactory interfaces, on db/50_models.sql.
    /// CustomFormField names its procedures through hidden strings (StringDecryptor.Decrypt) and is not tested.
    /// </summary>
    public class CmsModelsTests
    {
        static readonly DateTime T = new DateTime(2024, 3, 4, 5, 6, 7);

        static string U()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 9);
        }

        static DataTable Fields(params string[] namesAndValues)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ChineseName");
            dt.Columns.Add("FieldValue");
            for (int i = 0; i < namesAndValues.Length; i += 2) dt.Rows.Add(namesAndValues[i], namesAndValues[i + 1]);
            return dt;
        }

        [Fact]
        public void InfoModel_AddsReadsMakesItsTableAndDeletes()
        {
            IInfoModel models = new Sytavex.SQLServerDAL.CommonModel.InfoModel();
            string table = "im" + U();
            M_InfoModel model = new M_InfoModel { ModelName = "News " + table, ModelDesc = "d", TableName = table, UploadPath = "up/" + table, SpaceSize = "10", IsHtml = true, OrderID = 4, SiteId = 0 };
            Assert.True(models.CheckTableValidate(table));
            Assert.True(models.CheckUploadPathValidate(model.UploadPath));
            int id = models.Add(model);
            M_InfoModel back = models.GetModel(id);
            Assert.Equal(table, back.TableName);
            Assert.True(back.IsHtml);
            Assert.False(back.ModelHtml);
            Assert.Equal(4, back.OrderId);
            Assert.False(models.CheckUploadPathValidate(model.UploadPath));
            Assert.Single(models.GetList().Select("ModelId = " + id));

            models.AddTable(table, 3);
            Assert.False(models.CheckTableValidate(table));
            int row = models.AddInfoModel(Fields("Title", "first"), table);
            Assert.True(row > 0);
            Assert.Equal(1, models.GetModelInfoCount(table, "Title = 'first'"));
            Assert.Equal(0, models.GetModelInfoCount(table, "Title = 'other'"));
            models.UpdateInfoModel(Fields("Title", "second", "ID", row.ToString()), table);
            Assert.Equal(1, models.GetModelInfoCount(table, "Title = 'second'"));

            back.ModelName = "Renamed";
            Assert.Equal(1, models.Update(back));
            Assert.Equal("Renamed", models.GetModel(id).ModelName);
            Assert.Single(models.GetList().Select("TableName = '" + table + "'"));
            Assert.False(models.CheckExistsChannel(id));
            Db.Run("INSERT INTO [Column] (ChannelID, ParentID, ColumnName, ActionTable) VALUES (0, 0, 'c', '" + table + "')");
            Assert.True(models.CheckExistsChannel(id));
            Db.Run("DELETE FROM [Column] WHERE ActionTable = '" + table + "'");

            models.UpdateModelHtml(id, "true");
            Assert.True(models.GetModel(id).ModelHtml);
            DataSet outSet = models.ModelOut(id.ToString());
            Assert.Equal(table, outSet.Tables["Model"].Rows[0]["TableName"]);
            models.Delete(id);
            Assert.Null(models.GetModel(id));
            Db.Run("DROP TABLE [" + table + "]");
        }

        [Fact]
        public void ModelField_AddsAFieldAndItsColumnMovesAndDropsThem()
        {
            IInfoModel models = new Sytavex.SQLServerDAL.CommonModel.InfoModel();
            IModelField fields = new Sytavex.SQLServerDAL.CommonModel.ModelField();
            string table = "mf" + U();
            int modelId = models.Add(new M_InfoModel { ModelName = "m", TableName = table, UploadPath = table });
            models.AddTable(table, 1);
            M_ModelField f = new M_ModelField { ModelId = modelId, FieldName = "Colour", FieldEnName = true, FieldType = "nvarchar(50)", IsSys = 1, DefaultValue = "red", FieldTs = true, InsertTime = T, OrderNum = 1, IsShowAdd = true, IsShowManage = true };
            int first = fields.Add(f);
            int second = fields.Add(new M_ModelField { ModelId = modelId, FieldName = "Size", FieldType = "int", InsertTime = T, OrderNum = 2 });
            M_ModelField back = fields.GetModel(first);
            Assert.Equal("Colour", back.FieldName);
            Assert.True(back.FieldEnName);
            Assert.Equal(1, back.IsSys);
            Assert.Equal(T, back.LastUpdateTime);
            Assert.True(back.IsShowAdd);
            Assert.True(back.IsShowManage);
            Assert.Single(fields.GetSelectPropertyTrue(modelId).Rows);

            Assert.True(fields.IsNotField(table, "Colour"));
            fields.AddField(table, "Colour", "ntext", "red");
            Assert.False(fields.IsNotField(table, "Colour"));
            Assert.Single(fields.GetUpdateColFieldOrder(modelId).Select("name = 'Colour'"));
            fields.UpdateFieldDefault(table, "Colour", "blue");
            models.AddInfoModel(Fields("Title", "t"), table);
            Assert.Equal("blue", Db.Query("SELECT Colour FROM [" + table + "]").Rows[0][0]);

            back.FieldName = "Shade";
            back.LastUpdateTime = T.AddDays(1);
            fields.Update(back);
            Assert.Equal("Shade", fields.GetModel(first).FieldName);
            Assert.Equal("Shade", fields.GetListCol(modelId, second + "," + first).Rows[1]["FieldName"]);
            fields.MoveField(modelId, first, "down");
            Assert.Equal(second, fields.GetList(modelId).Rows[0]["FieldId"]);

            fields.DelField(table, "Colour");
            Assert.True(fields.IsNotField(table, "Colour"));
            fields.Del(first);
            Assert.Null(fields.GetModel(first));
            models.Delete(modelId);
            Assert.Empty(fields.GetList(modelId).Rows);
            Db.Run("DROP TABLE [" + table + "]");
        }

        [Fact]
        public void InfoModelAndModelField_WithASiteIdWorkInTheSitesDatabase()
        {
            SqlConnectionStringBuilder db = new SqlConnectionStringBuilder(Sytavex.Conn.SQLServer.SqlHelper.ConnectionStringCms);
            Sytavex.SubSite.DAL.ISubSite sites = new Sytavex.SubSite.SQLServer.SubSite();
            int site = sites.Add(new Sytavex.SubSite.Model.M_SubSite { Name = "m", EnName = "m" + U(), DbServer = db.DataSource, DbUid = db.UserID, DbPwd = db.Password, DbName = "sytavex_site", AddTime = T });
            IInfoModel models = new Sytavex.SQLServerDAL.CommonModel.InfoModel();
            IModelField fields = new Sytavex.SQLServerDAL.CommonModel.ModelField();
            string table = "ms" + U();
            int id = models.Add(new M_InfoModel { ModelName = "m", TableName = table, UploadPath = table }, site);
            Assert.Equal(table, models.GetModel(id, site).TableName);
            models.AddTable(table, 2, site);
            Assert.False(models.CheckTableValidate(table, site));
            Assert.True(models.CheckTableValidate(table, 0));
            fields.AddField(table, "Weight", "int", "3", site);
            Assert.False(fields.IsNotField(table, "Weight", site));
            Assert.Single(fields.GetUpdateColFieldOrder(id, site).Select("name = 'Weight'"));

            db.InitialCatalog = "sytavex_site";
            Sytavex.Conn.SQLServer.SqlHelper.ExecuteNonQuery(db.ConnectionString, CommandType.Text, "DROP TABLE [" + table + "]; DELETE FROM InfoModel WHERE ModelId = " + id);
            sites.Delete(site, Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms);
        }

        [Fact]
        public void ModelField_GivesNullWhereNothingIsFound()
        {
            IModelField fields = new Sytavex.SQLServerDAL.CommonModel.ModelField();
            Assert.Null(fields.GetUpdateColFieldOrder(-1));
            Assert.Null(fields.GetListCol(-1, "1,2"));
            Assert.Null(fields.GetTableAllFieldAndType("no" + U()));
            Assert.Null(fields.GetModelFieldInField("no" + U()));
        }

        [Fact]
        public void CustomForm_AddsReadsChangesCountsSubmissionsAndDeletes()
        {
            ICustomForm forms = new Sytavex.SQLServerDAL.CommonModel.CustomForm();
            string table = "cf" + U();
            M_CustomForm form = new M_CustomForm { FormName = table, FormDesc = "d", SuccessPrompt = "thanks", ButtonName = "Send", NeedLogin = true, StartTime = T, EndTime = T.AddDays(7), limitUserId = "1,2", limitNum = 3 };
            int id = forms.Add(form);
            M_CustomForm back = forms.GetModel(id);
            Assert.Equal(table, back.FormName);
            Assert.True(back.NeedLogin);
            Assert.False(back.isShowLimit);
            Assert.Equal(T.AddDays(7), back.EndTime);

            back.ButtonName = "Vote";
            back.IsShowVoteResult = true;
            back.CustomFormModelId = 9;
            forms.Update(back);
            back = forms.GetModel(id);
            Assert.Equal("Vote", back.ButtonName);
            Assert.True(back.IsShowVoteResult);
            Assert.Equal(9, back.CustomFormModelId);
            Assert.Single(forms.GetAll().Select("CustomFormId = " + id));

            forms.AddTable(table);
            Db.Run("INSERT INTO [" + table + "] (UId) VALUES (5), (5), (6)");
            Assert.Equal(2, Convert.ToInt32(forms.GetFormSubmitNum(table, 5).Rows[0][0]));
            forms.Delete(id);
            Assert.Null(forms.GetModel(id));
            Db.Run("DROP TABLE [" + table + "]");
        }

        [Fact]
        public void SuperLabel_AddsFindsChangesPagesAndDeletes()
        {
            ISuperLabel labels = new Sytavex.SQLServerDAL.CommonModel.SuperLabel();
            string name = "sl" + U();
            Assert.Equal(0, labels.CheckName(name));
            labels.Add(new M_SuperLabel { SuperName = name, SuperTag = "{SL}", SuperType = 2, SqlComm = "select 1", Fields = "a,b", AddTime = T, IsIn = true, InDataBase = "x" });
            Assert.Equal(1, labels.CheckName(name));
            int id = labels.GetSuperId(name);
            M_SuperLabel back = labels.GetModel(id);
            Assert.Equal(2, back.SuperType);
            Assert.True(back.IsIn);
            Assert.Equal(T, back.AddTime);

            back.SuperDes = "changed";
            back.DataBaseConn = true;
            labels.Update(back);
            Assert.True(labels.GetModel(id).DataBaseConn);
            DataSet page = labels.GetList(1, 1000000);
            Assert.Single(page.Tables[0].Select("SuperId = " + id));
            Assert.Equal(page.Tables[0].Rows.Count, Convert.ToInt32(page.Tables[1].Rows[0][0]));
            Assert.Equal("changed", labels.SuperLabelOut(id + ",0").Tables[0].Rows[0]["SuperDes"]);
            labels.Delete(id);
            Assert.Null(labels.GetModel(id));
            Assert.Equal(0, labels.GetSuperId(name));
        }

        [Fact]
        public void SuperLabel_RunsItsSqlAndGivesNullForBadSql()
        {
            ISuperLabel labels = new Sytavex.SQLServerDAL.CommonModel.SuperLabel();
            IInfoModel models = new Sytavex.SQLServerDAL.CommonModel.InfoModel();
            string table = "sm" + U();
            int modelId = models.Add(new M_InfoModel { ModelName = "m", TableName = table, UploadPath = table });
            Assert.True(labels.IsModelTable(table));
            Assert.Single(labels.CheckSql("SELECT ModelId FROM InfoModel WHERE ModelId = " + modelId).Rows);
            Assert.Null(labels.CheckSql("SELECT nothing FROM " + table));
            Assert.Equal(modelId, labels.DataBaseTypeSql(Sytavex.Conn.SQLServer.SqlHelper.ConnectionStringCms, "SQLServer", "SELECT ModelId FROM InfoModel WHERE ModelId = " + modelId).Rows[0][0]);
            models.Delete(modelId);
            Assert.False(labels.IsModelTable(table));
        }

        [Fact]
        public void UserGroupModelField_AddsReadsChangesMovesAndDeletes()
        {
            IUserGroupModelField fields = new Sytavex.SQLServerDAL.CommonModel.UserGroupModelField();
            int modelId = new Random().Next(1000000, int.MaxValue);
            fields.Add(new M_UserGroupModelField { ModelId = modelId, Name = "Phone", Title = "Phone", Tips = "t", Required = true, IsUsed = true, DefaultValue = "0", Items = "a&amp;b", FieldSort = T });
            fields.Add(new M_UserGroupModelField { ModelId = modelId, Name = "Fax", Title = "Fax", IsSearch = true, FieldSort = T.AddMinutes(1) });
            DataTable list = fields.GetList(modelId);
            int first = Convert.ToInt32(list.Rows[0]["FieldId"]), second = Convert.ToInt32(list.Rows[1]["FieldId"]);
            M_UserGroupModelField back = fields.GetModel(first);
            Assert.Equal(modelId, back.ModelId);
            Assert.Equal("Phone", back.Name);
            Assert.True(back.Required);
            Assert.True(back.IsUsed);
            Assert.Equal("0", back.DefaultValue);
            Assert.Equal("a&b", back.Items);

            back.Title = "Mobile";
            back.FieldSort = T;
            fields.Update(back);
            Assert.Equal("Mobile", fields.GetModel(first).Title);
            Assert.Single(fields.GetIsUserList(modelId).Rows);
            Assert.Equal(second, Convert.ToInt32(fields.GetSelectPropertyTrue(modelId).Rows[0]["FieldId"]));
            Assert.Equal(2, fields.GetTitleList(modelId).Rows.Count);
            fields.MoveField(modelId, second, "up");
            Assert.Equal(second, Convert.ToInt32(fields.GetList(modelId).Rows[0]["FieldId"]));

            fields.Del(first);
            Assert.Null(fields.GetModel(first));
            fields.Del(second);
            Assert.Empty(fields.GetList(modelId).Rows);
        }

        [Fact]
        public void ExtendContent_MakesATableAddsReadsChangesAndDeletes()
        {
            IExtendContent extend = new Sytavex.SQLServerDAL.CommonModel.ExtendContent();
            string table = "ec" + U();
            extend.AddExtendContentTable(table);
            extend.AddExtendContent(table, new M_ExtendContent { ChID = 1, ColID = 2, InfoID = 3, EContent01 = "one", EContent35 = "last", Bit = true });
            extend.AddExtendContent(table, new M_ExtendContent { ChID = 1, ColID = 7, InfoID = 4 });
            DataTable rows = extend.GetExtendContent(table, "3,4,x");
            Assert.Equal(2, rows.Rows.Count);
            DataTable one = extend.GetExtendContent(table, 1, 2, 3);
            Assert.Equal("one", one.Rows[0]["EContent01"]);
            Assert.Equal(true, one.Rows[0]["Bit"]);

            M_ExtendContent change = new M_ExtendContent { ID = Convert.ToInt32(one.Rows[0]["ID"]), ChID = 1, ColID = 2, InfoID = 3, EContent02 = "two" };
            extend.UpdateExtendContent(table, change);
            one = extend.GetExtendContent(table, 1, 2, 3);
            Assert.Equal("two", one.Rows[0]["EContent02"]);
            Assert.Equal(DBNull.Value, one.Rows[0]["EContent01"]);
            Assert.True(extend.GetExtendContentCount(table, 1));
            Assert.False(extend.GetExtendContentCount(table, 0));

            extend.DelExtendContent(table, 1, 2, 3);
            Assert.Null(extend.GetExtendContent(table, 1, 2, 3));
            extend.DelExtendContent(table, 7);
            Assert.Null(extend.GetExtendContent(table, "3,4"));
            Assert.Null(extend.GetExtendContent(table, "x, "));
            Db.Run("DROP TABLE [" + table + "]");
        }
    }
}
