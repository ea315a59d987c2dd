using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Sytavex.DALFactory;
using Sytavex.Model;
using Sytavex.SQLServerDAL.CommonModel;
using Xunit;

namespace Sytavex.Tests
{
    /// <summary>
    /// Page generation, styles, labels, the generation queue, collection and user group models (005).
    /// </summary>
    public class CmsPagesTests
    {
        static readonly Random Rnd = new Random();

        static int Unique() { return Rnd.Next(100000000, int.MaxValue); }

        [Fact]
        public void StyleIsAddedReadChangedFoundMovedAndDeleted()
        {
            IStyle dal = new Sytavex.SQLServerDAL.StyleManager();
            int model = Unique(), other = Unique();
            string name = "style-" + Guid.NewGuid().ToString("N");
            int id = dal.AddStyle(new M_Style { StyleName = name, StylePath = "/s", StyleContent = "<b/>", ModelID = model });
            Assert.True(id > 0);
            Assert.Equal(name, dal.GetStyle(id).StyleName);
            Assert.Equal(name, dal.Get_Channel_Name(id));

            dal.UpdateStyle(new M_Style { ID = id, StyleName = name, StylePath = "/t", StyleContent = "<i/>", ModelID = model });
            Assert.Equal("<i/>", dal.GetStyleContent(id));
            int count = 0;
            Assert.Equal(id, Convert.ToInt32(dal.GetStyleNameList(name, 1, 10, ref count).Rows[0]["ID"]));
            Assert.Equal(1, count);
            Assert.Single(dal.GetStyleList(id).Rows);
            Assert.Single(dal.StyleCategory_GetList(model).Rows);

            dal.UpdateModeId(model, other);
            Assert.Equal(other, dal.StyleIDGetStylegoryId(id));
            Assert.Single(dal.GetStyleByModel(other).Rows);

            dal.Delete(id);
            Assert.Null(dal.GetStyle(id));
            Assert.Equal(string.Empty, dal.Get_Channel_Name(id));
            Assert.Equal(0, dal.StyleIDGetStylegoryId(id));
        }

        [Fact]
        public void SearchStyleIsAddedThenUpdated()
        {
            IStyle dal = new Sytavex.SQLServerDAL.StyleManager();
            int model = Unique();
            Assert.Null(dal.GetSearchStyle(model));
            Assert.True(dal.AddSearchStyle(model, "a"));
            Assert.True(dal.UpdateSearchStyle(model, "b"));
            Assert.Equal("b", dal.GetSearchStyle(model)["Content"]);
        }

        [Fact]
        public void LabelIsAddedReadChangedPagedAndDeleted()
        {
            ILabelContent dal = new Sytavex.SQLServerDAL.LabelContent();
            int category = Unique();
            string name = "label-" + Guid.NewGuid().ToString("N");
            dal.Add(new M_LabelContent { Name = name, Description = "d", Type = 2, LabelCategoryId = category, Content = "{x}" }, 0);
            Assert.Equal("{x}", dal.GetLabelContent(category));
            Assert.Equal("{x}", dal.GetLabelContentByName(name));

            dal.Update(new M_LabelContent { Name = name, Description = "d", Type = 3, LabelCategoryId = category, IsPlan = 1, Content = "{y}" });
            M_LabelContent label = dal.GetLabelContentId(category);
            Assert.Equal(3, label.Type);
            Assert.Equal("{y}", label.Content);
            int count = 0;
            Assert.Single(dal.GetLbCategoryIdList(category, 1, 10, ref count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetLbCategoryNameList(name, 1, 10, ref count).Rows);
            Assert.Contains(dal.GetLabelList(0).Rows.Cast<DataRow>(), r => (string)r["Name"] == name);

            dal.Delete(category.ToString());
            Assert.Equal(string.Empty, dal.GetLabelContent(category));
            Assert.Null(dal.GetLabelContentId(category));
        }

        [Fact]
        public void LabelsMoveToAnotherModel()
        {
            ILabelContent dal = new Sytavex.SQLServerDAL.LabelContent();
            int category = Unique(), model = Unique(), other = Unique();
            dal.Add(new M_LabelContent { Name = "m" + category, LabelCategoryId = category, Content = "c" });
            Db.Run("UPDATE LabelContent SET ModelId = " + model + " WHERE LabelCategoryId = " + category);
            Assert.Single(dal.GetLabelByModelId(model).Rows);

            dal.UpdateModeId(model, other, 0);
            Assert.Null(dal.GetLabelByModelId(model));
            Assert.Single(dal.GetLabelByModelId(other).Rows);
            dal.Delete(category.ToString());
        }

        [Fact]
        public void StylesAndLabelsWithASiteIdWorkInTheSitesDatabase()
        {
            SqlConnectionStringBuilder db = new SqlConnectionStringBuilder(Sytavex.Conn.SQLServer.SqlHelper.ConnectionStringCms);
            Sytavex.SubSite.DAL.ISubSite sites = new Sytavex.SubSite.SQLServer.SubSite();
            int site = sites.Add(new Sytavex.SubSite.Model.M_SubSite { Name = "p", EnName = "p" + Unique(), DbServer = db.DataSource, DbUid = db.UserID, DbPwd = db.Password, DbName = "sytavex_site", AddTime = DateTime.Now });
            IStyle styles = new Sytavex.SQLServerDAL.StyleManager();
            ILabelContent labels = new Sytavex.SQLServerDAL.LabelContent();
            int model = Unique(), other = Unique();
            int id = styles.AddStyle(new M_Style { StyleName = "site", ModelID = model }, site);
            styles.UpdateModeId(model, other, site);
            Assert.Single(styles.GetAllStyle(site).Select("ID = " + id + " AND ParentID = " + other));
            Assert.Empty(styles.GetAllStyle(0).Select("ParentID = " + other));
            labels.Add(new M_LabelContent { Name = "site", LabelCategoryId = model, Content = "c" }, site);
            Assert.Single(labels.GetLabelList(site).Select("LabelCategoryId = " + model));
            Assert.Empty(labels.GetLabelList(0).Select("LabelCategoryId = " + model));
            int gone = sites.Add(new Sytavex.SubSite.Model.M_SubSite { Name = "g", EnName = "g" + Unique(), DbServer = db.DataSource, DbUid = db.UserID, DbPwd = db.Password, DbName = "sytavex_gone", AddTime = DateTime.Now });
            Assert.Throws<SqlException>(() => labels.GetLabelList(gone));
            sites.Delete(gone, Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms);

            db.InitialCatalog = "sytavex_site";
            Sytavex.Conn.SQLServer.SqlHelper.ExecuteNonQuery(db.ConnectionString, CommandType.Text, "DELETE FROM Style WHERE ID = " + id + "; DELETE FROM LabelContent WHERE LabelCategoryId = " + model);
            sites.Delete(site, Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms);
        }

        [Fact]
        public void QueuedPageIsAddedMovedSentPagedAndDeleted()
        {
            ITempTable dal = new Sytavex.SQLServerDAL.TempTable();
            int site = Unique();
            string url = "/p/" + Guid.NewGuid().ToString("N") + ".html";
            Assert.False(dal.Exists(url));
            dal.Add(new M_TempTable { ChannelID = 5, InfoID = 7, SubSiteID = site, InfoUrl = url, InfoTitle = "t",
                InfoDateTime = DateTime.Now, InfoDateTimeCreated = DateTime.Now, infoClickTime = DateTime.Now });
            Assert.True(dal.Exists(url));
            int count = 0;
            DataTable page = dal.GetList(1, 1, ref count);
            Assert.True(count >= 1);
            string id = page.Rows[0]["ID"].ToString();
            Assert.Equal(url, page.Rows[0]["InfoUrl"]);

            dal.Update(3, 9, id);
            Assert.Equal(9, Convert.ToInt32(dal.GetList(id).Rows[0]["ChannelID"]));
            Assert.False(dal.IsSend(site, 9, 7));
            dal.UpdateSate(id);
            Assert.True(dal.IsSend(site, 9, 7));

            dal.Delete(int.Parse(id));
            Assert.False(dal.Exists(url));
            Assert.Null(dal.GetList(id));
        }

        [Fact]
        public void CollectionIsAddedReadChangedFilledAndDeleted()
        {
            ICollection dal = (ICollection)Activator.CreateInstance(Type.GetType("Sytavex.SQLServerDAL.Collection, Sytavex.SQLServerDAL"));
            string title = "coll-" + Guid.NewGuid().ToString("N");
            dal.Add(new M_Collection { CollTitle = title, CollType = 1, CollAllUrl = "http://a/", State = 0 });
            int id = Convert.ToInt32(dal.GetList().Select("CollTitle = '" + title + "'")[0]["Id"]);
            M_Collection model = dal.GetIdByCollection(id);
            Assert.Equal("http://a/", model.CollAllUrl);

            model.CollAuthor = "me";
            model.State = 2;
            dal.Update(model);
            Assert.Equal(2, dal.GetIdByCollection(id).State);

            dal.CollectionData("Collection", "CollTitle,CollAuthor", title + "$a$b");
            DataRow[] rows = dal.GetList().Select("CollTitle = '" + title + "'");
            Assert.Equal(2, rows.Length);
            Assert.Single(rows, r => r["CollAuthor"].ToString() == "a$b");

            foreach (DataRow r in rows) dal.Delete(Convert.ToInt32(r["Id"]));
            Assert.Null(dal.GetIdByCollection(id));
        }

        [Fact]
        public void CollectedAddressesAreCheckedMarkedPagedAndDeleted()
        {
            ICollectionAddress dal = new Sytavex.SQLServerDAL.CollectionAddress();
            int coll = Unique();
            string address = "http://x/" + Guid.NewGuid().ToString("N");
            Assert.True(dal.IsCheckAddress(address));
            Assert.Null(dal.GetCollIdByCollAddress(coll));
            dal.Add(new M_CollectionAddress { Id = coll, address = address, state = false });
            dal.Add(new M_CollectionAddress { Id = coll, address = address + "/2", state = false });
            Assert.False(dal.IsCheckAddress(address));
            Assert.Equal(2, dal.GetCollIdByCollAddress(coll).Rows.Count);

            dal.UpdateState(address);
            int count = 0;
            Assert.Single(dal.GetCollIdByList(coll, true, 1, 10, ref count).Rows);
            Assert.Equal(1, count);
            Assert.True(dal.DeleteCollId(coll, true));
            Assert.False(dal.DeleteCollId(coll, true));
            Assert.Single(dal.GetCollIdByCollAddress(coll).Rows);
            dal.DeleteCollId(coll, false);
        }

        [Fact]
        public void UserGroupModelIsAddedReadChangedAndDeleted()
        {
            IUserGroupModel dal = new UserGroupModel();
            string table = "t" + Guid.NewGuid().ToString("N");
            int id = dal.Add(new M_UserGroupModel { ModelName = "m", TableName = table, ModelHtml = "<p/>", CreateTime = DateTime.Now, AllowLogon = true, UserGroupId = 1 });
            M_UserGroupModel model = dal.GetModel(id);
            Assert.Equal(table, model.TableName);
            Assert.True(model.AllowLogon);
            Assert.False(model.AllowIntegration);

            model.ModelName = "n";
            model.AllowIntegration = true;
            dal.Update(model);
            dal.UpdateModelHtml(new M_UserGroupModel { ID = id, ModelHtml = "<q/>" });
            dal.UpdateUserGroupId(id, 4);
            model = dal.GetModel(id);
            Assert.Equal("n", model.ModelName);
            Assert.True(model.AllowIntegration);
            Assert.Equal("<q/>", model.ModelHtml);
            Assert.Equal(4, model.UserGroupId);
            Assert.Contains(dal.GetAll().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["ID"]) == id);
            Db.Run("INSERT INTO UserGroupModelField (Lcqt123jnJPTZ, Lcqt123zYymQ) VALUES (" + id + ", 'Age')");
            Assert.Equal("Age", dal.GetTextType(id).Rows.Cast<DataRow>().Single()["Lcqt123zYymQ"]);
            Db.Run("DELETE FROM UserGroupModelField WHERE Lcqt123jnJPTZ = " + id);

            dal.Delete(id);
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void UserGroupInfoRowIsWrittenToTheModelsTable()
        {
            // both methods then clear the ASP.NET cache: outside a web request HttpContext.Current is null
            IUserGroupModel dal = new UserGroupModel();
            string table = "t" + Guid.NewGuid().ToString("N");
            DataTable dt = new DataTable("info");
            dt.Columns.Add("ModelName");
            dt.Rows.Add("first");
            Assert.Throws<ArgumentException>(() => dal.AddInfoModel(dt, table));

            dal.AddTable(table);
            Assert.Throws<NullReferenceException>(() => dal.AddInfoModel(dt, table));
            DataTable rows = Db.Query("SELECT * FROM UserGroupInfoModel_" + table);
            Assert.Equal("first", rows.Rows[0]["ModelName"]);

            DataTable change = new DataTable("info");
            change.Columns.Add("ModelName");
            change.Columns.Add("ID");
            change.Rows.Add("second", rows.Rows[0]["ID"]);
            Assert.Throws<NullReferenceException>(() => dal.UpdateInfoModel(change, "UserGroupInfoModel_" + table));
            Assert.Equal("second", Db.Query("SELECT ModelName FROM UserGroupInfoModel_" + table).Rows[0][0]);
            Db.Run("DROP TABLE UserGroupInfoModel_" + table);
        }

        const string T = "Sytavex_Article";

        /// <summary>
        /// A new channel with a column and its child column, and three articles of the special:
        /// [0] in the column, three days old, on top, with a flash; [1] in the column, a day old;
        /// [2] in the child column, new and not published. Returns channel, column, child and the articles' ids.
        /// </summary>
        static int[] AddArticles(string special)
        {
            int ch = Unique();
            Db.Run("INSERT INTO [Column] (ChannelID, ParentID, ColumnName) VALUES (" + ch + ", 0, 'c')");
            int col = Convert.ToInt32(Db.Query("SELECT ColumnID FROM [Column] WHERE ChannelID = " + ch).Rows[0][0]);
            Db.Run("INSERT INTO [Column] (ChannelID, ParentID, ColumnName) VALUES (" + ch + ", " + col + ", 'child')");
            int child = Convert.ToInt32(Db.Query("SELECT ColumnID FROM [Column] WHERE ParentID = " + col).Rows[0][0]);
            Db.Run("INSERT INTO Sytavex_Article (ClassId, ChannelID, Title, Status, AddTime, IsTop, flash, IrregularId, ExtNum2, SpecialID) VALUES "
                + "(" + col + ", " + ch + ", 'Create-a', 1, NOW() - INTERVAL 3 DAY, 1, 'f.swf', 1, 1, '," + special + ",'), "
                + "(" + col + ", " + ch + ", 'Create-b', 1, NOW() - INTERVAL 1 DAY, 0, '', 0, 1, '," + special + ",'), "
                + "(" + child + ", " + ch + ", 'Create-c', 0, NOW(), 0, '', 0, 1, '," + special + ",')");
            DataTable ids = Db.Query("SELECT Id FROM Sytavex_Article WHERE ChannelID = " + ch + " ORDER BY Id");
            return new[] { ch, col, child }.Concat(ids.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0]))).ToArray();
        }

        static void DeleteArticles(int ch)
        {
            Db.Run("DELETE FROM Sytavex_Article WHERE ChannelID = " + ch);
            Db.Run("DELETE FROM [Column] WHERE ChannelID = " + ch);
        }

        static int Id(DataRow row) { return Convert.ToInt32(row["InfoID"]); }

        [Fact]
        public void CreateListsTheInfosOfColumnsChannelsAndSpecials()
        {
            ICreate dal = new Sytavex.SQLServerDAL.Create();
            string special = "s" + Unique();
            int[] a = AddArticles(special);
            int ch = a[0], col = a[1], child = a[2];
            Assert.Equal(2, dal.GetColumn_FinallyInfoCount(T, col + "," + child, ""));
            Assert.Equal(2, dal.GetChannel_FinallyInfoCount(T, ch.ToString(), ""));
            Assert.Equal(a[4], Id(dal.GetColumn_FinallyInfoList(T, col.ToString(), "", "InfoID", true, 2, 1).Rows[0]));
            Assert.Equal(a[3], Id(dal.GetChannel_InfoList(T, 0, ch, "IsTop", "", "").Rows.Cast<DataRow>().Single()));
            Assert.Equal(a[4], Id(dal.GetColumn_InfoList(T, 5, col.ToString(), "", "2", "").Rows.Cast<DataRow>().Single()));
            Assert.Equal(a[3], Id(dal.GetArticle_HeadeList(5, col, false).Rows.Cast<DataRow>().Single()));
            Assert.Equal(a[3], Id(dal.GetColumn_FlashInfoList(T, ch, "", 0).Rows.Cast<DataRow>().Single()));
            Assert.Equal(2, dal.GetChannel_Column_InfoList(ch, 1, "").Rows.Count);
            Assert.Equal(a[5], Id(dal.GetColumn_ChildCol_InfoList(col, 5).Rows.Cast<DataRow>().Single()));
            Assert.Equal(3, dal.GetColumnAll(T, col.ToString(), 1, 10).Rows.Count);
            Assert.Equal(2, dal.GetInfo_RelationInfoList(T, 5, "colId:" + col).Rows.Count);
            Assert.Equal(3, dal.GetChannel_SpecialInfoCount(T, 0, special, ""));
            Assert.Equal(2, dal.GetChannel_SpecialInfoList(T, 2, special, "", "InfoID").Rows.Count);
            DataSet irregular = dal.GetIrregularr(T, ch, 1, 10);
            Assert.Equal(a[3], Id(irregular.Tables[0].Rows[0]));
            Assert.Equal(1, Convert.ToInt32(irregular.Tables[1].Rows[0][0]));

            Assert.Equal(a[3], Id(dal.GetCloseInfo(T, a[4], col, "prew")));
            Assert.Null(dal.GetCloseInfo(T, a[4], col, "next"));
            Assert.Equal("Create-c", dal.GetInfoById(T, a[5])["Title"]);
            Assert.Equal(3, dal.GetIdRange(T, a[3], a[5], 1, 10).Rows.Count);
            DeleteArticles(ch);
        }

        [Fact]
        public void CreateSearchesAndPagesWithTheSqlItBuilds()
        {
            ICreate dal = new Sytavex.SQLServerDAL.Create();
            string special = "s" + Unique();
            int[] a = AddArticles(special);
            int count = 0;
            DataTable first = dal.GetField_InfoList(1, T, a[0], a[1], "title", "Create-", 1, 1, ref count);
            DataTable second = dal.GetField_InfoList(1, T, a[0], a[1], "title", "Create-", 2, 1, ref count);
            Assert.Equal(2, count);
            Assert.NotEqual(Id(first.Rows[0]), Id(second.Rows.Cast<DataRow>().Single()));

            const string two = T + "," + T;
            Assert.Equal(3, dal.GetSite_SpecialInfoCount(two, 0, special, ""));
            Assert.Equal(2, dal.GetSite_SpecialInfoCount(two, 2, special, ""));
            Assert.Equal(2, dal.GetSite_SpecialInfoCount(two, 0, special, "2"));
            DataTable list = dal.GetSite_SpecialInfoList(two, 2, special, "", "InfoID DESC");
            Assert.Equal(2, list.Rows.Count);
            Assert.True(Id(list.Rows[0]) > Id(list.Rows[1]));
            DeleteArticles(a[0]);
        }

        [Fact]
        public void CreateCountsInfosByPropertyAndCondition()
        {
            ICreate dal = new Sytavex.SQLServerDAL.Create();
            int before = dal.GetPropertyCount(T, "ExtNum2", "");
            int[] a = AddArticles("s" + Unique());
            Assert.Equal(before + 3, dal.GetPropertyCount(T, "ExtNum2", ""));
            int count = 0;
            dal.InfoRecordCount(T, "ChannelID = " + a[0], ref count);
            Assert.Equal(3, count);
            Assert.Equal(1, dal.LastInfoCount(T, 1));
            Assert.Equal(2, dal.GetPropertyList(T, 0, "ExtNum2", "2", "", 1, 1, 2).Rows.Count);
            Assert.Null(dal.GetPropertyList(T, 0, "ExtNum1", "", "", 0, 1, 10));
            DeleteArticles(a[0]);
        }

        [Fact]
        public void DigCountStartsAtZeroAndCounts()
        {
            ICreate dal = new Sytavex.SQLServerDAL.Create();
            int info = Unique();
            Assert.Equal(0, dal.GetDigCount(1, info));
            dal.SetDigCount(1, info);
            dal.SetDigCount(1, info);
            Assert.Equal(2, dal.GetDigCount(1, info));
        }
    }
}
