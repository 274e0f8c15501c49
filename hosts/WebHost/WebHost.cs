// Web site server: serves a site folder through ASP.NET (System.Web hosting) with HttpListener, as
// `xsp4 --address A --port N --root DIR` would; Debian's xsp4 does not start under Mono 6.8.
// Usage: mono WebHost.exe --address 127.0.0.1 --port 8080 --root site   (WebHost.exe must also be in site/bin)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var options = new Dictionary<string, string> { { "--address", "" }, { "--port", "8080" }, { "--root", "." } };
            for (int i = 0; i + 1 < args.Length; i += 2) options[args[i]] = args[i + 1];
            if (options["--address"] == "") throw new ArgumentException("--address is required");
            string root = Path.GetFullPath(options["--root"]);
            string prefix = "http://" + options["--address"] + ":" + options["--port"] + "/";
            while (true)
            {
                // ASP.NET unloads the site's domain when its files change or after many page
                // compilations; the site is then served from a new domain, as a web server does.
                var unloaded = new Unloaded();
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
                host.Start(prefix, unloaded);
                Console.WriteLine("Serving " + root + " at " + prefix);
                unloaded.Signal.WaitOne();
            }
        }
    }

    /// <summary>Set from the site's domain when it unloads.</summary>
    public class Unloaded : MarshalByRefObject
    {
        public readonly ManualResetEvent Signal = new ManualResetEvent(false);

        public override object InitializeLifetimeService() { return null; }

        public void Set() { Signal.Set(); }
    }

    /// <summary>Lives in the site's application domain and hands each request to HttpRuntime.</summary>
    public class Host : MarshalByRefObject
    {
        HttpListener listener;

        public override object InitializeLifetimeService() { return null; }

        public void Start(string prefix, Unloaded unloaded)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => { listener.Close(); unloaded.Set(); };
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }  // closed as the domain unloads
                    ThreadPool.QueueUserWorkItem(_ => HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)));
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>One request from HttpListener, as ASP.NET reads and answers it.</summary>
    class ListenerWorkerRequest : SimpleWorkerRequest
    {
        readonly HttpListenerContext context;
        readonly byte[] body;
        readonly string path;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), new StringWriter())
        {
            this.context = context;
            var buffer = new MemoryStream();
            context.Request.InputStream.CopyTo(buffer);
            body = buffer.ToArray();
            path = InSiteCase(context.Request.Url.AbsolutePath);
        }

        // The site was made for a Windows server, where a path names its file in any case (the menu's
        // links are upper-cased): a path that names no file or folder as written is read in the case
        // of the folders and file it names (pages that are only handlers match in any case already).
        string InSiteCase(string requested)
        {
            string folder = GetAppPathTranslated(), inCase = "";
            string[] names = requested.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (File.Exists(System.IO.Path.Combine(folder, requested.TrimStart('/'))) || Directory.Exists(System.IO.Path.Combine(folder, requested.TrimStart('/'))))
                return requested;
            for (int i = 0; i < names.Length; i++)
            {
                if (!Directory.Exists(folder)) return inCase + "/" + string.Join("/", names, i, names.Length - i);  // path info after a page
                string found = null;
                foreach (string entry in Directory.EnumerateFileSystemEntries(folder))
                    if (string.Equals(System.IO.Path.GetFileName(entry), names[i], StringComparison.OrdinalIgnoreCase)) found = entry;
                if (found == null) return requested;
                folder = found;
                inCase += "/" + System.IO.Path.GetFileName(found);
            }
            return inCase;
        }

        // The page's path in its folder, and what follows the page's name (page methods: Home.aspx/DeleteSession);
        // SimpleWorkerRequest itself would take everything after the first '/' as path info.
        string Path { get { return path; } }
        int PageEnd { get { int dot = Path.IndexOf('.'); int end = dot < 0 ? -1 : Path.IndexOf('/', dot); return end < 0 ? Path.Length : end; } }
        public override string GetUriPath() { return Path; }
        public override string GetFilePath() { return Path.Substring(0, PageEnd); }
        public override string GetPathInfo() { return Path.Substring(PageEnd); }
        public override string GetFilePathTranslated() { return System.IO.Path.Combine(GetAppPathTranslated(), GetFilePath().TrimStart('/')); }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + context.Request.ProtocolVersion; }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var headers = new List<string[]>();
            foreach (string name in context.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0) headers.Add(new[] { name, context.Request.Headers[name] });
            return headers.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name == "Content-Length") return;
            if (name == "Content-Type") context.Response.ContentType = value;
            else context.Response.Headers.Add(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { context.Response.OutputStream.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                SendResponseFromMemory(buffer, read);
            }
        }

        public override void FlushResponse(bool finalFlush) { if (finalFlush) context.Response.OutputStream.Flush(); }
        public override void EndOfRequest() { context.Response.Close(); }
    }
}
