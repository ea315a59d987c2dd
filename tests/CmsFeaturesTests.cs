using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;
using Sytavex.Model;
using Xunit;

namespace Sytavex.Tests
{
    public class CmsFeaturesTests
    {
        static readonly DateTime When = new DateTime(2024, 5, 1, 10, 0, 0);

        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        static int Id(DataTable table, string column)
        {
            Assert.Equal(1, table.Rows.Count);
            return Convert.ToInt32(table.Rows[0][column]);
        }

        [Fact]
        public void AdIsAddedListedReadUpdatedAndDeleted()
        {
            IAd dal = new Sytavex.SQLServerDAL.Ad();
            string name = Unique("ad");
            dal.Add(new M_Ad { Name = name, Url = "http://a/", AdCategoryid = 3, Content = "c", PubDate = When, Weight = 5, CreateAdminId = 1 });
            int id = Id(dal.GetList(10, 1, "Name='" + name + "'").Tables[0], "AdId");
            dal.Add(new M_Ad { Name = name, Url = "http://c/", AdCategoryid = 3, Content = "c", PubDate = When, Weight = 1, CreateAdminId = 1 });
            Assert.Equal(id, Id(dal.GetList(1, 2, "Name='" + name + "'").Tables[0], "AdId"));
            dal.Delete(Id(dal.GetList(1, 1, "Name='" + name + "'").Tables[0], "AdId"));

            M_Ad model = dal.GetModel(id);
            Assert.Equal(When, model.PubDate);
            Assert.Equal(5, model.Weight);
            model.Url = "http://b/";
            dal.Update(model);
            Assert.Equal("http://b/", dal.GetModel(id).Url);

            dal.Delete(id);
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void AdCategoryIsAddedListedReadUpdatedAndDeleted()
        {
            IAdCategory dal = new Sytavex.SQLServerDAL.AdCategory();
            string name = Unique("adc");
            dal.Add(new M_AdCategory { Name = name, Islock = 1, Description = "d", ChancelType = 2, WidthHeigth = "100*50" });
            int id = Id(dal.GetList(10, 1, "Name='" + name + "'").Tables[0], "AdCategoryId");
            dal.Add(new M_AdCategory { Name = name, Islock = 0, Description = "d", ChancelType = 1, WidthHeigth = "1*1" });
            Assert.Equal(id, Id(dal.GetList(1, 2, "Name='" + name + "'").Tables[0], "AdCategoryId"));
            dal.Delete(Id(dal.GetList(1, 1, "Name='" + name + "'").Tables[0], "AdCategoryId"));

            M_AdCategory model = dal.GetModel(id);
            Assert.Equal(2, model.ChancelType);
            Assert.Equal("100*50", model.WidthHeigth);
            model.Islock = 0;
            model.WidthHeigth = "200*50";
            dal.Update(model);
            Assert.Equal("200*50", dal.GetModel(id).WidthHeigth);

            dal.Delete(id);
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void LinkIsAddedListedReadUpdatedCheckedAndDeleted()
        {
            ILink dal = new Sytavex.SQLServerDAL.Link();
            string name = Unique("link");
            dal.Add(new M_Link { AdminId = 1, LinkName = name, LinkUrl = "http://l/", LinkLogo = "", LinkUrlCode = "", LinkTypeId = "1", LinkWeight = "1", LinkRemark = "", AddTime = When, SiteId = 0, Checks = false });
            int id = Id(dal.GetList(10, 1, "LinkName='" + name + "'").Tables[0], "LinkId");

            M_Link model = dal.GetModel(id);
            Assert.Equal("http://l/", model.LinkUrl);
            Assert.False(model.Checks);
            model.LinkRemark = "r";
            dal.Update(model);
            Assert.Equal("r", dal.GetModel(id).LinkRemark);

            dal.Set(id, 1);
            Assert.True(dal.GetModel(id).Checks);
            dal.Set(id, 2);
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void LabelCategoriesFormATreeAndDeletingOneDeletesItsSubCategories()
        {
            ILbCategory dal = new Sytavex.SQLServerDAL.LbCategory();
            string name = Unique("lbc");
            int parent = dal.Add(new M_LbCategory { LbCategoryName = name, ParentId = 0, MsterId = "m" });
            int child = dal.Add(new M_LbCategory { LbCategoryName = name + "-1", ParentId = parent, MsterId = "m" });
            Assert.Equal(name, dal.GetLabeCategoryIdData(parent).LbCategoryName);
            Assert.Equal(child, Id(dal.GetLabelCategoryList(parent), "LbCategoryId"));

            DataTable tree = dal.GetListItemLabelId();
            Assert.Equal(1, Convert.ToInt32(tree.Select("lbCategoryId=" + child)[0]["depth"]));
            dal.Update(new M_LbCategory { LbCategoryId = child, LbCategoryName = name + "-2", ParentId = parent, MsterId = "n" });
            Assert.Equal("n", dal.GetLabeCategoryIdData(child).MsterId);

            dal.Delete(parent);
            Assert.Null(dal.GetLabeCategoryIdData(parent));
            Assert.Null(dal.GetLabeCategoryIdData(child));
        }

        [Fact]
        public void NoticeIsInsertedShownUpdatedToggledAndDeleted()
        {
            INotice dal = new Sytavex.SQLServerDAL.Notice();
            string text = Unique("notice");
            int type = new Random().Next(100000, int.MaxValue);
            dal.Insert(new M_Notice { UserName = "admin", Title = text, lm_Text = "body", TypeId = type, Author = "a", DateAndTime = When, UserId = 1, Att = "f.txt", AttSavePath = When, AttSource = 0 });
            int id = Id(dal.Manage(type), "NoticeId");
            Assert.Equal(id, Id(dal.GetList(1, 10, "TypeId=" + type).Tables[0], "NoticeId"));
            Assert.Equal(1, dal.GetTop(1).Rows.Count);

            M_Notice model = dal.Show(id);
            Assert.Equal(text, model.Title);
            Assert.Equal("body", model.lm_Text);
            Assert.Equal("f.txt", model.Att);
            model.UserName = "editor";
            model.lm_Text = "changed";
            model.DateAndTime = model.AttSavePath = When;
            dal.Update(model);
            Assert.Equal("editor", dal.Show(id).UserName);
            Assert.Equal(text, dal.Show(id).Title);
            Assert.Equal("changed", dal.Show(id).lm_Text);

            dal.UpdateIsState(id);
            Assert.Equal("true", dal.Show(id).IsState);
            dal.UpdateIsState(id);
            Assert.Equal("false", dal.Show(id).IsState);

            dal.Del(id);
            Assert.Null(dal.Show(id));
        }

        [Fact]
        public void FeedBackIsAddedReadAnsweredCountedAndDeleted()
        {
            IFeedBack dal = new Sytavex.SQLServerDAL.FeedBack();
            string mail = Unique("fb") + "@x";
            int author = new Random().Next(100000, int.MaxValue);
            dal.Add(new M_FeedBack { Content = "c", Email = mail, Author = author, InputTime = When, SendTime = When, ContactTel = "1" });
            int id = Id(dal.GetList(10, 1, "Email='" + mail + "'").Tables[0], "FeedBackId");
            Assert.Equal(id, Id(dal.GetReplyers(2, 0, author.ToString()), "FeedBackId"));

            dal.Add(new M_FeedBack { FeedBackId = id, Content = "c", Email = mail, IsReply = 1, ReplyContent = "answer", Author = author, InputTime = When, SendTime = When });
            DataRow row = dal.GetFeedBack(id).Tables[0].Rows[0];
            Assert.Equal("answer", row["ReplyContent"]);
            dal.UpdateState(id, 1, 1);
            Assert.Equal(1, Convert.ToInt32(dal.GetFeedBack(id).Tables[0].Rows[0]["IsChecked"]));
            Assert.True(Convert.ToInt32(dal.Count().Tables[0].Rows[0]["AllCount"]) >= 1);

            dal.Delete(id);
            Assert.Equal(0, dal.GetFeedBack(id).Tables[0].Rows.Count);
        }

        [Fact]
        public void WebMessageIsSentReadDeletedBySenderAndReceiverAndRemoved()
        {
            IWebMessage dal = new Sytavex.SQLServerDAL.WebMessage();
            string title = Unique("wm");
            dal.Insert(new M_WebMessage { ReceiverId = 2, ReceiverName = "r", Title = title, SendId = 1, SendName = "s", Content = "c", SendDate = When, ReadDate = When });
            int id = Id(dal.GetList(" where Title='" + title + "'"), "WMId");
            Assert.Equal(id, Id(dal.GetList(1, 10, "Title='" + title + "'").Tables[0], "WMId"));
            Assert.Equal("c", dal.Show(id, 2).Content);
            Assert.Equal(" Status=1 ", dal.GetDelType(id, 2));
            Assert.Equal(" DelStatus=1 ", dal.GetDelType(id, 1));

            dal.UpdateDel(id, 2, 4);                   // the receiver deletes it
            Assert.Equal(1, dal.Show(id, 2).Status);    // and, showing it, marks it read
            Assert.Equal(1, dal.Show(id, 1).ReadCount);
            dal.UpdateDel(id, 1, 2);
            Assert.Equal(1, dal.Show(id, 1).DelStatus);

            dal.Delete(id);
            Assert.Null(dal.Show(id, 1));
        }

        [Fact]
        public void VoteSubjectAndItemsAreAddedPagedReadUpdatedAndDeleted()
        {
            IVote dal = new Sytavex.SQLServerDAL.Vote();
            string title = Unique("vote");
            int subject = dal.AddSubject(new M_VoteSubject { ItemTitle = title, StartTime = When, EndTime = When.AddDays(7), IsMaxLimit = true, RecId = 1 });
            dal.AddVote(new M_Vote { SubjectId = subject, ItemTitle1 = "yes", ItemTitle2 = "no", ImageUrl = "", ImageUrl1 = "", ItemTitle3 = "", ItemTitle4 = "", ItemTitle5 = "", IsRel = true, OrderId1 = 2 });
            int vote = Id(dal.GetSubject(subject), "VoteId");

            M_Vote model = dal.GetVoteIdbyInfo(vote);
            Assert.True(model.IsRel);
            Assert.Equal(2, model.OrderId1);
            model.VoteId = vote;
            model.ItemTitle2 = "maybe";
            dal.UpdateVote(model);
            Assert.Equal("maybe", dal.GetVoteIdbyInfo(vote).ItemTitle2);

            dal.UpdateSubject(new M_VoteSubject { SubjectId = subject, ItemTitle = title + "!", StartTime = When, EndTime = When, IsMaxLimit = false, RecId = 1 });
            int total = 0;
            Assert.Equal(subject, Id(dal.GetSubjects(10, 1, "ItemTitle='" + title + "!'", ref total), "SubjectId"));
            Assert.Equal(1, total);
            Assert.Single(dal.GetAll().Select("SubjectId=" + subject));

            dal.Delete(subject);
            Assert.Empty(dal.GetAll().Select("SubjectId=" + subject));
        }

        [Fact]
        public void VoteCategoryIsAddedListedReadUpdatedAndDeleted()
        {
            IVoteCategory dal = new Sytavex.SQLServerDAL.VoteCategory();
            string name = Unique("vc");
            dal.Add(new M_VoteCategory { CategoryName = name });
            int id = Convert.ToInt32(dal.GetList().Select("CategoryName='" + name + "'")[0]["CategoryID"]);
            Assert.Equal(name, dal.GetCategory(id).CategoryName);
            dal.Update(new M_VoteCategory { CategoryID = id, CategoryName = name + "!" });
            Assert.Equal(name + "!", dal.GetCategory(id).CategoryName);

            dal.Delete(id);
            Assert.Null(dal.GetCategory(id));
        }

        [Fact]
        public void ReportIsAddedListedSetAndDeleted()
        {
            IReport dal = new Sytavex.SQLServerDAL.Report();
            string about = Unique("rep");
            dal.Add(new M_Report { MessageType = 1, InformationId = 7, ReportAbout = about, Message = "m", State = 0, Mark = "" });
            string where = "ReportAbout='" + about + "'";
            int id = Id(dal.GetList(1, 10, where).Tables[0], "ReportId");
            dal.SetStatus(id, 2);
            Assert.Equal(2, Convert.ToInt32(dal.GetList(1, 10, where).Tables[0].Rows[0]["State"]));

            dal.Delete(id);
            Assert.Equal(0, dal.GetList(1, 10, where).Tables[0].Rows.Count);
        }

        [Fact]
        public void SiteCountCountsVisitsAndGivesTheirShares()
        {
            ISiteCount dal = new Sytavex.SQLServerDAL.SiteCount();
            string key = Unique("d");
            dal.AddDayCount(key, "5");
            dal.AddDayCount(key, "5");
            dal.AddDayCount(key, "23");
            dal.AddDayCount(key, "23");
            DataTable day = dal.GetData("Day", key);
            Assert.Equal(24, day.Rows.Count);
            Assert.Equal(2, day.Rows[5]["v"]);
            Assert.Equal("50%", day.Rows[23]["p"]);

            dal.AddWeekCount(key, "0");
            dal.AddMonthCount(key, "31");
            dal.AddYearCount(key, "12");
            Assert.Equal(1, dal.GetData("Week", key).Rows[0]["v"]);
            Assert.Equal("100%", dal.GetData("Month", key).Rows[30]["p"]);
            Assert.Equal(12, dal.GetData("Year", key).Rows.Count);
            Assert.Equal(0, dal.GetData("Year", Unique("none")).Rows.Count);
        }

        [Fact]
        public void SuperiorIsAddedListedReadUpdatedAndDeleted()
        {
            ISuperior dal = new Sytavex.SQLServerDAL.Superior();
            string name = Unique("sup");
            dal.Add(new M_Superior { Opername = name, Remarks = "r", Psw = "p1" });
            int id = Convert.ToInt32(dal.GetList().Select("Opername='" + name + "'")[0]["id"]);
            Assert.Equal("p1", dal.GetIdBySuperior(id).EndCode);
            dal.Update(new M_Superior { id = id, Opername = name, Remarks = "r", Psw = "p2" });
            Assert.Equal("p2", dal.GetIdBySuperior(id).EndCode);

            dal.Delete(id);
            Assert.Null(dal.GetIdBySuperior(id));
        }

        [Fact]
        public void PlanAssignmentIsAddedReadUpdatedPagedAndDeleted()
        {
            IPlanAssignMent dal = new Sytavex.SQLServerDAL.PlanAssignMent();
            int id = dal.Add(new M_PlanAssignMent { ADescription = "a", CareerLevel = 2, DateFrom = "x", Description = "d", PlanBeginDate = When, PlanEndDate = When.AddDays(1) });
            M_PlanAssignMent model = dal.GetModel(id);
            Assert.Equal(When.AddDays(1), model.PlanEndDate);
            model.Id = id;
            model.CareerLevel = 3;
            dal.Update(model);
            Assert.Equal(3, dal.GetModel(id).CareerLevel);
            Assert.Equal(id, Convert.ToInt32(dal.GetList(1, 1).Tables[0].Rows[0]["Id"]));

            dal.Delete(id);
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void DictionaryEntryIsAddedReadUpdatedListedAndDeleted()
        {
            IDictionary dal = new Sytavex.SQLServerDAL.Dictionary();
            string name = Unique("dic");
            int id = dal.Add(new M_Dictionary { DicName = name, ParentId = 0, Attribute = 1 });
            Assert.Equal(name, dal.GetModel(id).DicName);
            Assert.Equal(1, dal.Update(new M_Dictionary { Id = id, DicName = name, ParentId = 0, Attribute = 2 }));
            Assert.Equal(2, dal.GetModel(id).Attribute);
            Assert.Equal(id, Id(dal.GetList(10, 1, "DicName='" + name + "'").Tables[0], "ID"));

            Assert.Equal(1, dal.Delete(id));
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void CommonFindsDuplicatesAndFailsWhenTheCheckFails()
        {
            ICommon dal = (ICommon)typeof(Sytavex.SQLServerDAL.Ad).Assembly.CreateInstance("Sytavex.SQLServerDAL.CmsCommon");
            string name = Unique("dup");
            new Sytavex.SQLServerDAL.Superior().Add(new M_Superior { Opername = name, Remarks = "", Psw = "" });
            int id = Convert.ToInt32(new Sytavex.SQLServerDAL.Superior().GetList().Select("Opername='" + name + "'")[0]["id"]);

            Assert.True(dal.CheckHas(name, "Opername", "Superior"));
            Assert.False(dal.CheckHas(name + "?", "Opername", "Superior"));
            Assert.True(dal.CheckHas(name, "Opername", "Superior", (string)null));
            Assert.False(dal.CheckHas(name, "Opername", "Superior", id.ToString(), "id"));
            Assert.True(dal.CheckHas(name, "Opername", "Superior", (id + 1).ToString(), "id"));

            Assert.Throws<SqlException>(() => dal.CheckHas(name, "Opername", "NoSuchTable"));
            Assert.Throws<SqlException>(() => dal.CheckHas(name, "Opername", "NoSuchTable", "1", "id"));
            Assert.Throws<SqlException>(() => dal.CheckHas(name, "Opername", "NoSuchTable", (string)null));
            new Sytavex.SQLServerDAL.Superior().Delete(id);
        }

        [Fact]
        public void BbsUserIsAddedFoundAndGivenANewPassword()
        {
            IBbs dal = new Sytavex.SQLServerDAL.Bbs();
            string name = Unique("bbs");
            dal.AddDntUser(name, "pw1", name + "@x");
            DataRow user = dal.GetBbsUser(name, "pw1");
            Assert.Equal(name + "@x", user["Email"]);
            Assert.Single(Sytavex.Conn.SQLServerBbs.SqlHelperBbs.ExecuteTable(Sytavex.Conn.SQLServerBbs.SqlHelperBbs.ConnectionStringCms, CommandType.Text,
                "select Activation from bt_memberprofiles where UserID=@id", new SqlParameter("@id", user["UserID"])).Rows);

            dal.UpdateDntPassWord(name, "pw2");
            Assert.Null(dal.GetBbsUser(name, "pw1"));
            Assert.NotNull(dal.GetBbsUser(name, "pw2"));
        }
    }
}
