/*
 * Covers three helper areas: running a print script through LodopPrint, the string encryption
 * helpers in StreamUtil, and the device licence check when its server cannot be reached. Files and
 * private static fields that the tests change are restored in finally blocks. The print and
 * licence tests read their results from dialog texts, a log file or error strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using TellaRel;
using TellaRel.Authorization;
using TellaRel.WxPrint;
using Xunit;

namespace Tests.TellaRel.Rest
{
    [Collection("HeadOfficeClients")]
    public class RestTests
    {
        [Fact]
        public void APrintScriptIsLoggedCompiledAndRunAndOneThatFailsToCompileShowsItsErrors()
        {
            // The print control's interop assembly sits beside the program (here the test runner).
            string lodop = AppDomain.CurrentDomain.BaseDirectory + "Interop.Lodop.dll";
            // The copy is made only if the file is missing, and only a copy made here is deleted
            // afterwards.
            bool copied = !File.Exists(lodop);
            if (copied)
            {
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(LodopPrint).Assembly.Location), "Interop.Lodop.dll"), lodop);
            }
            try
            {
                // The print log is written per day, named by the date in yyMMdd form.
                string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "InvoicePrint" + DateTime.Now.ToString("yyMMdd") + ".log");
                LodopPrint.Execute("AppDomain.CurrentDomain.SetData(\"printed\", \"PS0020001\");", "PS0020001");
                Assert.Equal("PS0020001", AppDomain.CurrentDomain.GetData("printed"));
                // The log holds the sheet id followed by the compiled source, which begins with
                // "using System;".
                Assert.Contains("PS0020001 using System;", File.ReadAllText(log));

                var texts = Terminal.AnswerDialogs(DialogResult.OK);
                Assert.Null(LodopPrint.Execute("int x = ;", "PS0030001"));
                Assert.StartsWith("错误行号：9,错误描述：", texts.Single());
            }
            finally
            {
                if (copied)
                {
                    File.Delete(lodop);
                }
            }
        }

        [Fact]
        public void TheDesHelpersRoundTrip()
        {
            string secret = StreamUtil.Encrypt("拣货 1001", "KMSHOP");
            Assert.NotEqual("拣货 1001", secret);
            Assert.Equal("拣货 1001", StreamUtil.Decrypt(secret, "KMSHOP"));
            string secret3 = StreamUtil.Des3EncodeECB("拣货 1001", "0123456789abcdef01234567");
            Assert.Equal("拣货 1001", StreamUtil.Des3DecodeECB(secret3, "0123456789abcdef01234567"));
            // A key too short for the triple-DES helper gives an empty string instead of throwing.
            Assert.Equal("", StreamUtil.Des3EncodeECB("拣货", "short"));
        }

        [Fact]
        public void TheDeviceLicenceIsRefusedWhenTheLicenceServerCannotBeReached()
        {
            // Binding to port 0 gets a free port; stopping the listener leaves nothing answering
            // there.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The private static licence URL is swapped through reflection and restored in
            // finally.
            FieldInfo url = typeof(AuthorityValidation).GetField("urlquery", BindingFlags.NonPublic | BindingFlags.Static);
            object fixedUrl = url.GetValue(null);
            url.SetValue(null, "http://127.0.0.1:" + port + "/CheckScale");
            try
            {
                string err, error;
                var info = new GetLocalInfo();
                // Counts how many of the disk, CPU and network adapter codes could be read on this
                // machine.
                int codes = new[] { info.GetDiskID(out err), info.GetCpuID(out err), info.GetNetAdapterInfo(out err) }.Count(c => c != "");
                Assert.False(AuthorityValidation.Validation(out error));
                // With two codes unread the server is not asked at all.
                Assert.Equal("权限验证失败：未知原因：状态码：" + (codes >= 2 ? "-1" : "3"), error);
            }
            finally
            {
                url.SetValue(null, fixedUrl);
            }
        }
    }
}
