using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.DALFactory;
using Sytavex.Model;
using Xunit;

namespace Sytavex.Tests
{
    /// <summary>
    /// CMS administrators, users and accounts (005) through their DALFactory interfaces, on db/10_accounts.sql.
    /// </summary>
    public class CmsAccountsTests
    {
        static readonly Random Rnd = new Random();

        static string U()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 9);
        }

        static int NewUser(int point)
        {
            string name = "u" + U();
            Db.Query("INSERT INTO Users (UserName, Point) VALUES (@n, @p)", new SqlParameter("@n", name), new SqlParameter("@p", point));
            return Convert.ToInt32(Db.Query("SELECT Id FROM Users WHERE UserName = @n", new SqlParameter("@n", name)).Rows[0][0]);
        }

        [Fact]
        public void Admin_AddsReadsChangesListsAndDeletes()
        {
            string name = "editor" + U();
            // the README example
            IAdmin admins = new Sytavex.SQLServerDAL.Admin();
            M_Admin admin = new M_Admin();
            admin.LoginName = name;
            admin.LoginPwd = "s3cret";
            admin.Email = "editor@example.com";
            admin.State = true;
            bool added = admins.Add(admin);
            M_Admin back = admins.GetModel(name, "s3cret");

            Assert.True(added);
            Assert.Equal("editor@example.com", back.Email);
            Assert.True(back.State);
            int site = Rnd.Next(100000, int.MaxValue), group = Rnd.Next(100000, int.MaxValue);
            back.Email = "chief@example.com";
            back.Contact = "desk 4";
            back.SiteId = site;
            back.GroupID = group;
            admins.UpdateInfo(back);
            Assert.Equal("chief@example.com", admins.GetModel(back.ID).Email);
            Assert.Equal("desk 4", admins.GetSubSiteAdmin(site).Contact);
            Assert.Equal("1", admins.GetGroupAdminCount(group));
            Assert.Equal(name, admins.GetAdminByGroupID(group).Rows[0]["LoginName"]);
            Assert.Single(admins.GetAdminList().Select("ID = " + back.ID));

            back.LoginDate = new DateTime(2024, 5, 6, 7, 8, 9);
            back.LoginCount = 3;
            back.LoginIP = "10.0.0.9";
            admins.UpdateState(back);
            M_Admin logged = admins.GetModel(name, "s3cret");
            Assert.Equal(3, logged.LoginCount);
            Assert.Equal(back.LoginDate, logged.LoginDate);
            Assert.Equal("10.0.0.9", Db.Query("SELECT LoginIP FROM Admin WHERE ID = " + back.ID).Rows[0][0]);

            admins.Delete(back.ID);
            Assert.Null(admins.GetModel(back.ID));
        }

        [Fact]
        public void Admin_RefusesATakenNameAndAWrongPassword()
        {
            IAdmin admins = new Sytavex.SQLServerDAL.Admin();
            M_Admin admin = new M_Admin { LoginName = "a" + U(), LoginPwd = "Secret" };
            Assert.True(admins.Add(admin));
            Assert.False(admins.Add(new M_Admin { LoginName = admin.LoginName, LoginPwd = "other" }));
            Assert.Null(admins.GetModel(admin.LoginName, "secret"));
            Assert.Null(admins.GetModel(admin.LoginName, "Secret "));
            Assert.Null(admins.GetSubSiteAdmin(-1));
            admins.Delete(admins.GetModel(admin.LoginName, "Secret").ID);
        }

        [Fact]
        public void PowerGroup_AddsShowsUpdatesAndDeletes()
        {
            IPowerGroup groups = new Sytavex.SQLServerDAL.PowerGroup();
            string name = "g" + U();
            groups.Insert(new M_PowerGroup { Name = name, News = "1,2", MasterName = "root", AddTime = new DateTime(2024, 1, 2), IsLook = 1, PowerAuding = "<b>audit</b>" });
            int id = Convert.ToInt32(groups.Manage().Select("Name = '" + name + "'")[0]["PowerId"]);
            Assert.Single(groups.CustomPowerList().Select("PowerId = " + id));

            M_PowerGroup shown = groups.Show(id);
            Assert.Equal("root", shown.AddUser);
            Assert.Equal("audit", shown.PowerAuding);
            shown.News = "3";
            shown.MasterName = "chief";
            shown.PowerAuditing = 1;
            groups.Update(shown);
            shown = groups.Show(id);
            Assert.Equal("3", shown.News);
            Assert.Equal(1, shown.PowerAuditing);

            groups.Del(id);
            Assert.Null(groups.Show(id));
        }

        [Fact]
        public void PowerColumn_ReadsItsErrorCodes()
        {
            string codes = "E" + U();
            Db.Query("INSERT INTO PowerColumn (ColumnName, ColumnErrorCodes) VALUES ('News', @c)", new SqlParameter("@c", codes));
            int id = Convert.ToInt32(Db.Query("SELECT Id FROM PowerColumn WHERE ColumnErrorCodes = @c", new SqlParameter("@c", codes)).Rows[0][0]);
            IPowerColumn columns = new Sytavex.SQLServerDAL.PowerColumn();
            Assert.Equal(codes, columns.GetModel(id).ColumnErrorCodes);
            Assert.Single(new Sytavex.SQLServerDAL.PowerGroup().PowerColumnNameList().Select("Id = " + id));
            Db.Run("DELETE FROM PowerColumn WHERE Id = " + id);
            Assert.Null(columns.GetModel(id));
        }

        [Fact]
        public void Group_CountsAdminsAndDeletesOnlyAnEmptyGroup()
        {
            string name = "g" + U();
            new Sytavex.SQLServerDAL.PowerGroup().Insert(new M_PowerGroup { Name = name, AddTime = DateTime.Now });
            IGroup groups = new Sytavex.SQLServerDAL.Group();
            int id = Convert.ToInt32(groups.GetAdminGroupList().Select("GroupName = '" + name + "'")[0]["GroupID"]);
            Assert.Single(groups.GetAdminGroupList(0).Select("GroupID = " + id));
            IAdmin admins = new Sytavex.SQLServerDAL.Admin();
            admins.Add(new M_Admin { LoginName = name, LoginPwd = "x", GroupID = id });
            Assert.Equal(1, groups.GetAdminGroupUserCount(id));

            Assert.Equal(0, groups.Delete(id));
            admins.Delete(admins.GetModel(name, "x").ID);
            Assert.Equal(1, groups.Delete(id));
            Assert.Equal(0, groups.Delete(id));
        }

        [Fact]
        public void UserGroup_AddsReadsUpdatesPagesAndDeletes()
        {
            IUserGroup groups = new Sytavex.SQLServerDAL.UserGroup();
            string name = "ug" + U(), where = "GroupName = '" + name + "'";
            groups.Add(new M_UserGroup { GroupName = name, GroupParent = "0", Description = "members", UserNums = 5, CreateDate = new DateTime(2024, 2, 3) });
            int id = Convert.ToInt32(groups.ManageList(where).Rows[0]["Id"]);
            M_UserGroup group = groups.GetModel(id);
            Assert.Equal("members", group.Description);
            Assert.Equal(new DateTime(2024, 2, 3), group.CreateDate);

            group.Description = "vip";
            groups.Update(group);
            DataSet page = groups.GetList(1, 10, where);
            Assert.Equal("vip", page.Tables[0].Rows[0]["Description"]);
            Assert.Equal(1, Convert.ToInt32(page.Tables[1].Rows[0][0]));

            groups.Delete(id);
            Assert.Null(groups.GetModel(id));
        }

        [Fact]
        public void UserLog_LogsListsChecksPaymentAndTakesPoints()
        {
            int user = NewUser(10), info = Rnd.Next(100000, int.MaxValue);
            IUserLog logs = new Sytavex.SQLServerDAL.UserLog();
            logs.Add(new M_UserLog { UserId = user, LogType = 1, PublicNumber = info, Point = 4, PageUrl = "/a/" + info, CreatedTime = DateTime.Now });
            int total = 0;
            Assert.Equal(4, Convert.ToInt32(logs.ListLog("UserId = " + user, 10, 1, ref total).Rows[0]["Point"]));
            Assert.Equal(1, total);
            Assert.True(logs.CheckIsPay(0, 1, info, user, 0, 0));
            Assert.True(logs.ReducePoint(user, 4));
            Assert.Equal(6, Convert.ToInt32(Db.Query("SELECT Point FROM Users WHERE Id = " + user).Rows[0][0]));
        }

        [Fact]
        public void UserLog_NotPaidWhenNoLogOrTooOld_AndNoPointsBeyondTheBalance()
        {
            int user = NewUser(3), info = Rnd.Next(100000, int.MaxValue);
            IUserLog logs = new Sytavex.SQLServerDAL.UserLog();
            Assert.False(logs.CheckIsPay(0, 1, info, user, 0, 0));
            logs.Add(new M_UserLog { UserId = user, LogType = 1, PublicNumber = info, CreatedTime = DateTime.Now.AddHours(-5) });
            Assert.False(logs.CheckIsPay(1, 1, info, user, 2, 0));
            Assert.True(logs.CheckIsPay(1, 1, info, user, 8, 0));
            Assert.False(logs.ReducePoint(user, 4));
            Assert.Equal(3, Convert.ToInt32(Db.Query("SELECT Point FROM Users WHERE Id = " + user).Rows[0][0]));
        }

        [Fact]
        public void Money_AddsMoneyPointsAndDays()
        {
            int user = NewUser(1);
            IMoney money = new Sytavex.SQLServerDAL.Money();
            money.YellowBoy(2.5m, user);
            money.Integral(10, user);
            Db.Run("UPDATE Users SET ExpireTime = '2024-01-01' WHERE Id = " + user);
            money.ExpireTime(3, user);
            DataRow row = Db.Query("SELECT Money, Point, ExpireTime FROM Users WHERE Id = " + user).Rows[0];
            Assert.Equal(2.5m, Convert.ToDecimal(row["Money"]));
            Assert.Equal(11, Convert.ToInt32(row["Point"]));
            Assert.Equal(new DateTime(2024, 1, 4), row["ExpireTime"]);
        }

        [Fact]
        public void UserMessage_SendsReadsChangesAndDeletesFromTheInbox()
        {
            int receiver = Rnd.Next(100000, int.MaxValue);
            IUserMessage messages = new Sytavex.SQLServerDAL.UserMessage();
            messages.AddMessage(new M_UserMessage { Sender = "1", SenderName = "admin", ReceiverId = receiver, ReceiverName = "bob", Title = "hi", Message = "hello", DateCreated = "2024-03-04 05:06:07" });
            int count = 0;
            int id = Convert.ToInt32(messages.GetMessageByUserId(receiver, 1, 10, ref count).Rows[0]["Id"]);
            Assert.Equal(1, count);
            Assert.Equal("hello", messages.GetMessageById(id, receiver)["Message"]);
            Assert.Null(messages.GetMessageById(id, receiver + 1));

            messages.ResumeMessage(new M_UserMessage { Id = id, Title = "re", Message = "again" });
            Assert.Equal("re", messages.GetMessageById(id, receiver)["Title"]);
            messages.DeleteMessage(id.ToString(), receiver);
            Assert.Equal(0, messages.GetMessageByUserId(receiver, 1, 10, ref count).Rows.Count);
            Assert.Equal(0, count);
        }

        [Fact]
        public void UserAlbum_AddsReadsUpdatesPagesAndDeletes()
        {
            int user = Rnd.Next(100000, int.MaxValue);
            IUserAlbum albums = new Sytavex.SQLServerDAL.UserAlbum();
            albums.AddAlbum(new M_UserAlbum { UAName = "trip", UserId = user, UserName = "bob", IsLock = "0", UASort = 2 });
            int count = 0;
            int id = Convert.ToInt32(albums.GetUserAlbumByUserId(user, 1, 10, ref count).Rows[0]["Id"]);
            Assert.Equal(1, count);
            M_UserAlbum album = albums.GetAlbumById(id, user);
            Assert.Equal("trip", album.UAName);
            Assert.Null(albums.GetAlbumById(id, user + 1));

            album.UAName = "holiday";
            albums.UpdateAlbum(album);
            Assert.Equal("holiday", albums.GetAlbumById(id, user).UAName);
            albums.DeleteAlbum(id, user);
            Assert.Null(albums.GetAlbumById(id, user));
        }

        [Fact]
        public void UserPhoto_AddsReadsUpdatesPagesAndDeletes()
        {
            int user = Rnd.Next(100000, int.MaxValue);
            IUserPhoto photos = new Sytavex.SQLServerDAL.UserPhoto();
            M_UserPhoto photo = new M_UserPhoto { AlbumId = 7, UserId = user, DirPath = "/up/", FileName = "a.jpg", ExtName = "jpg", Title = "sea", Verifystatus = 1 };
            photos.AddPhoto(photo);
            photo.Title = "sunset";
            photos.UpdatePhoto(photo);
            int count = 0;
            DataTable list = photos.GetUserPhotoById(7, user, 1, 10, ref count);
            Assert.Equal(1, count);
            int id = Convert.ToInt32(list.Rows[0]["Id"]);
            Assert.Equal("sunset", photos.GetPhotoByPhotoId(id).Title);

            photos.DeletePhoto(id.ToString(), user, 1);
            Assert.Null(photos.GetPhotoByPhotoId(id));
        }

        [Fact]
        public void UserFavorite_AddsPagesAndDeletes()
        {
            string name = "f" + U(), where = "URLName = '" + name + "'";
            IUserFavorite favorites = new Sytavex.SQLServerDAL.UserFavorite();
            favorites.Add(new M_UserFavorite { URLName = name, URLPath = "/news/1.html", CreateDate = new DateTime(2024, 4, 5) });
            DataSet page = favorites.GetList(1, 10, where);
            Assert.Equal("/news/1.html", page.Tables[0].Rows[0]["URLPath"]);
            Assert.Equal(1, Convert.ToInt32(page.Tables[1].Rows[0][0]));

            favorites.Delete(Convert.ToInt32(page.Tables[0].Rows[0]["Id"]));
            Assert.Equal(0, favorites.GetList(1, 10, where).Tables[0].Rows.Count);
        }

        [Fact]
        public void Log_AddsListsAndDeletesOldEntries()
        {
            string name = "l" + U();
            ILog log = new Sytavex.SQLServerDAL.Log();
            log.Add((LogType)2, name, 5, "login", "10.0.0.1", new DateTime(1990, 1, 1));
            int count;
            DataTable list = log.GetList((LogType)2, name, "1989-12-31", "1990-01-02", 1, 10, out count);
            Assert.Equal(1, count);
            Assert.Equal("login", list.Rows[0]["Description"]);
            Assert.Equal(0, log.GetList((LogType)3, name, "", "", 1, 10, out count).Rows.Count);

            log.Delete(new DateTime(1990, 1, 2));
            Assert.Equal(0, log.GetList((LogType)0, name, "", "", 1, 10, out count).Rows.Count);
        }

        [Fact]
        public void Card_AddsReadsUpdatesPagesAndDeletes()
        {
            string account = "c" + U();
            ICard cards = new Sytavex.SQLServerDAL.Card();
            M_Card card = new M_Card { Type = CardType.SuperUser, Account = account, Password = "p1", Flag = true, Limit = 30, CreateDate = new DateTime(2024, 6, 7) };
            string id = cards.Add(card);
            M_Card read = cards.GetCard(account);
            Assert.Equal(id, read.Id.ToString());
            Assert.Equal(CardType.SuperUser, read.Type);
            Assert.True(read.Flag);

            read.Password = "p2";
            read.AdminName = "root";
            cards.Update(read);
            Assert.Equal("root", cards.GetCard(account).AdminName);
            DataSet page = cards.GetCards(10, 1, "Account = '" + account + "'");
            Assert.Equal("p2", page.Tables[0].Rows[0]["Password"]);
            Assert.Equal(1, page.Tables[1].Rows[0]["PageCount"]);

            cards.Delete(account);
            Assert.Null(cards.GetCard(account));
        }

        [Fact]
        public void Card_RefusesATakenAccount()
        {
            string account = "c" + U();
            ICard cards = new Sytavex.SQLServerDAL.Card();
            Assert.NotEqual("", cards.Add(new M_Card { Account = account, Password = "p", CreateDate = DateTime.Now }));
            Assert.Equal("", cards.Add(new M_Card { Account = account, Password = "q", CreateDate = DateTime.Now }));
            Assert.Equal("p", cards.GetCard(account).Password);
            cards.Delete(account);
        }

        [Fact]
        public void Enterprise_AddsReadsUpdatesPagesAndDeletes()
        {
            int user = Rnd.Next(100000, int.MaxValue);
            IEnterprise pages = new Sytavex.SQLServerDAL.Enterprise();
            pages.AddEnterPrise(new M_Enterprise { UserId = user, Title = "Acme", Word = "we make things", PageId = 1 });
            int count = 0;
            int id = Convert.ToInt32(pages.GetEnterpriseByUserId(user, 1, 10, ref count).Rows[0]["ID"]);
            Assert.Equal(1, count);
            M_Enterprise page = pages.GetEnterpriseById(id, user);
            Assert.Equal("Acme", page.Title);

            page.UserId = user;
            page.Word = "we mend things";
            pages.UpdateEnterPrise(page);
            Assert.Equal("we mend things", pages.GetEnterpriseById(id, user).Word);
            pages.DeleteEnterprise(id.ToString(), user);
            Assert.Null(pages.GetEnterpriseById(id, user));
        }

        [Fact]
        public void Anomaly_AddsChecksPagesAndDeletes()
        {
            int channel = Rnd.Next(100000, int.MaxValue);
            IAnomaly anomalies = new Sytavex.SQLServerDAL.Anomaly();
            Assert.True(anomalies.Add(new M_Anomaly { ChannelId = channel, InfoId = 9, Note = "broken link", Url = "/x.html" }));
            Assert.True(anomalies.CheckHas(channel, 9));
            int count = 0;
            DataTable list = anomalies.GetList(channel, 1, 10, ref count);
            Assert.Equal(1, count);

            anomalies.Delete(Convert.ToInt32(list.Rows[0]["Id"]));
            Assert.False(anomalies.CheckHas(channel, 9));
            Assert.Null(anomalies.GetList(channel, 1, 10, ref count));
        }
    }
}
