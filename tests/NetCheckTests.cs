using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Sytavex.DALFactory;
using Sytavex.Model;
using Xunit;

namespace Sytavex.Tests
{
    /// <summary>
    /// The NetCheck site (the NetCheck folder) served on 127.0.0.1 by the web server's stand-in, as
    /// scripts/netcheck.sh serves it.
    /// </summary>
    public class NetCheckSite : IDisposable
    {
        private readonly Process server;
        public readonly string Url;

        public NetCheckSite()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "NetCheck", "NetCheck.aspx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = Process.Start(new ProcessStartInfo("mono", Path.Combine(dir, "stubs/WebHost/bin/Debug/net48/WebHost.exe") + " " + Path.Combine(dir, "NetCheck") + " " + port) { UseShellExecute = false });
            Url = "http://127.0.0.1:" + port + "/NetCheck.aspx";
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public HttpWebResponse Get(string cookie)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.AllowAutoRedirect = false;
            request.Timeout = 120000;
            if (cookie != null)
            {
                request.Headers.Add("Cookie", cookie);
            }
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    public class NetCheckTests : IClassFixture<NetCheckSite>
    {
        private readonly NetCheckSite site;

        public NetCheckTests(NetCheckSite site)
        {
            this.site = site;
        }

        [Fact]
        public void NetCheck_SendsARequestWithoutAValidLoginToTheLoginPage()
        {
            foreach (string cookie in new[] { null, "AdminLogin=LoginName=nobody" + Guid.NewGuid().ToString("N").Substring(0, 9) + "&LoginPwd=x&LoginCount=1" })
            {
                using (HttpWebResponse response = site.Get(cookie))
                {
                    Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                    Assert.Equal("/Login.aspx", response.Headers["Location"]);
                }
            }
        }

        [Fact]
        public void NetCheck_LetsALoggedInAdministratorOnToThePage()
        {
            IAdmin admins = new Sytavex.SQLServerDAL.Admin();
            M_Admin admin = new M_Admin { LoginName = "nc" + Guid.NewGuid().ToString("N").Substring(0, 9), LoginPwd = "Pw1", State = true };
            Assert.True(admins.Add(admin));
            // what a login does: it counts the login, and the cookie carries the count
            admin.LoginDate = DateTime.Now;
            admin.LoginCount = 1;
            admin.LoginIP = "127.0.0.1";
            admins.UpdateState(admin);
            int id = admins.GetModel(admin.LoginName, "Pw1").ID;
            try
            {
                using (HttpWebResponse response = site.Get("AdminLogin=LoginName=" + admin.LoginName + "&LoginPwd=Pw1&LoginCount=1"))
                {
                    // past the login check the page reads server variables through hidden strings and stops there
                    Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                    Assert.Null(response.Headers["Location"]);
                    Assert.Contains("at NetCheck.NetCheck.local ()", new StreamReader(response.GetResponseStream()).ReadToEnd());
                }
            }
            finally
            {
                admins.Delete(id);
            }
        }
    }
}
