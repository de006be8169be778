/*
 * A borderless WinForms screen that holds the local branch, storage, POS number and picking
 * display options for the point-of-sale client. The constructor loads the branch rows once, and
 * Load uses them to fill the branch and storage combos. Load also records the values as loaded in
 * SysSettingBaseView. SaveSetting checks the input and compares the controls with that record; it
 * registers a changed POS number or storage with the server before writing anything to BufferList,
 * then reports whether a restart is needed. Picking a new branch rebuilds the storage list and
 * asks the server for the POS number, and the server button clears local base data and restarts.
 */
namespace TellaRel.Pick
{
    using Quanerel.Core;
    using PelmeRa_BLL;
    using PelmeRa_Controls.CustomControls;
    using PelmeRa_Model;
    using TellaRel.App_Code;
    using TellaRel.Setting;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    public class BaseSetting : Form
    {
        /// <summary>
        /// Set once in the constructor and read again in Load: true shows only rows with Property
        /// "1", false shows every loaded row except those with Property "9".
        /// </summary>
        private bool _isPickSetting;
        private IContainer components;
        /// <summary>
        /// Loaded once in the constructor; every branch and storage list in Load and in the branch
        /// change handler filters this table and does not query again.
        /// </summary>
        private DataTable dtBranch = new DataTable();
        private Label label1;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label9;
        private KMButton picTestConn;
        /// <summary>
        /// Holds Branch and Storages from User.posBranchId and User.posStorageId and PosId from
        /// User.posId, all as they were at load; SaveSetting compares the controls against these
        /// values.
        /// </summary>
        private SysSettingBaseView SysSettingBaseView = new SysSettingBaseView();
        private KMTextBox txtDomainName;
        private KMTextBox txtPosId;
        private ComboBox cbPosStorage;
        private ComboBox cbBranchId;
        private Label ShowItemListCountLable;
        private NumericUpDown ShowItemColNumeric;
        private CheckBox AutoJumpCheck;
        private CheckBox IsShijinCheckBox;

        /// <summary>
        /// Raised from FormClosed, so it fires on every close, whether from Escape or from code
        /// outside.
        /// </summary>
        public event PickSetting.SettingMenu.ChildClose CloseFather;

        /// <summary>
        /// The mode picks the filter fragment passed to GetList: pick mode takes every row with
        /// UseFlag '1', otherwise POSFlag must also differ from '0'. Both are ordered by Id.
        /// InitializeComponent runs first, so the branch change handler is wired before Load binds
        /// any data.
        /// </summary>
        public BaseSetting(bool isPickSetting = false)
            {
            this.InitializeComponent();
            this._isPickSetting = isPickSetting;
            if (this._isPickSetting)
            {
                this.dtBranch = new BranchBLL().GetList(" and UseFlag='1' order by Id ");
            }
            else
            {
                this.dtBranch = new BranchBLL().GetList(" and POSFlag<>'0'  and UseFlag='1'  order  by Id ");
            }
            }

        /// <summary>
        /// Returns false with the reason in showMessage; on success, isreset is set when the
        /// storage or POS number changed and the program must restart.
        /// </summary>
        public bool SaveSetting(ref string showMessage, ref bool isreset)
        {
            // Nothing is saved while offline, because a changed POS number has to be registered
            // with the server first.
            if (!FrmPickMenuNew.isInternet)
            {
                showMessage = "断网状态不能保存配置信息";
                return false;
            }
            // Runs before the column checks, so a missing branch, a missing storage or a bad POS
            // number is reported first.
            if (!this.ValidateOnSaveBefore(ref showMessage))
            {
                return false;
            }
            //商品展示列数量
            if (this.ShowItemColNumeric.Value >= 3)
            {
                // Three columns need a screen at least 1366 pixels wide; with a width of 1280 and
                // a value of 3 the save is refused.
                if (BufferList.ScreenRange.Width < 1366)
                {
                    showMessage = "当前分辨率下不适合使用三列商品显示";
                    return false;
                }
            }
            if (this.ShowItemColNumeric.Value>3)
            {
                showMessage = "不允许设置超过3列的商品";
                return false;
            }
            string message = string.Empty;            
            // Only a changed POS number or storage is sent to the server; otherwise the server
            // step is skipped.
            if ((this.SysSettingBaseView.PosId != this.txtPosId.Text) || (this.SysSettingBaseView.Storages.ToString() != this.cbPosStorage.SelectedValue.ToString()))
            {
                // SavePos is called without a try block here, so an exception from the service
                // goes to the caller before any local write.
                CybeLix.BranchClient client = new CybeLix.BranchClient();
                CybeLix.SavePosRequest parameter = new CybeLix.SavePosRequest();
                parameter.BranchId = BaseUtil.VarToStr(this.cbBranchId.SelectedValue);
                parameter.LoginIp = _SysSetting.GetMacAddressStr;
                parameter.MachineName = Dns.GetHostName();
                parameter.POSId = this.txtPosId.Text;
                CybeLix.SavePosResponse response = client.SavePos(parameter);
                int state = (int) response.State;
                string pOSId = response.POSId2;
                // Only states 1, 2 and 3 are refusals; any other state leaves message empty and
                // the save goes on.
                switch (state)
                {
                    case 1:
                        message = "门店不存在,请重新设置。";
                        break;

                    case 2:
                        message = "门店对应的POS编号已经存在,请重新设置。";
                        break;

                    case 3:
                        message = "POS编号修改失败。";
                        break;
                }
                // A refusal returns before any local setting is written.
                if (message.Length > 0)
                {
                    showMessage = message;
                    return false;
                }
            }
            
            // Compares the chosen storage with the branch id recorded at load. If branch A1 was
            // loaded and storage S2 is chosen, SetTransFlag runs; if A1 itself is chosen, it does
            // not.
            if (this.cbPosStorage.SelectedValue.ToString() != this.SysSettingBaseView.Branch)
            {
                new SysSettingBLL().SetTransFlag();
            }

            //保存数据到本地缓存
            BufferList.UpdateSessting("Retail_POSBanchId", BaseUtil.VarToStr(this.cbBranchId.SelectedValue), true, "", "", "");
            // Each value goes into the local settings cache; Load reads the column count and both
            // check boxes back through GetSysSettingById.
            BufferList.UpdateSessting("Retail_POSStorageId", BaseUtil.VarToStr(this.cbPosStorage.SelectedValue), true, "", "", "");
            // Stored in upper case, although SavePos was sent the text as typed.
            BufferList.UpdateSessting("Retail_PosId", this.txtPosId.Text.ToUpper(), true, "", "", "");

            BufferList.UpdateSessting("ShowItemListCount", this.ShowItemColNumeric.Value.ToString(), true, "", "", "");
            // Check boxes are stored as "1" or "0"; Load treats any value other than "1" as
            // unchecked.
            BufferList.UpdateSessting("Pick_AutoJump", this.AutoJumpCheck.Checked ? "1" : "0", true, "", "", "");
            BufferList.UpdateSessting("Pick_Shijin", this.IsShijinCheckBox.Checked ? "1" : "0", true, "", "", "");
            // Keeps the old POS number before posId may be replaced below.
            User.beforePosId = User.posId;
            // If both the storage and the POS number changed, the POS message below replaces this
            // one; isreset is true either way.
            if (BaseUtil.VarToStr(this.cbPosStorage.SelectedValue) != this.SysSettingBaseView.Storages)
            {
                showMessage = "保存成功，由于您修改了前台出货仓库，需立即重启该软件。";
                User.posId = this.txtPosId.Text.ToUpper();
                isreset = true;
            }
            // Compares the raw text, so a case change counts as a change: loading "A1" and saving
            // "a1" stores "A1" but still sets isreset.
            if (BaseUtil.VarToStr(this.txtPosId.Text) != this.SysSettingBaseView.PosId)
            {
                showMessage = "保存成功，由于您修改了POS 机号，需立即重启该软件。";
                User.posId = this.txtPosId.Text.ToUpper();
                isreset = true;
            }
            // Runs after all the writes above so the cached settings pick up the new values.
            BufferList.ResetBufferList();
            if (string.IsNullOrEmpty(message))
            {
                // Logs the branch, storage and POS number that were just saved.
                Share.Log("基础设置成功 本地机构：" + this.cbBranchId.SelectedValue?.ToString() + " 出货机构：" + this.cbPosStorage.SelectedValue?.ToString() + " POS编号：" + txtPosId.Text, true);
                return true;
            }
            Share.Log("基础设置失败", true);
            showMessage = message;
            return false;
        }

        /// <summary>
        /// Lets the parent menu react when this screen closes.
        /// </summary>
        private void BaseSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.CloseFather != null)
            {
                this.CloseFather();
            }
        }

        /// <summary>
        /// Fills the combos and stores the loaded values in SysSettingBaseView, which SaveSetting
        /// uses to tell what changed.
        /// </summary>
        private void BaseSetting_Load(object sender, EventArgs e)
        {
            try
            {
                // Shown in a disabled box for reference only; a failure to read the address shows
                // a notice and does not stop the rest of Load.
                this.txtDomainName.Text = _SysSetting.WcfAddress;
            }
            catch (Exception) 
            {
                MessageHelper.ShowInfo("获取WCF端点服务地址出错。");
            }
            DataTable table = new DataTable();            
            EnumerableRowCollection<DataRow> rows = null;
            if (this._isPickSetting)
            {
                rows = from a in this.dtBranch.AsEnumerable()
                       where a["Property"].ToString() == "1"
                       select a;
                // CopyToDataTable throws on an empty sequence, so an empty match leaves the table
                // with no rows.
                if (rows.Count<DataRow>() > 0)
                {
                    table = rows.CopyToDataTable<DataRow>();
                }
            }
            else
            {
                        rows = from a in this.dtBranch.AsEnumerable()
                                where a["Property"].ToString() != "9"
                                select a;
                if (rows.Count<DataRow>() > 0)
                {
                    table = rows.CopyToDataTable<DataRow>();
                }
            }
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            // Each row gives its Id as the combo key, matching the ValueMember "Key" set in
            // InitializeComponent.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string key = table.Rows[i]["Id"].ToString();
                // Display text is "[Id]Name", e.g. "[A1]North".
                string display = "[" + key + "]" + table.Rows[i]["Name"].ToString();
                list.Add(new KeyValuePair<string, string>(key, display));
            }
            // Binding may raise SelectedValueChanged, which rebuilds the storage list and replaces
            // the POS number from the server.
            this.cbBranchId.DataSource = list;
            // The stored branch is selected after the list is bound; if it differs from the first
            // item, the change handler runs a second time.
            this.SysSettingBaseView.Branch = User.posBranchId;            
            if (!string.IsNullOrEmpty(User.posBranchId))
            {
                this.cbBranchId.SelectedValue = User.posBranchId;
            }
            // Empties the branch table built above, so if no storage row matches, the loop below
            // adds nothing and the list holds only the branch.
            table.Clear();
            // Storage choices are the branch itself first, then the rows with Property "9" whose
            // ParentId is that branch.
            rows = from a in this.dtBranch.AsEnumerable()
                   where a["Property"].ToString() == "9" && a["ParentId"].ToString() == User.posBranchId
                   select a;
            if (rows.Count<DataRow>() > 0)
            {
                table = rows.CopyToDataTable<DataRow>();
            }
            List<KeyValuePair<string, string>> storages = new List<KeyValuePair<string, string>>();
            // The branch is added as the first storage choice, so the list always has at least one
            // item, as it also does in the change handler.
            Branch branch = new BranchBLL().Load(User.posBranchId);
            storages.Add(new KeyValuePair<string, string>(branch.Id, "[" + branch.Id + "]" + branch.Name));
            for (int j = 0; j < table.Rows.Count; j++)
            {
                string key = table.Rows[j]["Id"].ToString();
                string display = "[" + key + "]" + table.Rows[j]["Name"].ToString();
                storages.Add(new KeyValuePair<string, string>(key, display));
            }
            this.cbPosStorage.DataSource = storages;
            this.SysSettingBaseView.Storages = User.posStorageId;
            // A value that matches no key leaves no storage selected until the stored id is
            // applied.
            this.cbPosStorage.SelectedValue = -1;
            if (!string.IsNullOrEmpty(User.posStorageId))
            {
                // A stored id that is not in the list leaves no storage selected, and
                // ValidateOnSaveBefore then refuses to save.
                this.cbPosStorage.SelectedValue = User.posStorageId;
            }            
            // Runs after both combos are bound, so the stored POS number replaces whatever the
            // change handler put in the box.
            this.txtPosId.Text = this.SysSettingBaseView.PosId = User.posId;
            var settingOne = BufferList.GetSysSettingById("ShowItemListCount");
            string val = settingOne.Value;
            // An empty setting means one column. Text that is not a number makes int.Parse throw,
            // and a value outside 1 to 3 makes the NumericUpDown throw.
            if (string.IsNullOrEmpty(val))
            {
                val = "1";
            }
            this.ShowItemColNumeric.Value = int.Parse(val);
            // Missing or empty settings leave both boxes unchecked.
            this.AutoJumpCheck.Checked = BufferList.GetSysSettingById("Pick_AutoJump").Value == "1";
            this.IsShijinCheckBox.Checked = BufferList.GetSysSettingById("Pick_Shijin").Value == "1";
        }

        /// <summary>
        /// A new branch rebuilds its storage list, clears the POS number and asks the server for
        /// the one registered to this branch and MAC address.
        /// </summary>
        private void cbBranchId_SelectedValueChanged(object sender, EventArgs e)
        {
            // Builds the same storage list as Load, but for the branch now selected rather than
            // the one stored in User.
            DataTable table = new DataTable();
            var rows = from a in this.dtBranch.AsEnumerable()
                       where a["Property"].ToString() == "9" && a["ParentId"].ToString() == BaseUtil.VarToStr(this.cbBranchId.SelectedValue)
                       select a;
            if (rows.Count<DataRow>() > 0)
            {
                table = rows.CopyToDataTable<DataRow>();
            }            
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            Branch branch = new BranchBLL().Load(BaseUtil.VarToStr(this.cbBranchId.SelectedValue));
            list.Add(new KeyValuePair<string, string>(branch.Id, "[" + branch.Id + "]" + branch.Name));
            for (int i = 0; i < table.Rows.Count; i++)
            {
                list.Add(new KeyValuePair<string, string>(table.Rows[i]["Id"].ToString(), "[" + table.Rows[i].Field<string>("Id") + "]" + table.Rows[i].Field<string>("Name")));
            }
            this.cbPosStorage.DataSource = list;
            // The branch id and the MAC address together identify this machine to the server.
            string BranchId = BaseUtil.VarToStr(this.cbBranchId.SelectedValue);
            string macstr = _SysSetting.GetMacAddressStr;

            // Cleared before the lookup so that an offline state or a failed server call leaves
            // the box empty instead of keeping the previous branch's number.
            this.txtPosId.Text = string.Empty;
            // SingleOrDefault throws if two rows share the same id.
            DataRow branchRow = (from a in this.dtBranch.AsEnumerable()
                            where a["id"].ToString().Trim().Equals(BranchId.Trim())
                            select a).SingleOrDefault();
            bool isDistributionCentre = BaseUtil.VarToStr(branchRow["Property"], "0").Trim().Equals("1");
            string stoneWeightDiff = BaseUtil.VarToStr(branchRow["StoneWeightDiff"], "0");
            // Offline, the POS number box stays empty.
            if (FrmPickMenuNew.isInternet)
            {
                try
                {
                    CybeLix.BranchClient client = new CybeLix.BranchClient();
                    // The number returned by the server replaces the box text; on an exception the
                    // box stays empty and a notice is shown.
                    this.txtPosId.Text = client.SearchPos(BranchId, macstr);
                }
                catch (Exception) 
                {
                    MessageHelper.ShowInfo("从服务器获取POS编号异常");
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Win32 message codes for a key press and a key press with Alt.
            int WM_KEYDOWN = 0x100;
            int WM_SYSKEYDOWN = 0x104;
            // Only key-down messages are handled; the base call still runs for every key.
            if ((msg.Msg == WM_KEYDOWN) || (msg.Msg == WM_SYSKEYDOWN))
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        // Escape closes the form the same way the exit path does.
                        btnExit_Click(null, null);
                        break;
                    case Keys.F1:
                            break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Also reached by Escape; the dialog result is No.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a caller using ShowDialog see No.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure; the two combo checks also move focus
        /// to the empty combo.
        /// </summary>
        private bool ValidateOnSaveBefore(ref string errormsg)
        {
            //验证基础数据
            BranchBLL branchBll = new BranchBLL();

            // An empty local branch table means the base data has not been downloaded yet.
            if (branchBll.GetList("").Rows.Count == 0)
            {
                errormsg = "首次使用系统，需要下载基础数据，请稍后。";
                return false;
            }

            // A null value means nothing is selected, as when a stored id matched no item.
            if (cbBranchId.SelectedValue == null)
            {
                errormsg = @"请设置本地机构编码。";
                cbBranchId.Focus();
                return false;
            }
            if (cbPosStorage.SelectedValue == null)
            {
                errormsg = @"请设置前台出货仓库。";
                cbPosStorage.Focus();
                return false;
            }
            string messgae = string.Empty;
            // After lower-casing, only ASCII 49 to 57 ('1' to '9') and 97 to 122 ('a' to 'z') are
            // allowed. "A0" becomes "a0" and fails on '0'. A non-ASCII character encodes as '?',
            // 63, and also fails. Empty text passes because the loop never runs.
            string s = txtPosId.Text.ToLower();
            for (int i = 0; i < s.Length; i++)
            {
                // The loop keeps going after a bad character; only whether any character failed
                // matters, and all failures give the same message.
                int ascii = Convert.ToInt32(Encoding.ASCII.GetBytes(s.Substring(i, 1))[0]);
                if ((ascii < 49 || ascii > 57) && (ascii < 97 || ascii > 122))
                {
                    messgae = "POS编号只能为1-9数字或字母。";
                }
            }
            if (!string.IsNullOrEmpty(messgae))
            {
                errormsg = messgae;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks for confirmation first; choosing No leaves the local data and the program
        /// untouched.
        /// </summary>
        private void picTestConn_Click(object sender, EventArgs e)
        {
            StringBuilder sb_Message = new StringBuilder();
            sb_Message.Append(@"切换服务本地基础数据将清除？");
            if (DialogResult.Yes != MessageHelper.ShowYesNo(sb_Message.ToString()))
            {
                return;
            }
            // The program restarts only after the local base data has been cleared; a failed clear
            // stops here.
            var isSuccess = new SysSettingBLL().ResetSqlDataInfo();
            if (!isSuccess)
            {
                MessageHelper.ShowInfo("清除基础数据异常。");
                return;
            }
            ConfigUtil.ReStartApp();
        }

        /// <summary>
        /// Releases the container only when disposing from code, and then lets the form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. txtPosId takes at most 2 characters and ShowItemColNumeric is
        /// limited to 1 to 3, so Load throws on a stored count outside that range. Both combos show
        /// "Value" and return "Key" to match the KeyValuePair lists. The SelectedValueChanged, Load
        /// and FormClosed handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtDomainName = new KMTextBox();
            this.txtPosId = new KMTextBox();
            this.cbPosStorage = new ComboBox();
            this.cbBranchId = new ComboBox();
            this.picTestConn = new KMButton();
            this.label9 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.ShowItemColNumeric = new System.Windows.Forms.NumericUpDown();
            this.ShowItemListCountLable = new System.Windows.Forms.Label();
            this.AutoJumpCheck = new System.Windows.Forms.CheckBox();
            this.IsShijinCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ShowItemColNumeric)).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(305, 212);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xc3, 0x19);
            this.label1.TabIndex = 140;
            this.label1.Text = "(只能输入字母或数字)";
            this.txtDomainName.AllowEmpty = true;
            this.txtDomainName.BackColor = Color.Silver;
            this.txtDomainName.CustomValidate = null;
            this.txtDomainName.Enabled = false;
            this.txtDomainName.Font = new Font("宋体", 24f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtDomainName.HighLight = true;
            this.txtDomainName.LimitMaxValue = false;
            this.txtDomainName.Location = new Point(160, 7);
            this.txtDomainName.Margin = new Padding(0);
            this.txtDomainName.MaxValue = (long)0x7fffffff;
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.Regex = "";
            this.txtDomainName.RegexMsg = null;
            this.txtDomainName.Size = new Size(0x1e9, 0x2c);
            this.txtDomainName.TabIndex = 0x8b;
            this.txtDomainName.Title = null;
            this.txtDomainName.ValueCompareTo = null;
            this.txtDomainName.WaterText = "";
            this.txtPosId.AllowEmpty = true;
            this.txtPosId.BackColor = Color.FromArgb(0xf2, 0xf9, 0xff);
            this.txtPosId.CustomValidate = null;
            this.txtPosId.Font = new Font("微软雅黑", 24f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtPosId.HighLight = true;
            this.txtPosId.LimitMaxValue = false;
            this.txtPosId.Location = new Point(160, 0xc3);
            this.txtPosId.Margin = new Padding(0);
            this.txtPosId.MaxLength = 2;
            this.txtPosId.MaxValue = (long)0x7fffffff;
            this.txtPosId.Name = "txtPosId";
            this.txtPosId.Regex = "";
            this.txtPosId.RegexMsg = null;
            this.txtPosId.Size = new Size(0x83, 50);
            this.txtPosId.TabIndex = 0x8a;
            this.txtPosId.Title = null;
            this.txtPosId.ValueCompareTo = null;
            this.txtPosId.WaterText = "";
            this.cbPosStorage.DisplayMember = "Value";
            this.cbPosStorage.FlatStyle = FlatStyle.Popup;
            this.cbPosStorage.Font = new Font("微软雅黑", 24f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.cbPosStorage.FormattingEnabled = true;
            this.cbPosStorage.Location = new Point(160, 0x83);
            this.cbPosStorage.Name = "cbPosStorage";
            this.cbPosStorage.Size = new Size(0x1e9, 0x31);
            this.cbPosStorage.TabIndex = 0x89;
            this.cbPosStorage.ValueMember = "Key";
            this.cbBranchId.DisplayMember = "Value";
            this.cbBranchId.FlatStyle = FlatStyle.Popup;
            this.cbBranchId.Font = new Font("微软雅黑", 24f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.cbBranchId.FormattingEnabled = true;
            this.cbBranchId.Location = new Point(160, 0x42);
            this.cbBranchId.Name = "cbBranchId";
            this.cbBranchId.Size = new Size(0x1e9, 0x31);
            this.cbBranchId.TabIndex = 0x88;
            this.cbBranchId.ValueMember = "Key";
            this.cbBranchId.SelectedValueChanged += new EventHandler(this.cbBranchId_SelectedValueChanged);
            this.picTestConn.BackgroundImageLayout = ImageLayout.Stretch;
            this.picTestConn.CornerRadius = 5;
            this.picTestConn.Font = new Font("宋体", 18f);
            this.picTestConn.Image = null;
            this.picTestConn.Location = new Point(0x28c, 5);
            this.picTestConn.Margin = new Padding(0);
            this.picTestConn.Name = "picTestConn";
            this.picTestConn.Size = new Size(140, 0x2f);
            this.picTestConn.TabIndex = 0x87;
            this.picTestConn.Text = "切换服务器";
            this.picTestConn.Click += new EventHandler(this.picTestConn_Click);
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label9.Location = new Point(0x1f, 0x8d);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x85, 0x1d);
            this.label9.TabIndex = 0x85;
            this.label9.Text = "出货仓库：";
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label12.Location = new Point(0x1f, 0x4a);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x85, 0x1d);
            this.label12.TabIndex = 0x84;
            this.label12.Text = "本地机构：";
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(0x16, 0xce);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x8e, 0x1d);
            this.label13.TabIndex = 0x83;
            this.label13.Text = "POS 机号：";
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(7, 15);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x9d, 0x1d);
            this.label14.TabIndex = 0x82;
            this.label14.Text = "服务器网址：";
            this.ShowItemColNumeric.Font = new Font("宋体", 21.75f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ShowItemColNumeric.Location = new System.Drawing.Point(361, 261);
            this.ShowItemColNumeric.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.ShowItemColNumeric.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ShowItemColNumeric.Name = "ShowItemColNumeric";
            this.ShowItemColNumeric.Size = new System.Drawing.Size(118, 41);
            this.ShowItemColNumeric.TabIndex = 142;
            this.ShowItemColNumeric.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.ShowItemListCountLable.AutoSize = true;
            this.ShowItemListCountLable.Font = new Font("宋体", 18f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ShowItemListCountLable.Location = new System.Drawing.Point(21, 267);
            this.ShowItemListCountLable.Name = "ShowItemListCountLable";
            this.ShowItemListCountLable.Size = new System.Drawing.Size(334, 24);
            this.ShowItemListCountLable.TabIndex = 143;
            this.ShowItemListCountLable.Text = "商品列表显示列数(最大3列)：";
            // 
            // AutoJumpCheck
            // 
            this.AutoJumpCheck.AutoSize = true;
            this.AutoJumpCheck.Font = new Font("宋体", 18f);
            this.AutoJumpCheck.Location = new System.Drawing.Point(27, 322);
            this.AutoJumpCheck.Name = "AutoJumpCheck";
            this.AutoJumpCheck.Size = new System.Drawing.Size(365, 28);
            this.AutoJumpCheck.TabIndex = 144;
            this.AutoJumpCheck.Text = "商品分拣不自动跳转商品和门店";
            this.AutoJumpCheck.UseVisualStyleBackColor = true;
            // 
            // IsShijinCheckBox
            // 
            this.IsShijinCheckBox.AutoSize = true;
            this.IsShijinCheckBox.Font = new Font("宋体", 18f);
            this.IsShijinCheckBox.Location = new System.Drawing.Point(25, 360);
            this.IsShijinCheckBox.Name = "IsShijinCheckBox";
            this.IsShijinCheckBox.Size = new System.Drawing.Size(149, 28);
            this.IsShijinCheckBox.TabIndex = 145;
            this.IsShijinCheckBox.Text = "使用市斤称";
            this.IsShijinCheckBox.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf6, 0xf6, 0xf6);
            base.ClientSize = new Size(800, 400);
            base.Controls.Add(this.IsShijinCheckBox);
            base.Controls.Add(this.AutoJumpCheck);
            base.Controls.Add(this.ShowItemListCountLable);
            base.Controls.Add(this.ShowItemColNumeric);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtDomainName);
            base.Controls.Add(this.txtPosId);
            base.Controls.Add(this.cbPosStorage);
            base.Controls.Add(this.cbBranchId);
            base.Controls.Add(this.picTestConn);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.label14);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "BaseSetting";
            this.Text = "BaseSetting";
            base.FormClosed += new FormClosedEventHandler(this.BaseSetting_FormClosed);
            base.Load += new EventHandler(this.BaseSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ShowItemColNumeric)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
