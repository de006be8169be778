/*
 * A dialog that, once shown, runs a fixed sequence of setup steps: upgrade the local SQLite
 * database, reset caches, check server settings and connectivity, then do a full sync through
 * EntitySyncEngine. The outcome is returned in DialogResult, OK on success and Abort otherwise.
 * The form also serves as the IMessageNotify sink for the sync engine, moving its progress bar on
 * each message. LoginSync derives from it, overrides RunSteps and reuses Step and Sync.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_DAO;
using PriroVex;
using PriroVex.Service;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.UpgradeService;

namespace TellaRel
{
    /// <summary>
    /// 本地基础资料缺失时的完整下载：建立本地库、确认服务器设置，再从服务端全部重新同步
    /// </summary>
    public class LoginFixDataSync : Form, IMessageNotify
    {
        protected readonly Label lblStep = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
        protected readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top, Height = 28 };
        /// <summary>
        /// Serves only as a progress channel handed to the upgrade routines. ProgressChanged clamps
        /// the percent to 0..100 because ProgressBar.Value throws outside its range.
        /// </summary>
        protected readonly BackgroundWorker upgradeWorker = new BackgroundWorker { WorkerReportsProgress = true };

        public LoginFixDataSync()
        {
            Text = "数据初始化";
            Font = new Font("微软雅黑", 12F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 120);
            MaximizeBox = MinimizeBox = false;
            Padding = new Padding(16);
            Controls.Add(progress);
            Controls.Add(lblStep);
            upgradeWorker.ProgressChanged += (s, e) => progress.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            // Runs on Shown so the window is visible before the blocking work starts. The work
            // runs on the UI thread, which is why Step and NotifyUI call DoEvents to repaint.
            Shown += (s, e) => RunSteps();
        }

        protected virtual void RunSteps()
        {
            Step("建立本地数据库", 0);
            UpgradeUtil.UpgradeSql(upgradeWorker);
            // The reset makes settings be re-read from the upgraded database.
            BufferList.ResetBufferList();
            Step("检查服务器设置", 20);
            AppStartUtil start = new AppStartUtil();
            start.CheckWcfConfig();
            start.checkoutInternet();
            // isInternet is read right after the two checks. When it is false, no download is
            // attempted and the dialog ends with Abort.
            if (!FrmPickMenuNew.isInternet)
            {
                MessageHelper.ShowError("无法连接服务器，不能下载基础资料，请检查网络或服务器设置。");
                DialogResult = DialogResult.Abort;
                return;
            }
            DialogResult = Sync(true) ? DialogResult.OK : DialogResult.Abort;
        }

        /// <summary>
        /// 同步基础资料；失败时提示并返回 false
        /// </summary>
        protected bool Sync(bool fullReload)
        {
            Step(fullReload ? "下载基础资料" : "同步数据", 40);
            try
            {
                // The connection is disposed after SyncAll, even when SyncAll throws. This form is
                // passed as the notifier for progress and status callbacks.
                using (var conn = SQLiteHelper.OpenBase())
                    new EntitySyncEngine(conn, User.posBranchId, this).SyncAll(fullReload);
                // Drops cached settings and tares so the synced values are the ones read next.
                BufferList.ResetBufferList();
                return true;
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("LoginFixDataSync", "Sync", "", ex.Message, ex);
                MessageHelper.ShowError("同步数据失败：" + ex.Message);
                return false;
            }
        }

        protected void Step(string text, int percent)
        {
            lblStep.Text = text + "……";
            // percent must stay within 0..100; the callers pass values from 0 to 100.
            progress.Value = percent;
            Share.Log(text, false);
            Application.DoEvents();
        }

        public void NotifyUI(string message)
        {
            lblStep.Text = message;
            // Each message adds 4 points, capped at 95. Starting from 40, the 14th message reaches
            // the cap and later messages keep the bar at 95.
            progress.Value = Math.Min(95, progress.Value + 4);
            Application.DoEvents();
        }

        public void AlertUI(string message)
        {
            MessageHelper.ShowInfo(message);
        }

        public void OnEntityEventNotify(object sender, EntityEventArgs e)
        {
        }

        public void OnSyncCompleted()
        {
            NotifyUI("同步完成");
        }

        public void OnInternetUnAvalibale()
        {
            // Marks the program offline; later steps and LoginSync test isInternet before using
            // the server.
            FrmPickMenuNew.isInternet = false;
        }

        public void OnWcfUnAvaliable()
        {
            FrmPickMenuNew.isInternet = false;
        }

        public void OnSqlUnAvaliable()
        {
        }

        public void OnStartSync()
        {
            NotifyUI("开始同步");
        }

        public void OnInitRunningItems()
        {
        }

        /// <summary>
        /// Forwards subscriptions to the form's Disposed event.
        /// </summary>
        public event EventHandler OnDisposed
        {
            add { Disposed += value; }
            remove { Disposed -= value; }
        }
    }
}
