using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Sytavex.SubSite.DAL;
using Sytavex.SubSite.Model;
using Xunit;

namespace Sytavex.Tests
{
    public class SubSiteTests
    {
        const string SiteDb = "sytavex_site";

        static M_SubSite NewSite()
        {
            // the sub-site's database: the host's server and login (tests/App.config), another database
            SqlConnectionStringBuilder host = new SqlConnectionStringBuilder(SqlHelper.ConnectionStringCms);
            string en = "ss" + Guid.NewGuid().ToString("N").Substring(0, 12);
            return new M_SubSite { Name = "site " + en, EnName = en, DbServer = host.DataSource, DbUid = host.UserID, DbPwd = host.Password,
                DbName = SiteDb, Sort = 3, Permision = "1,2", Status = 1, AddTime = new DateTime(2024, 5, 1, 10, 0, 0), OpenTime = "2024-05-01" };
        }

        [Fact]
        public void SubSiteIsAddedReadListedUpdatedAndDeleted()
        {
            ISubSite dal = new Sytavex.SubSite.SQLServer.SubSite();
            M_SubSite site = NewSite();
            int id = dal.Add(site);
            Assert.True(id > 0);

            M_SubSite model = dal.GetModel(id);
            Assert.Equal(site.EnName, model.EnName);
            Assert.Equal(SiteDb, model.DbName);
            Assert.Equal(site.AddTime, model.AddTime);
            Assert.Equal(id, dal.GetModel(site.EnName).Id);
            DataTable page = dal.GetList(10, 1, "Id = " + id).Tables[0];
            Assert.Equal(site.Name, page.Rows[0]["Name"]);
            Assert.Equal(1, page.Rows.Count);
            Assert.Single(dal.GetSubSiteInfo().Select("Id = " + id));

            model.Permision = "1,2,5";
            model.IsCreateModel = true;
            dal.Update(model);
            Assert.True(dal.GetModel(id).IsCreateModel);
            Assert.Equal("1,2,5", dal.GetPermision(id));

            dal.Delete(id, Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms);
            Assert.Null(dal.GetModel(id));
            Assert.Null(dal.GetModel(site.EnName));
        }

        [Fact]
        public void LabelContentWithSiteIdLandsInTheSitesDatabase()
        {
            ISubSite dal = new Sytavex.SubSite.SQLServer.SubSite();
            int id = dal.Add(NewSite());
            string name = "lbl" + Guid.NewGuid().ToString("N").Substring(0, 12);
            new Sytavex.SQLServerDAL.LabelContent().Add(new Sytavex.Model.M_LabelContent { Name = name, Description = "d", Type = 1, LabelCategoryId = 1, Content = "c" }, id);

            SqlConnectionStringBuilder siteConn = new SqlConnectionStringBuilder(SqlHelper.ConnectionStringCms) { InitialCatalog = SiteDb };
            SqlParameter byName = new SqlParameter("@n", name);
            Assert.Equal(1, SqlHelper.ExecuteDataTable(siteConn.ConnectionString, CommandType.Text, "SELECT Id FROM LabelContent WHERE Name = @n", byName).Rows.Count);
            Assert.Equal(0, Db.Query("SELECT Id FROM LabelContent WHERE Name = @n", new SqlParameter("@n", name)).Rows.Count);

            SqlHelper.ExecuteNonQuery(siteConn.ConnectionString, CommandType.Text, "DELETE FROM LabelContent WHERE Name = @n", new SqlParameter("@n", name));
            dal.Delete(id, Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms);
        }
    }
}
