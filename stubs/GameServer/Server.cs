// Stand-in for the game's server, which is gone: answers the program's requests for every host it calls
// (PROTOCOL.md), from the world kept in memory. Start: GameServer.exe PORT [world.xml]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace GameServer
{
    public partial class Server
    {
        private readonly HttpListener listener = new HttpListener();

        private string worldFile;

        public World World { get; private set; }

        public static void Main(string[] args)
        {
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.xml");
            Start(int.Parse(args[0]), file);
            Console.WriteLine("GameServer listening on port " + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>Listens on the port for proxy-style requests to any host, on a thread of its own.</summary>
        public static Server Start(int port, string worldFile)
        {
            Server server = new Server { worldFile = worldFile };
            server.Reset();
            server.listener.Prefixes.Add("http://*:" + port + "/");
            server.listener.Start();
            System.Threading.Thread thread = new System.Threading.Thread(server.Serve) { IsBackground = true };
            thread.Start();
            return server;
        }

        /// <summary>Reads the world file again: the state as it was at start.</summary>
        public void Reset()
        {
            lock (this)
            {
                World = World.Load(worldFile);
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    // Loopback only: the listener takes any host name, so it refuses other machines here.
                    if (!IPAddress.IsLoopback(context.Request.RemoteEndPoint.Address))
                    {
                        context.Response.StatusCode = 403;
                    }
                    else
                    {
                        lock (this)
                        {
                            Answer(context);
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>The account whose session cookie the request carries, or null.</summary>
        private Account Session(HttpListenerRequest request)
        {
            string cookies = request.Headers["Cookie"] ?? "";
            return World.Accounts.Values.FirstOrDefault(a => cookies.Split(';').Any(c => c.Trim() == a.Cookie));
        }

        private static void Send(HttpListenerResponse response, string text, string type = "text/xml; charset=utf-8")
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = type;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            Account account = Session(request);
            if (path == "/pvz/amf/")
            {
                byte[] data;
                using (MemoryStream body = new MemoryStream())
                {
                    request.InputStream.CopyTo(body);
                    data = body.ToArray();
                }
                string target;
                object[] args = Amf.ReadRequest(data, out target);
                object reply = account == null ? Error("登陆超时") : Call(account, target, args);
                byte[] bytes = Amf.WriteReply(reply);
                context.Response.ContentType = "application/x-amf";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                return;
            }
            if (path.StartsWith("/login/") || path.StartsWith("/openapi/") || path == "/pvz/index.php" || path.StartsWith("/event"))
            {
                Login(context, path);
                return;
            }
            if (account == null)
            {
                Send(context.Response, "<root><response><status>failure</status><msg>登陆超时</msg></response></root>");
                return;
            }
            Send(context.Response, Page(account, path, request.QueryString), path.Contains("medal") || path.Contains("ajax") ? "text/html; charset=utf-8" : "text/xml; charset=utf-8");
        }

        /// <summary>The login routes (PROTOCOL.md 1.6) and the event page: the account named by uid gets its session cookie.</summary>
        private void Login(HttpListenerContext context, string path)
        {
            string query = context.Request.Url.Query;
            if (context.Request.HttpMethod == "POST")
            {
                query += "&" + new StreamReader(context.Request.InputStream).ReadToEnd();
            }
            Match uid = Regex.Match(query, @"(?:uid|user_id)=(\d+)");
            Account account = uid.Success && World.Accounts.ContainsKey(long.Parse(uid.Groups[1].Value)) ? World.Accounts[long.Parse(uid.Groups[1].Value)] : Session(context.Request);
            if (account == null)
            {
                Send(context.Response, "<html>登陆超时</html>", "text/html; charset=utf-8");
                return;
            }
            context.Response.Headers.Add("Set-Cookie", account.Cookie + "; path=/");
            if (path == "/openapi/login.php")
            {
                Send(context.Response, "<a href=\"pvz/index.php?uid=" + account.Id + "\">", "text/html; charset=utf-8");
            }
            else if (path == "/event/ajax")
            {
                Send(context.Response, account.Once("ypoint") ? "{\"code\":\"1\"}" : "{\"code\":\"-1\"}", "application/json");
            }
            else if (path.StartsWith("/event"))
            {
                Send(context.Response, "<script>PVZ.ajax_url_qs = \"/event/ajax?uid=" + account.Id + "\";</script>", "text/html; charset=utf-8");
            }
            else
            {
                Send(context.Response, "<html>ok</html>", "text/html; charset=utf-8");
            }
        }

        private static object Error(string description)
        {
            return new Dictionary<string, object> { { "code", "error" }, { "description", description } };
        }
    }
}
