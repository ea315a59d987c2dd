using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Xunit;

namespace Sytavex.Tests
{
    public class CmsContentTests
    {
        static readonly Random random = new Random();

        static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        static M_Article NewArticle(int classId, string title, DateTime expire)
        {
            return new M_Article { ClassId = classId, Title = title, Status = true, AddTime = DateTime.Now, UpdateTime = DateTime.Now, ExpireTime = expire, Content = "text" };
        }

        static M_Channel NewChannel(string name)
        {
            return new M_Channel { chName = name, chNameEn = name, chDir = name, dLastPublishTime = DateTime.Now };
        }

        [Fact]
        public void ArticleIsAddedReadChangedAndViewedOncePerViewer()
        {
            IArticle dal = new Sytavex.SQLServerDAL.Article();
            string title = Unique();
            int id = dal.Add(NewArticle(1, title, DateTime.Now.AddDays(30)));
            Assert.True(id > 0);

            M_Article article = dal.GetArticle(id);
            Assert.Equal(title, article.Title);
            Assert.True(article.Status);
            article.Title = "changed";
            Assert.Equal(id, dal.Update(article));
            Assert.Equal("changed", dal.GetArticle(id).Title);

            dal.SetViewState(id, "ann");
            dal.SetViewState(id, "ann");
            dal.SetViewState(id, "bob");
            Assert.Equal(2, dal.GetArticle(id).ViewCount);
            Assert.Null(dal.GetArticle(int.MaxValue));
        }

        [Fact]
        public void ExpiredArticlesOfAColumnOrChannelAreCountedAndMoved()
        {
            IArticle dal = new Sytavex.SQLServerDAL.Article();
            int chId = random.Next(100000000, 2000000000);
            int colId = new Sytavex.SQLServerDAL.Column().Add(new M_Column { ChannelID = chId, ColumnName = Unique() });
            int expired = dal.Add(NewArticle(colId, "old", DateTime.Now.AddDays(-1)));
            dal.Add(NewArticle(colId, "new", DateTime.Now.AddDays(1)));

            Assert.Equal(1, dal.GetExpireArticleCount(0, colId));
            Assert.Equal(1, dal.GetExpireArticleCount(chId, 0));
            dal.MoveExprieArticle(chId, 0);
            Assert.Equal(0, dal.GetExpireArticleCount(0, colId));
            Assert.False(dal.GetArticle(expired).Status);
        }

        [Fact]
        public void ImageIsAddedReadAndChanged()
        {
            IImage dal = new Sytavex.SQLServerDAL.Image();
            string title = Unique();
            int id = dal.Add(new M_Image { Title = title, UName = "ann", ClassId = 3, IsImgZoom = true, UpDateTime = DateTime.Now, BuildTime = DateTime.Now, FileName = "a.jpg" });
            Assert.True(id > 0);

            M_Image image = dal.GetItem(id);
            Assert.Equal(title, image.Title);
            Assert.Equal(3, image.ClassId);
            Assert.True(image.IsImgZoom);
            image.Title = "changed";
            image.Attribute = 4;
            dal.Update(image);
            Assert.Equal("changed", dal.GetItem(id).Title);
            Assert.Equal(4, dal.GetItem(id).Attribute);
            Assert.Null(dal.GetItem(int.MaxValue));
        }

        [Fact]
        public void DownLoadIsAddedChangedReadAndCounted()
        {
            IDownLoad dal = new Sytavex.SQLServerDAL.DownLoad();
            string title = Unique();
            int id = dal.Add(new M_DownLoad { Title = title, IsTop = 1, IsRead = true, PubDate = DateTime.Now, AddDate = DateTime.Now, UpdateTime = "today" });
            Assert.True(id > 0);

            M_DownLoad item = dal.GetDownLoadData(id);
            Assert.Equal(title, item.Title);
            Assert.True(item.IsRead);
            item.Title = "changed";
            Assert.Equal(id, dal.Update(item));
            Assert.Equal("changed", dal.GetDownLoadData(id).Title);

            dal.SetDownCount(id);
            dal.SetDownCount(id);
            Assert.Equal(2, dal.GetDownCount(id, 1));
            dal.ClearDownCount();
            Assert.Equal(0, dal.GetDownCount(id, 1));
            Assert.Equal(2, dal.GetDownCount(id, 0));
            Assert.Null(dal.GetDownLoadData(int.MaxValue));
        }

        [Fact]
        public void DownLoadServerTypeCannotBeDeletedWhileAServerHasIt()
        {
            IDownLoadServer dal = new Sytavex.SQLServerDAL.DownLoadServer();
            string name = Unique();
            dal.AddType(new M_DownLoadServerType { TypeName = name });
            int typeId = Convert.ToInt32(dal.GetTypeList().Select("TypeName = '" + name + "'")[0]["TypeId"]);
            dal.UpdateType(new M_DownLoadServerType { TypeId = typeId, TypeName = name + "x" });
            Assert.Equal(name + "x", dal.GetTypeInfo(typeId).Rows[0]["TypeName"]);

            dal.AddData(new M_DownLoadServerData { DownLoadServerName = "mirror", TypeId = typeId, AddDate = DateTime.Now });
            int serverId = Convert.ToInt32(dal.GetDataList(typeId).Rows[0]["DownServerId"]);
            dal.UpdateData(new M_DownLoadServerData { DownServerId = serverId, DownLoadServerName = "renamed", TypeId = typeId, AddDate = DateTime.Now });
            dal.SetIsOpened(serverId, false);
            DataRow server = dal.GetDataInfo(serverId).Rows[0];
            Assert.Equal("renamed", server["DownLoadServerName"]);
            Assert.False((bool)server["IsOpened"]);
            Assert.False(dal.IsAllowDeleteType(typeId));

            dal.DeleteData(serverId);
            Assert.Equal(0, dal.GetDataInfo(serverId).Rows.Count);
            Assert.True(dal.IsAllowDeleteType(typeId));
            dal.DeleteType(typeId);
            Assert.Equal(0, dal.GetTypeInfo(typeId).Rows.Count);
        }

        [Fact]
        public void DownLoadAddressesAreWalkedGroupedAndListedForADownload()
        {
            IDownLoadServer servers = new Sytavex.SQLServerDAL.DownLoadServer();
            IDownLoadAddress dal = new Sytavex.SQLServerDAL.DownLoadAddress();
            int typeId = random.Next(100000000, 2000000000);
            servers.AddData(new M_DownLoadServerData { DownLoadServerName = "mirror", TypeId = typeId, AddDate = DateTime.Now });
            int serverId = Convert.ToInt32(servers.GetDataList(typeId).Rows[0]["DownServerId"]);
            string title = Unique();
            dal.Add(new M_DownLoadAddress { DownServerId = serverId, Title = title + "1" });
            dal.Add(new M_DownLoadAddress { DownServerId = serverId, Title = title + "2" });

            DataTable group = dal.GetGroupAddresList(5, serverId);
            Assert.Equal(2, group.Rows.Count);
            int first = Convert.ToInt32(group.Rows[0]["Id"]);
            DataRow next = dal.GetAddressPath(first, serverId);
            Assert.Equal(title + "2", next["Title"]);
            Assert.Null(dal.GetAddressPath(Convert.ToInt32(next["Id"]), serverId));
            Assert.Single(dal.GetGroupAddresList(1, serverId).Rows);
            Assert.Null(dal.GetGroupAddresList(5, -1));

            dal.Update(new M_DownLoadAddress { Id = first, DownServerId = serverId, Title = title + "x" });
            int softId = new Sytavex.SQLServerDAL.DownLoad().Add(new M_DownLoad { Title = "soft", FileUrl = "/f.zip", PubDate = DateTime.Now, AddDate = DateTime.Now });
            DataRow[] links = dal.GetInfoBySoftId(softId).Select("DownServerId = " + serverId);
            Assert.Equal(2, links.Length);
            Assert.Equal(title + "x", links[0]["Title"]);
            Assert.Equal("/f.zip", links[0]["FileUrl"]);
        }

        [Fact]
        public void SpecialIsAddedListedAsTreeChangedDeletedThenRemoved()
        {
            ISpecial dal = new Sytavex.SQLServerDAL.Special();
            int chId = random.Next(100000000, 2000000000);
            dal.Add(new M_Special { Chid = chId, SName = "top", SDescript = "a &amp; b", SCreateTime = "2020-01-02", SIsShowarticle = 1 });
            int id = Convert.ToInt32(dal.GetChannelSpecial(chId).Rows[0]["ID"]);
            dal.Add(new M_Special { Chid = chId, ParentID = id, SName = "child", SCreateTime = "2020-01-02" });

            M_Special special = dal.GetSpecial(id);
            Assert.Equal("top", special.SpecialCName);
            Assert.Equal("a & b", special.SDescript);
            Assert.Equal(chId, special.Chid);
            Assert.False(special.IsSystem);
            DataRow child = dal.GetSpecialByParentId(id).Rows[0];
            Assert.Equal("child", child["SName"]);
            Assert.Equal(1, dal.GetAllSpecial().Select("ID = " + child["ID"])[0]["depth"]);
            Assert.Equal("默认尺寸", dal.GetSpecials(0).Select("ID = " + id)[0]["SSize"]);

            special.SName = "renamed";
            special.SCreateTime = "2020-01-02";
            dal.Update(special);
            Assert.Equal("renamed", dal.GetSpecial(id).SpecialCName);
            dal.Delete(id);
            Assert.Single(dal.GetChannelSpecial(chId).Rows);
            dal.CompleteDelete(id);
            Assert.Null(dal.GetSpecial(id));
        }

        [Fact]
        public void ChannelIsAddedPagedChangedDisabledDeletedThenRemoved()
        {
            IChannel dal = new Sytavex.SQLServerDAL.Channel();
            string name = Unique();
            int id = dal.Add(NewChannel(name));
            Assert.True(id > 0);
            Assert.Single(dal.GetAll().Select("chId = " + id));
            Assert.Single(dal.GetAll(0).Select("chId = " + id));
            M_Channel other = NewChannel(name + "-site");
            other.siteId = random.Next(100000000, 2000000000);
            int otherId = dal.Add(other);
            Assert.Empty(dal.GetAll(0).Select("chId = " + otherId));
            Assert.Single(dal.GetAll(other.siteId).Rows);
            dal.CompleteDelete(otherId);

            DataSet page = dal.GetList(10, 1, "chName = '" + name + "'");
            Assert.Single(page.Tables[0].Rows);
            Assert.Equal(1, Convert.ToInt32(page.Tables[1].Rows[0][0]));

            M_Channel channel = NewChannel("renamed");
            channel.chId = id;
            Assert.Equal(id, dal.Update(channel));
            dal.SetDisable(id, true);
            DataRow row = dal.GetAll().Select("chId = " + id)[0];
            Assert.Equal("renamed", row["chName"]);
            Assert.True((bool)row["isDisabled"]);

            dal.Delete(id);
            Assert.Empty(dal.GetAll().Select("chId = " + id));
            dal.CompleteDelete(id);
            Assert.Empty(Db.Query("SELECT chId FROM Channel WHERE chId = @id", new SqlParameter("@id", id)).Rows);
        }

        [Fact]
        public void ColumnIsAddedChangedMovedDeletedThenRemoved()
        {
            IColumn dal = new Sytavex.SQLServerDAL.Column();
            int chId = random.Next(100000000, 2000000000);
            int id = dal.Add(new M_Column { ChannelID = chId, ColumnName = "news", ColumnTaxis = 1 });
            int child = dal.Add(new M_Column { ChannelID = chId, ColumnName = "sub" });
            Assert.True(id > 0);

            Assert.Equal(id, dal.Update(new M_Column { ColumnID = id, ChannelID = chId, ColumnName = "renamed" }));
            dal.UpdateTemplate(new M_Column { ColumnID = id, ColumnEName = "n", IndexTemplate = "index.html", CategoryTemplate = "list.html", IndexFileName = "index" });
            dal.UpdateActionTableTemplate(id, "Sytavex_Article", "info.html");
            dal.UpdateHtml(id, "a,b", true, false, "<p/>", "", "1", 0);
            DataRow row = dal.GetAll(0).Select("ColumnID = " + id)[0];
            Assert.Equal("renamed", row["ColumnName"]);
            Assert.Equal("list.html", row["CategoryTemplate"]);
            Assert.Equal("info.html", row["InfoTemplate"]);
            Assert.Equal("a,b", row["FieldOrder"]);

            dal.Move(id, chId + 1, true, child.ToString());
            Assert.Equal(2, dal.GetAll().Select("ChannelID = " + (chId + 1)).Length);
            dal.Delete(chId + 1, id + "," + child);
            Assert.Empty(dal.GetAll().Select("ChannelID = " + (chId + 1)));
            dal.CompleteDelete(id);
            Assert.Empty(Db.Query("SELECT ColumnID FROM `Column` WHERE ColumnID = @id", new SqlParameter("@id", id)).Rows);
        }

        [Fact]
        public void TagIsAddedOnceCountedAndPaged()
        {
            ITag dal = new Sytavex.SQLServerDAL.Tag();
            string name = Unique();
            Assert.True(dal.Add(new M_Tag { TagName = name, TagCategoryId = 1, UId = 1, UName = "ann" }));
            Assert.False(dal.Add(new M_Tag { TagName = name, TagCategoryId = 1, UId = 1, UName = "ann" }));

            DataRow added = dal.AddTagStr(name + "a," + name + "b", 2, 1, "ann");
            Assert.Equal(2, added["TagIdStr"].ToString().Split(',').Length);
            Assert.Equal(added["TagIdStr"], dal.AddTagStr(name + "a," + name + "b", 2, 1, "ann")["TagIdStr"]);

            dal.SetTagSearchCount(name + "a", 2);
            dal.Delete(3);
            dal.ClearSearchCount();
            int count = 0;
            DataTable page = dal.GetList(1, 1000000, ref count);
            Assert.Equal(count, page.Rows.Count);
            Assert.Equal(7, Convert.ToInt32(page.Select("TagName = '" + name + "a'")[0]["SearchCount"]));
        }

        [Fact]
        public void TagCategoryIsAddedChangedByNameAndDeleted()
        {
            ITagCategory dal = new Sytavex.SQLServerDAL.TagCategory();
            string name = Unique();
            dal.Add(new M_TagCategory { TagCategoryTypeName = name, Contents = "a", DisplayIndex = 1 });
            dal.Update(new M_TagCategory { TagCategoryTypeName = name, Contents = "b", DisplayIndex = 2 });
            DataRow[] rows = dal.GetList().Select("TagCategoryTypeName = '" + name + "'");
            Assert.Single(rows);
            Assert.Equal("b", rows[0]["Contents"]);

            dal.Delete(Convert.ToInt32(rows[0]["TagCategoryId"]));
            Assert.Empty(dal.GetList().Select("TagCategoryTypeName = '" + name + "'"));
        }

        [Fact]
        public void ReviewIsAddedListedCheckedInTurnsAndDeleted()
        {
            IReview dal = new Sytavex.SQLServerDAL.Review();
            int articleId = new Sytavex.SQLServerDAL.Article().Add(NewArticle(1, "reviewed", DateTime.Now.AddDays(1)));
            int type = random.Next(100, 120);
            M_Review review = new M_Review { MessageType = type, InformationId = articleId.ToString(), ReviewContent = "fine", ReviewTime = DateTime.Now, UserNum = "7", InformationTitle = "reviewed" };
            Assert.True(dal.Add(review));
            Assert.True(dal.Add(review));
            int id = Convert.ToInt32(dal.GetList(type, articleId, false).Rows[0]["ReviewId"]);

            M_Review model = dal.GetModel(id);
            Assert.Equal("fine", model.ReviewContent);
            Assert.Equal("reviewed", model.InformationTitle);
            Assert.Equal(articleId.ToString(), model.InfoId);
            Assert.False(model.IsCheck);
            dal.UpdateIsCheck(id);
            Assert.True(dal.GetModel(id).IsCheck);
            dal.UpdateIsCheck(id);
            Assert.False(dal.GetModel(id).IsCheck);

            Assert.Single(dal.ReviewList(1, 10, "ReviewId = " + id).Tables[0].Rows);
            DataSet manage = dal.ManageList("Sytavex_Article", type, 1, 10, false);
            Assert.Equal("reviewed", manage.Tables[0].Select("ReviewId = " + id)[0]["Title"]);

            dal.DelReview(id);
            Assert.Null(dal.GetModel(id));
            dal.DelReviewByInfoId(type, articleId);
            Assert.Equal(0, dal.GetList(type, articleId, false).Rows.Count);
        }

        [Fact]
        public void PropertyIsAddedReadChangedListedAndDeleted()
        {
            IProperty dal = new Sytavex.SQLServerDAL.Property();
            int parent = random.Next(100000000, 2000000000);
            Assert.True(dal.Add(new M_Property { PropertyType = 11, PropertyTitle = "size", PropertyValue = "5", PropertyContent = "6", PropertyPrice = 7, FlagF = parent }));
            int id = Convert.ToInt32(dal.GetList(parent).Rows[0]["Id"]);
            Assert.Single(dal.GetList(parent + "," + (parent + 1)).Rows);
            Assert.Single(dal.GetList(parent, "0").Rows);
            Assert.Single(dal.GetList(0, 0).Select("Id = " + id));
            Assert.Single(dal.GetAllSubProperty(id.ToString(), 0).Rows);

            M_Property model = dal.GetModel(id);
            Assert.Equal("question", model.PropertyTemplate);
            Assert.Equal(7, model.PropertyPrice);
            Assert.Equal("6", model.PropertyContent);
            Assert.Equal("5", model.PropertyValue);

            Assert.True(dal.Update(new M_Property { Id = id, PropertyType = 1, PropertyTitle = "size", PropertyValue = "8", FlagF = parent }));
            Assert.Equal("8", dal.GetModel(id).PropertyValue);
            dal.UpdatePropertyArea(id, 0, "9", 0);
            Assert.Equal("8,9", dal.GetModel(id).PropertyValue);
            dal.UpdatePropertyArea(id, 0, "8", 1);
            Assert.Equal("9", dal.GetModel(id).PropertyValue);

            Assert.True(dal.Delete(id.ToString()));
            Assert.False(dal.Delete(id.ToString()));
            Assert.Null(dal.GetModel(id));
            Assert.Null(dal.GetAllSubProperty(id.ToString()));
        }

        [Fact]
        public void SinglePageIsAddedReadChangedPagedAndDeleted()
        {
            ISinglePage dal = new Sytavex.SQLServerDAL.SinglePage();
            string title = Unique();
            int id = dal.Add(new M_SinglePage { SingleTitle = title, SingleType = "about", AdminTime = DateTime.Now });
            Assert.True(id > 0);

            M_SinglePage page = dal.GetModel(id);
            Assert.Equal(title, page.SingleTitle);
            page.SingleTitle = "changed";
            dal.Update(page);
            Assert.Equal("changed", dal.GetModel(id).SingleTitle);

            DataSet list = dal.GetList(1, 1);
            Assert.Equal(id, Convert.ToInt32(list.Tables[0].Rows[0]["SingleId"]));
            Assert.True(Convert.ToInt32(list.Tables[1].Rows[0][0]) >= 1);

            dal.Delete(id);
            Assert.Null(dal.GetModel(id));
        }
    }
}
