/*
 * Runs the site outside IIS: Main creates an ASP.NET application domain over the site folder,
 * listens on the loopback address and hands each request to a thread-pool callback. Serve buffers
 * the request body and calls Worker.Process across the domain boundary. There a Request object
 * feeds verb, headers and body to HttpRuntime and records status and content type into a Reply,
 * while the page writes into memory. The serializable Reply is copied back and Serve writes it
 * out; response headers other than Content-Type are not carried over.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace AndroidSevice.Host
{
    /// <summary>
    /// 启动程序: 在站点目录上建立 ASP.NET 应用, 用 HttpListener 监听 127.0.0.1:端口,
    /// 每个请求交给 HttpRuntime 处理。用法: AndroidSevice.Host.exe 站点目录 端口
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AndroidSevice.Host.exe <site folder> <port>");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            int port = int.Parse(args[1]);
            // The current directory is process-wide, so relative file paths in both domains
            // resolve against the site folder.
            Directory.SetCurrentDirectory(folder);
            // Worker is created inside the new domain and only a proxy comes back; its assembly
            // has to be loadable from the site's bin folder or the GAC.
            Worker worker = (Worker)ApplicationHost.CreateApplicationHost(typeof(Worker), "/", folder);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                // context is declared inside the loop, so each queued callback keeps its own
                // request.
                ThreadPool.QueueUserWorkItem(_ => Serve(worker, context));
            }
        }

        private static void Serve(Worker worker, HttpListenerContext context)
        {
            try
            {
                byte[] body;
                using (MemoryStream input = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(input);
                    body = input.ToArray();
                }
                Uri url = context.Request.Url;
                // For a request to /AndroidSevice.ashx?class=X the page is AndroidSevice.ashx and
                // the query class=X, both relative to the application root.
                Reply reply = worker.Process(context.Request.HttpMethod, url.AbsolutePath.TrimStart('/'), url.Query.TrimStart('?'),
                    context.Request.ContentType, body);
                context.Response.StatusCode = reply.Status;
                if (reply.ContentType != null) context.Response.ContentType = reply.ContentType;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }
    }

    [Serializable]
    public class Reply
    {
        public int Status = 200;
        public string ContentType;
        public byte[] Body;
    }

    /// <summary>在 ASP.NET 应用域中运行的请求处理者</summary>
    public class Worker : MarshalByRefObject
    {
        /// <summary>
        /// A null lease keeps the Worker alive for the life of the process; under the default
        /// remoting lease an idle Worker would be released and Main's proxy would fail.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Reply Process(string verb, string page, string query, string contentType, byte[] body)
        {
            Reply reply = new Reply();
            MemoryStream output = new MemoryStream();
            // UTF8Encoding(false) writes no byte-order mark, so the reply body starts with the
            // page's first character.
            using (StreamWriter writer = new StreamWriter(output, new UTF8Encoding(false)))
            {
                HttpRuntime.ProcessRequest(new Request(page, query, writer, verb, contentType, body, reply));
                writer.Flush();
                reply.Body = output.ToArray();
            }
            return reply;
        }
    }

    /// <summary>带请求方法与请求体的 SimpleWorkerRequest</summary>
    internal class Request : SimpleWorkerRequest
    {
        private readonly string verb;
        private readonly string contentType;
        private readonly byte[] body;
        private readonly Reply reply;

        public Request(string page, string query, TextWriter output, string verb, string contentType, byte[] body, Reply reply)
            : base(page, query, output)
        {
            this.verb = verb;
            this.contentType = contentType;
            this.body = body;
            this.reply = reply;
        }

        /// <summary>
        /// SimpleWorkerRequest reports every request as GET and carries no body; these overrides
        /// give HttpRuntime the real verb, Content-Type, length and body, so POST form fields reach
        /// Request.Params.
        /// </summary>
        public override string GetHttpVerbName()
        {
            return verb;
        }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType) return contentType;
            if (index == HeaderContentLength) return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            reply.Status = statusCode;
            base.SendStatus(statusCode, statusDescription);
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentType) reply.ContentType = value;
            base.SendKnownResponseHeader(index, value);
        }
    }
}
