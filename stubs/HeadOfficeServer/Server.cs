// Stand-in for the head-office API server that CybeLix calls (the real one can't be had).
// It serves, on 127.0.0.1, the endpoints the program reaches (Endpoints.cs), over the store in
// Store.cs. Every reply is CybeLix's envelope {Code, Message, Data}: 10 is success; a bad sign
// is 20, a missing record 30, an unknown endpoint 40, a refused or failed request 50.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using CybeLix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HeadOfficeServer
{
    public class ApiException : Exception
    {
        public int Code { get; private set; }

        public ApiException(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    /// <summary>One request: its GET parameters (as signed) or its JSON body.</summary>
    public class Call
    {
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public JToken Body;
        public string Authorization;

        public string Q(string name)
        {
            string value;
            if (!Query.TryGetValue(name, out value))
            {
                throw new ApiException(50, "missing parameter " + name);
            }
            return value;
        }

        public T Read<T>()
        {
            T value = Body == null ? default(T) : Body.ToObject<T>();
            if (value == null)
            {
                throw new ApiException(50, "missing request body");
            }
            return value;
        }
    }

    public partial class Server : IDisposable
    {
        public const int DefaultPort = 18080;

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<Call, object>> routes = new Dictionary<string, Func<Call, object>>();
        private Thread loop;

        public Store Store { get; private set; }
        public string BaseAddress { get; private set; }
        /// <summary>Put in front of the text the Sys and Supplier GETs sign, as KMConfig.KEY_SECRET is.</summary>
        public string KeySecret = "";
        public string ClientVersion = "V20.25.13.20220530";
        public string SqlVersion = "V10.2022.05.30.01";

        /// <summary>Loads the seed (HeadOfficeSeed.sql beside this assembly unless given).</summary>
        public Server(int port, string seedFile = null)
        {
            Store = new Store(seedFile ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "HeadOfficeSeed.sql"));
            BaseAddress = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseAddress + "/");
            Register();
        }

        private void Get(string path, Func<Call, object> handler) { routes["GET " + path] = handler; }

        private void Post(string path, Func<Call, object> handler) { routes["POST " + path] = handler; }

        public void Start()
        {
            listener.Start();
            loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; }
                    try { Handle(ctx); }
                    catch (Exception) { }
                }
            }) { IsBackground = true };
            loop.Start();
        }

        private void Handle(HttpListenerContext ctx)
        {
            string raw = ctx.Request.RawUrl;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            string route = ctx.Request.HttpMethod + " " + path;
            JObject reply = new JObject();
            try
            {
                Func<Call, object> handler;
                if (!routes.TryGetValue(route, out handler))
                {
                    throw new ApiException(40, "no such endpoint: " + route);
                }
                Call call = new Call { Authorization = ctx.Request.Headers["Authorization"] };
                if (ctx.Request.HttpMethod == "GET")
                {
                    ReadSignedQuery(path, q < 0 ? "" : raw.Substring(q + 1), call);
                }
                else
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    call.Body = body.Trim().Length == 0 ? null : JToken.Parse(body);
                }
                object data;
                lock (Store)
                    data = handler(call);
                reply["Code"] = 10;
                reply["Message"] = "";
                reply["Data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data);
            }
            catch (Exception ex)
            {
                // A failure leaves Data out, so bool or number replies still parse on the client.
                reply = new JObject { ["Code"] = ex is ApiException ? ((ApiException)ex).Code : 50, ["Message"] = ex.Message };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// The client signs the query text as written before "&amp;sign=" (raw values, in URL order);
        /// the wire carries each value percent-escaped, so the pairs are split first, each is
        /// unescaped, and the sign is checked on the unescaped pairs joined again.
        /// </summary>
        private void ReadSignedQuery(string path, string query, Call call)
        {
            int at = query.StartsWith("sign=") ? 0 : query.LastIndexOf("&sign=") + 1;
            if (!query.Substring(at).StartsWith("sign="))
            {
                throw new ApiException(20, "sign missing");
            }
            string[] pairs = query.Substring(0, Math.Max(at - 1, 0)).Split('&').Select(Uri.UnescapeDataString).ToArray();
            string text = string.Join("&", pairs);
            bool secret = path.StartsWith("/posapi/Sys/") || path.StartsWith("/posapi/Supplier/");
            if (!string.Equals(SignHelper.Sign((secret ? KeySecret : "") + text), query.Substring(at + 5), StringComparison.OrdinalIgnoreCase))
            {
                throw new ApiException(20, "sign check failed");
            }
            foreach (string pair in pairs.Where(p => p.Length > 0))
            {
                int eq = pair.IndexOf('=');
                call.Query[eq < 0 ? pair : pair.Substring(0, eq)] = eq < 0 ? "" : pair.Substring(eq + 1);
            }
        }

        public void Dispose()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
            if (loop != null)
            {
                loop.Join(2000);
            }
            Store.Dispose();
        }
    }
}
