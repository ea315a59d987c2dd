// Stand-in for the web server xsp4. Debian's xsp4 4.2 does not start on Mono 6.8 (it names TLS types
// that Mono 6.8's Mono.Security no longer has), so this plain host serves an ASP.NET site folder on
// 127.0.0.1 the way xsp4 would: an HttpListener takes each request and ASP.NET's own HttpRuntime runs
// it in the site's application domain. Usage: mono WebHost.exe SITE_FOLDER PORT; Ctrl+C stops it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Hosting;

public class WebHost : MarshalByRefObject
{
    private static void Main(string[] args)
    {
        string root = Path.GetFullPath(args[0]);
        // ASP.NET loads the host class from the site's bin/, as it does the site's own classes.
        string self = typeof(WebHost).Assembly.Location;
        File.Copy(self, Path.Combine(root, "bin", Path.GetFileName(self)), true);
        WebHost host = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", root);

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
        listener.Start();
        Console.WriteLine("serving " + root + " on http://127.0.0.1:" + args[1] + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string[] response = host.Process(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), context.Request.Headers["Cookie"]);
            context.Response.StatusCode = int.Parse(response[0]);
            foreach (string header in response[1].Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = header.IndexOf(':');
                string name = header.Substring(0, colon);
                if (name != "Content-Length" && name != "Transfer-Encoding")
                {
                    context.Response.AddHeader(name, header.Substring(colon + 2));
                }
            }
            byte[] body = Encoding.UTF8.GetBytes(response[2]);
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// Runs one request in the site's domain: status, headers (one a line) and body.
    /// </summary>
    public string[] Process(string page, string query, string cookie)
    {
        StringWriter body = new StringWriter();
        Request request = new Request(page, query, cookie, body);
        HttpRuntime.ProcessRequest(request);
        request.Done.WaitOne();
        return new string[] { request.Status.ToString(), request.Headers.ToString(), body.ToString() };
    }

    public override object InitializeLifetimeService()
    {
        return null;
    }

    private class Request : SimpleWorkerRequest
    {
        private readonly string cookie;
        public int Status = 200;
        public readonly StringBuilder Headers = new StringBuilder();
        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);

        public Request(string page, string query, string cookie, TextWriter body) : base(page, query, body)
        {
            this.cookie = cookie;
        }

        public override string GetKnownRequestHeader(int index)
        {
            return index == HeaderCookie ? cookie : base.GetKnownRequestHeader(index);
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Status = statusCode;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Headers.Append(GetKnownResponseHeaderName(index) + ": " + value + "\n");
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Headers.Append(name + ": " + value + "\n");
        }

        public override void EndOfRequest()
        {
            Done.Set();
        }
    }
}
