// Runs pages the way ASP.NET does, in-process: an ASP.NET application domain is made with
// System.Web.Hosting.ApplicationHost (its bin holds a copy of the test output), and in it a Page
// is processed through an HttpContext built on a SimpleWorkerRequest (a POST with a form body for
// a postback). Test code that touches pages runs in that domain: AspNetHost.Run calls a static
// method of the test assembly there and hands back its (serializable) result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;

namespace LWWeb.Tests
{
    public static class AspNetHost
    {
        private static readonly object _lock = new object();
        private static AspNetRunner _runner;

        /// <summary>Calls the static method type.method(args) inside the ASP.NET application domain.</summary>
        public static object Run(Type type, string method, params object[] args)
        {
            lock (_lock)
            {
                if (_runner == null)
                    _runner = CreateRunner();
                return _runner.Invoke(type.AssemblyQualifiedName, method, args);
            }
        }

        private static AspNetRunner CreateRunner()
        {
            // The bin of the application is a copy of the test output (the original folder, not a
            // shadow copy), so the new domain loads the same assemblies.
            string source = Path.GetDirectoryName(new Uri(typeof(AspNetHost).Assembly.CodeBase).LocalPath);
            string root = Path.Combine(Path.GetTempPath(), "lwweb-aspnet-" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
            return (AspNetRunner)ApplicationHost.CreateApplicationHost(typeof(AspNetRunner), "/", root);
        }

        /// <summary>
        /// Processes the page as the request for /page (a GET, or a POST of formBody when given) and
        /// returns the response text. Call it inside the ASP.NET domain.
        /// </summary>
        public static string ProcessPage(IHttpHandler page, string formBody)
        {
            StringWriter output = new StringWriter();
            FormWorkerRequest request = new FormWorkerRequest("page.aspx", string.Empty, formBody, output);
            HttpContext context = new HttpContext(request);
            HttpContext previous = HttpContext.Current;
            HttpContext.Current = context;
            try
            {
                page.ProcessRequest(context);
                context.Response.Flush();
            }
            finally
            {
                HttpContext.Current = previous;
            }
            return output.ToString();
        }

        /// <summary>
        /// Writes a page file (markup with inline code) into the application and requests it
        /// through HttpRuntime, which parses and compiles it as for any site; returns the response
        /// text. Call it inside the ASP.NET domain.
        /// </summary>
        public static string ProcessFile(string fileName, string content)
        {
            File.WriteAllText(Path.Combine(HttpRuntime.AppDomainAppPath, fileName), content);
            StringWriter output = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(fileName, string.Empty, output));
            return output.ToString();
        }

        /// <summary>The value of a hidden input of the response, by name.</summary>
        public static string HiddenField(string html, string name)
        {
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                if (input.Value.IndexOf("name=\"" + name + "\"", StringComparison.Ordinal) < 0)
                    continue;
                Match value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                return value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : string.Empty;
            }
            return null;
        }

        /// <summary>
        /// The form a browser posts back from the response: its hidden fields (view state ...) with
        /// the given fields set.
        /// </summary>
        public static string PostBody(string html, IDictionary<string, string> fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]*)\"");
                if (!name.Success)
                    continue;
                Match value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                form[name.Groups[1].Value] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : string.Empty;
            }
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in form)
            {
                if (body.Length > 0)
                    body.Append('&');
                body.Append(HttpUtility.UrlEncode(field.Key)).Append('=').Append(HttpUtility.UrlEncode(field.Value));
            }
            return body.ToString();
        }
    }

    /// <summary>Lives in the ASP.NET domain and runs the test code there.</summary>
    public class AspNetRunner : MarshalByRefObject
    {
        public object Invoke(string typeName, string method, object[] args)
        {
            try
            {
                MethodInfo target = Type.GetType(typeName, true).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                return target.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                // Exceptions go back as text: their types need not load in the caller's domain.
                throw new InvalidOperationException(ex.InnerException.ToString());
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>A SimpleWorkerRequest that can carry a posted form.</summary>
    internal class FormWorkerRequest : SimpleWorkerRequest
    {
        private readonly byte[] _body;

        public FormWorkerRequest(string page, string query, string formBody, TextWriter output)
            : base(page, query, output)
        {
            _body = formBody == null ? null : Encoding.UTF8.GetBytes(formBody);
        }

        public override string GetHttpVerbName()
        {
            return _body == null ? "GET" : "POST";
        }

        public override string GetKnownRequestHeader(int index)
        {
            if (_body != null && index == HeaderContentType)
                return "application/x-www-form-urlencoded";
            if (_body != null && index == HeaderContentLength)
                return _body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return _body;
        }

        public override int GetPreloadedEntityBodyLength()
        {
            return _body == null ? 0 : _body.Length;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }
    }
}
