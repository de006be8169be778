/*
 * Tests the CybeLix head-office clients over real HTTP. Each test starts a one-shot listener on a
 * free loopback port and points ClientGlobal.BaseAddress at it. It then calls one client method
 * and checks both the value returned and the request the listener captured. A GET puts its
 * parameters and a sign in the query. A POST sends the request object as JSON. Any reply code
 * other than 10 surfaces as an Exception that carries the server's message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CybeLix;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.CybeLix
{
    /// <summary>
    /// The clients against a listener on 127.0.0.1 that answers one request with a given reply.
    /// ClientGlobal.BaseAddress and KMConfig.KEY_SECRET are static, so these tests run one by one.
    /// </summary>
    [Collection("HeadOfficeClients")]
    public class ClientTests
    {
        /// <summary>
        /// Serves exactly one request. A second call would find no handler, so each test builds one
        /// OneReply per client call.
        /// </summary>
        private sealed class OneReply : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly Task<string[]> received;

            /// <summary>Method, raw URL, content type and body of the request the listener got.</summary>
            public string[] Request { get { return received.Result; } }

            public OneReply(string reply)
            {
                // Binding to port 0 makes the OS pick a free port. The probe is stopped at once so
                // the HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // All clients read this static address, which is why the class runs in its own
                // collection.
                ClientGlobal.BaseAddress = "http://127.0.0.1:" + port;
                listener.Prefixes.Add(ClientGlobal.BaseAddress + "/");
                listener.Start();
                // GetContext blocks, so it runs on a task. Reading Request waits on
                // received.Result until the reply is sent.
                received = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    // The body is read before replying so that POST tests can inspect the JSON.
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                    return new[] { ctx.Request.HttpMethod, ctx.Request.RawUrl, ctx.Request.ContentType, body };
                });
            }

            public void Dispose() { listener.Close(); }
        }

        [Fact]
        public void AGetWithoutParametersSignsTheEmptyTextAndReturnsDataOnCode10()
        {
            using (var server = new OneReply("{\"Code\":10,\"Message\":\"\",\"Data\":\"V20.25\"}"))
            {
                Assert.Equal("V20.25", new UtilClient().GetSqlVersionService());
                Assert.Equal("GET", server.Request[0]);
                // With no parameters the query still begins "?&". The sign then follows directly.
                Assert.Equal("/posapi/Util/GetSqlVersionService?&sign=d41d8cd98f00b204e9800998ecf8427e", server.Request[1]);
            }
        }

        [Fact]
        public void AGetSignsItsQueryExactlyAsSent()
        {
            using (var server = new OneReply("{\"Code\":10,\"Data\":\"SQ0001\"}"))
            {
                Assert.Equal("SQ0001", new SheetClient().GetSheetNo("SQ", "B1"));
                // The parameters appear in the order the method takes them. The sign must match
                // that exact text.
                Assert.Equal("/posapi/Sheet/GetSheetNo?sheetType=SQ&operBranchId=B1&sign=7c40845d4857902e7879271bf1ec6ea7", server.Request[1]);
            }
        }

        [Fact]
        public void TheSecretGoesInFrontOfTheSignedTextAndATableComesBackRowByRow()
        {
            string old = KMConfig.KEY_SECRET;
            // KEY_SECRET is static, so it is restored in finally. Otherwise later tests would sign
            // with "k1" and their expected sign values would no longer match.
            KMConfig.KEY_SECRET = "k1";
            try
            {
                using (var server = new OneReply("{\"Code\":10,\"Data\":[{\"Id\":\"S1\",\"Name\":\"Fresh\"}]}"))
                {
                    DataTable suppliers = new SupplierClient().GetSupplier("B1", "");
                    // A JSON array in Data becomes a DataTable with one row per object, and the
                    // object's property names become the column names.
                    Assert.Equal("Fresh", suppliers.Rows[0]["Name"]);
                    // An empty parameter is still sent, as "selectBranchName=".
                    Assert.Equal("/posapi/Supplier/GetSupplier?selectBranchId=B1&selectBranchName=&sign=d5d9b690ba8655e2d295760104a40a1d", server.Request[1]);
                }
            }
            finally
            {
                KMConfig.KEY_SECRET = old;
            }
        }

        [Fact]
        public void APostSendsTheRequestAsJsonUnderItsPath()
        {
            var request = new SavePickRequest
            {
                OperId = "1001",
                BranchId = "B1",
                SavePickEntity = new PickEntity { BranchId = "DC", IsPicking = 1, ListPickEntity = new List<PickEntryEntity> { new PickEntryEntity { FlowId = 7, PickQty = 1.5, PickState = "1" } } }
            };
            using (var server = new OneReply("{\"Code\":10,\"Data\":true}"))
            {
                Assert.True(new ItemClient().SavePick(request));
                Assert.Equal("POST", server.Request[0]);
                Assert.Equal("/posapi/Item/SavePick", server.Request[1]);
                Assert.Equal("application/json", server.Request[2]);
                JObject body = JObject.Parse(server.Request[3]);
                Assert.Equal("1001", (string)body["OperId"]);
                JToken entry = body["SavePickEntity"]["ListPickEntity"][0];
                // Casting to double compares the number whether the serializer wrote 7 or 7.0.
                Assert.Equal(7.0, (double)entry["FlowId"]);
                Assert.Equal(1.5, (double)entry["PickQty"]);
            }
        }

        [Fact]
        public void AnyOtherCodeThrowsTheServersMessage()
        {
            using (new OneReply("{\"Code\":3,\"Message\":\"no such branch\"}"))
            {
                // A code of 3 throws the server's Message as the exception text.
                Assert.Equal("no such branch", Assert.Throws<Exception>(() => new SheetClient().GetSheetNo("SQ", "B9")).Message);
            }
            using (new OneReply("{\"Code\":0,\"Message\":\"sheet refused\"}"))
            {
                // A code of 0 fails too, so zero does not count as success.
                Assert.Equal("sheet refused", Assert.Throws<Exception>(() => new ItemClient().SavePick(new SavePickRequest())).Message);
            }
        }
    }
}
