using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CybeLix;
using PelmeRa_DAO;
using PriroVex;
using TellaRel;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.UpgradeService;

namespace Tests.TellaRel
{
    /// <summary>
    /// A terminal as the start-up leaves it: the head-office stand-in on a free port, a new local
    /// database built by the upgrade and filled by a full sync, and operator 1001 of centre 001 logged in.
    /// </summary>
    public sealed class Terminal : IDisposable
    {
        public global::HeadOfficeServer.Server Server { get; private set; }
        public string DatabaseFile { get; private set; }

        public static Terminal Start(bool sync = true)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var terminal = new Terminal { Server = new global::HeadOfficeServer.Server(port), DatabaseFile = Path.Combine(Path.GetTempPath(), "tellarel" + Guid.NewGuid().ToString("N") + ".db") };
            terminal.Server.Start();
            ClientGlobal.BaseAddress = terminal.Server.BaseAddress;
            SQLiteHelper.BaseDatabaseFile = terminal.DatabaseFile;
            SQLiteHelper.CreateConnectionString_Base();
            BufferList.ResetBufferList();
            UpgradeUtil.UpgradeSql(new BackgroundWorker { WorkerReportsProgress = true });
            BufferList.ResetBufferList();
            FrmPickMenuNew.isInternet = true;
            User.posBranchId = "001";
            User.posStorageId = "00109";
            User.posId = "01";
            if (sync)
            {
                terminal.Sync(true);
                User.oper = new PelmeRa_BLL.OperatorBLL().Login("1001", "123");
                User.userId = User.oper.Id;
                User.userName = User.oper.Name;
            }
            return terminal;
        }

        /// <summary>
        /// Runs the sync engine as the start-up does; returns the rows written.
        /// </summary>
        public int Sync(bool fullReload)
        {
            using (var conn = SQLiteHelper.OpenBase())
            {
                int count = new EntitySyncEngine(conn, User.posBranchId).SyncAll(fullReload);
                BufferList.ResetBufferList();
                return count;
            }
        }

        public static object Scalar(string sql, params object[] namesAndValues)
        {
            return SQLiteHelper.ExecuteScalar(sql, namesAndValues);
        }

        /// <summary>
        /// Answers the next message boxes the code shows (MessageBoxWin dialogs) with the given
        /// results, in order, and records their texts.
        /// </summary>
        public static System.Collections.Generic.List<string> AnswerDialogs(params DialogResult[] answers)
        {
            var texts = new System.Collections.Generic.List<string>();
            var queue = new System.Collections.Generic.Queue<DialogResult>(answers);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Controls.OfType<Label>().Any());
                if (dialog == null || queue.Count == 0)
                {
                    return;
                }
                texts.Add(dialog.Controls.OfType<Label>().First().Text);
                dialog.DialogResult = queue.Dequeue();
                if (queue.Count == 0)
                {
                    timer.Stop();
                }
            };
            timer.Start();
            return texts;
        }

        /// <summary>
        /// Runs act once on the first visible form of type T, when the code under test shows it.
        /// </summary>
        public static Timer WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                timer.Stop();
                act(form);
            };
            timer.Start();
            return timer;
        }

        public void Dispose()
        {
            Server.Dispose();
            SQLiteHelper.BaseDatabaseFile = null;
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(DatabaseFile);
        }
    }
}
