/*
 * Lists delivery sheets from a sheet client for one date, an optional branch, a pick state and an
 * approve state. It shows them eight rows at a time and lets the user tick rows to approve or
 * print. Load fills the filter lists and runs the first query. SearchDataList replaces DataList
 * and returns to the first page, and SetItemList draws the slice that starts at startIndex. The
 * paging buttons move startIndex by showCount. Approve and print both go through DoWork, which
 * reads the tick Tags of the visible rows and hands the sheet ids to ApproveWork or PrintWork.
 */
using HZH_Controls.Controls;
using CybeLix;
using PelmeRa_Controls;
using PelmeRa_DAO;
using Quanerel.Core;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace TellaRel.Pick.SheetInfo
{
    /// <summary>
    /// A borderless form. The pageBorder control draws the title bar, and both its close event and
    /// the Escape key lead to CloseClick.
    /// </summary>
    public class DeliveryList : Form
    {
        /// <summary>
        /// 配送单列表
        /// </summary>
        private List<DeliveryEntity> DataList = new List<DeliveryEntity>();

        /// <summary>
        /// startIndex is the first DataList index on the current page and itemCount is
        /// DataList.Count. showCount sets the page size of 8 rows.
        /// </summary>
        private int startIndex, showCount = 8, itemCount;
        /// <summary>
        /// DoWork sets this for the length of one approve or print run and clears it when the run
        /// ends.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Sent as the branch filter of every query. Only Load sets it to empty, and only
        /// btnBranch_Click sets a picked id, so a chosen branch stays in force for all later
        /// queries on this form.
        /// </summary>
        private string SelectBranchId { get; set; }

        /// <summary>
        /// Load reads CanApprove and CanPrint from this, so a null value makes Load throw.
        /// </summary>
        public FuncPower Power { get; set; }

        private IContainer components = null;
        private TellaRel.UserControls.function.pageBorder pageBorder;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridView dgvData;
        private Panel panel1;
        private Panel panel2;
        private TellaRel.UserControls.Btn.BtnTwo btnApprove;
        private TellaRel.UserControls.Btn.BtnTwo btnPrint;
        private TellaRel.UserControls.enterCon QueryButton;
        private TellaRel.UserControls.Btn.BtnTwo kmBtnDown;
        private TellaRel.UserControls.Btn.BtnTwo kmBtnUp;
        private TellaRel.UserControls.enterCon btnBranch;
        private ComboBox cbApproveFlag;
        private ComboBox cbPickFlag;
        private Label label1;
        private Label label2;
        /// <summary>
        /// SetItemList and DoWork look up cells by these column Names, and OnOk must stay the first
        /// column because the tick code uses index 0. Renaming or reordering the columns breaks
        /// those lookups.
        /// </summary>
        private DataGridViewImageColumn OnOk;
        private DataGridViewTextBoxColumn SheetId;
        private DataGridViewTextBoxColumn OperDate;
        private DataGridViewTextBoxColumn OperName;
        private DataGridViewTextBoxColumn BranchId;
        private DataGridViewTextBoxColumn BranchName;
        private DataGridViewTextBoxColumn PickFlag;
        private DataGridViewTextBoxColumn ApproveFlag;
        /// <summary>
        /// Its date, formatted as yyyy-MM-dd, is the date filter of the query. Load sets it to
        /// today.
        /// </summary>
        private UCDatePickerExt3 dtpTime;

        public DeliveryList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Power must be assigned before the form loads, because the approve and print buttons read
        /// it here.
        /// </summary>
        private void DeliveryList_Load(object sender, EventArgs e)
        {
            // The close handler is attached here, not in InitializeComponent, so the title bar
            // close runs the same logging close as Escape.
            pageBorder.eleClickClose += (o, args) => { CloseClick(); };
            // Rows are added by hand in SetItemList and no DataSource is bound, so only the
            // designer columns appear.
            dgvData.AutoGenerateColumns = false;

            dtpTime.CurrentTime = DateTime.Today;

            // Reset so that the first query sends an empty branch id until a branch is picked.
            SelectBranchId = "";//选择的机构清空

            // The keys "0", "1" and "2" must match the PickFlag switch in SetItemList. Index 0
            // makes "2" the initial pick filter.
            var pickFlags = new List<KeyValuePair<string, string>>();
            pickFlags.Add(new KeyValuePair<string, string>("2", "已拣货"));
            pickFlags.Add(new KeyValuePair<string, string>("1", "部分拣货"));
            pickFlags.Add(new KeyValuePair<string, string>("0", "未拣货"));
            // ValueMember is set before DataSource so that SelectedValue yields the Key string.
            // For example, with the first entry selected, SearchDataList reads "2".
            cbPickFlag.ValueMember = "Key";
            cbPickFlag.DisplayMember = "Value";
            cbPickFlag.DataSource = pickFlags;
            cbPickFlag.SelectedIndex = 0;

            // Index 0 makes "0" the initial approve filter, so unapproved sheets load first.
            var approveFlags = new List<KeyValuePair<string, string>>();
            approveFlags.Add(new KeyValuePair<string, string>("0", "未审核"));
            approveFlags.Add(new KeyValuePair<string, string>("1", "已审核"));
            cbApproveFlag.ValueMember = "Key";
            cbApproveFlag.DisplayMember = "Value";
            cbApproveFlag.DataSource = approveFlags;
            cbApproveFlag.SelectedIndex = 0;

            btnApprove.Visible = Power.CanApprove;
            btnPrint.Visible = Power.CanPrint;

            // The first query uses today's date, pick filter "2", approve filter "0" and an empty
            // branch id.
            SearchDataList();
        }

        private void CloseClick()
        {
            // The exit is logged before the form closes.
            Share.Log("退出配送单页面", true);
            this.Close();
        }

        /// <summary>
        /// Toggles the tick on a row when its first cell is clicked. The grid is ReadOnly, so this
        /// handler is the only way a tick changes.
        /// </summary>
        private void dgvData_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column 0 is the tick column. Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                // Column 0 is the OnOk image column, so its cell is a DataGridViewImageCell.
                var ell = (DataGridViewImageCell)dgvData.Rows[e.RowIndex].Cells[0];
                // The Tag holds the tick state, 1 for ticked and 0 or empty for not ticked. DoWork
                // reads the Tag, not the image. Rows are rebuilt on every page change or query, so
                // only ticks on the visible page take part.
                if (BaseUtil.VarToInt(ell.Tag) == 0)
                {
                    ell.Tag = 1;
                    ell.Value = Resources._checked;
                }
                else
                {
                    ell.Tag = 0;
                    ell.Value = Resources.check;
                }
            }
        }

        /// <summary>
        /// 处理系统按键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // These are the Win32 message ids for key-down and system-key-down. Only these two
            // message kinds are checked for Escape.
            const int WM_KEYDOWN = 0x0100;
            const int WM_SYSKEYDOWN = 0x0104;
            // Escape closes the form, and the key is still passed on to the base handler.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        CloseClick();
                        break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Every click reads the date, both combo boxes and SelectBranchId again.
        /// </summary>
        private void QueryButton_eleClick(object sender, EventArgs e)
        {
            SearchDataList();
        }

        /// <summary>
        /// Runs one query with the current filters and shows the first page of the result. An
        /// online check comes first, then the grid is cleared, then the request is made, and any
        /// exception ends up in one message box.
        /// </summary>
        private void SearchDataList()
        {
            try
            {
                // When offline, this returns before the grid is cleared, so the last results stay
                // on screen.
                if (!FrmPickMenuNew.isInternet)
                {
                    MessageHelper.ShowInfo("断网,无法查询配送单");
                    return;
                }

                // The grid is cleared before the request, so a failed request leaves it empty
                // rather than stale.
                dgvData.Rows.Clear();

                // Only the date part is sent, and the time of day is dropped.
                string time = dtpTime.CurrentTime.ToString("yyyy-MM-dd");
                string approveFlag = BaseUtil.VarToStr(cbApproveFlag.SelectedValue);
                string pickFlag = BaseUtil.VarToStr(cbPickFlag.SelectedValue);

                SheetClient client = new SheetClient();
                // The result replaces DataList completely. If it is null, the grid is already
                // empty, so DoWork finds no ticks and never reads DataList.
                DataList = client.GetDeliveryList(User.posStorageId, SelectBranchId, time, approveFlag, pickFlag);
                // When the result is null or empty, the grid is already clear and both paging
                // buttons are disabled.
                if (DataList != null && DataList.Count > 0)
                {
                    // Each successful query goes back to the first page.
                    startIndex = 0;
                    itemCount = DataList.Count;
                    SetItemList();
                }
                else
                {
                    kmBtnUp.Enabled = false;
                    kmBtnDown.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The grid has already been cleared by this point, so a failed request leaves it
                // empty.
                MessageHelper.ShowInfo(ex.Message);
            }
        }

        /// <summary>
        /// Draws rows DataList[startIndex] up to, but not including, DataList[endIndex], and sets
        /// the paging buttons. It counts on itemCount, which SearchDataList sets, matching
        /// DataList.Count.
        /// </summary>
        private void SetItemList()
        {
            // The Up button can push startIndex below zero, so it is clamped here.
            if (startIndex <= 0)
                startIndex = 0;

            // For example, with 19 items and startIndex 16, endIndex is clamped from 24 to 19.
            // That page shows rows 16 to 18 and disables Down.
            int endIndex = startIndex + showCount;
            if (endIndex >= itemCount)
                endIndex = itemCount;

            // With 19 items and startIndex 8, endIndex is 16, so both Up and Down are enabled.
            kmBtnUp.Enabled = startIndex > 0;
            kmBtnDown.Enabled = endIndex < itemCount;

            // Clearing the rows also drops every tick, because the ticks live in the row cells'
            // Tags.
            dgvData.Rows.Clear();
            for (int i = startIndex; i < endIndex; i++)
            {
                var item = DataList[i];
                // A new row's tick cell shows the column's default unticked image and has no Tag,
                // so it counts as not ticked.
                int idx = dgvData.Rows.Add();
                // Any PickFlag other than "1" or "2", including "0" and null, shows as not picked.
                var pickFlag = "未拣货";
                switch (item.PickFlag)
                {
                    case "1":
                        pickFlag = "部分拣货";
                        break;
                    case "2":
                        pickFlag = "已拣货";
                        break;
                }
                dgvData.Rows[idx].Cells["SheetId"].Value = item.SheetId;
                // Any ApproveFlag other than "1" shows as not approved.
                dgvData.Rows[idx].Cells["ApproveFlag"].Value = item.ApproveFlag == "1" ? "已审核" : "未审核";
                dgvData.Rows[idx].Cells["OperName"].Value = item.OperName;
                dgvData.Rows[idx].Cells["BranchId"].Value = item.BranchId;
                dgvData.Rows[idx].Cells["BranchName"].Value = item.BranchName;
                dgvData.Rows[idx].Cells["PickFlag"].Value = pickFlag;
                // MinValue means the sheet has no date, so the cell is left blank.
                if (item.OperDate != DateTime.MinValue)
                    dgvData.Rows[idx].Cells["OperDate"].Value = item.OperDate.ToString("yyyy-MM-dd");
            }

            // Focus goes back to the grid after every redraw, including after a paging click.
            dgvData.Focus();
            dgvData.Select();
        }

        private void kmBtnUp_Click(object sender, EventArgs e)
        {
            // This returns while the button is disabled, so startIndex only moves within the range
            // SetItemList allowed.
            if (!kmBtnUp.Enabled) return;
            // For example, startIndex 8 becomes 0. From 0 the button is disabled, so this line is
            // not reached.
            startIndex = startIndex - showCount;
            SetItemList();
        }

        private void kmBtnDown_Click(object sender, EventArgs e)
        {
            if (!kmBtnDown.Enabled) return;
            // For example, with 19 items, startIndex 8 becomes 16, which is the last page.
            startIndex = startIndex + showCount;
            SetItemList();
        }

        /// <summary>
        /// 审核操作
        /// </summary>
        /// <param name="list"></param>
        private void ApproveWork(List<string> list)
        {
            // Only ticked sheets that are not yet approved ("1") are sent. Ticked rows that are
            // already approved are skipped without notice.
            var ids = DataList.Where(o => list.Contains(o.SheetId) && o.ApproveFlag != "1").Select(o => o.SheetId).ToList();
            if (!ids.Any())
            {
                MessageHelper.ShowInfo("没有需要审核的单据");
                return;
            }

            // The user is asked to confirm only after the already-approved sheets have been
            // filtered out.
            if (MessageHelper.ShowYesNo("是否确认审核已选择的单据？") != DialogResult.Yes) return;

            var errList = new List<string>();
            // Each sheet is approved on its own. A failure is shown and logged, and the remaining
            // sheets still run. A 100 ms pause follows each successful call.
            foreach (var id in ids)
            {
                try
                {
                    // ApproveDelivery throws on any unsuccessful response, and the catch below
                    // handles that sheet.
                    ApproveDelivery(id);
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    // A message box appears for each failed sheet, so three failures show three
                    // boxes before the final one.
                    errList.Add(ex.Message);
                    var info = "配送单[" + id + "]审核失败: " + ex.Message;
                    MessageHelper.ShowInfo(info);
                    Share.Log(info, true);
                }
            }

            // The list is reloaded, which returns to the first page and clears all ticks.
            SearchDataList();
            // This message appears even when every sheet failed.
            MessageHelper.ShowInfo("审核操作完成");
        }

        /// <summary>
        /// 配送单审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool ApproveDelivery(string id)
        {
            // The signature covers the text "Id=" followed by the id. string.Format with no
            // arguments returns that text unchanged.
            string sign = SignHelper.Sign(string.Format("Id=" + id));
            // The request body carries the id together with its signature.
            string json = JsonConvert.SerializeObject(new { Id = id, sign = sign });
            var apiAddress = ClientGlobal.BaseAddress;//配送端接口地址
            // The reply is read as an ApiResponse wrapping a bool. The Authorization header comes
            // from BufferList.
            var apiResponse = JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpUtility.AuthorPost($"{apiAddress}/api/Delivery/Delivery/ApproveDelivery", json, BufferList.HttpAuthorization, 30000)); //从配送端审核配送单
            // Only code 10 counts as success. Any other code throws with the server message, and
            // ApproveWork reports it for that sheet.
            if (apiResponse.Code != 10)
                throw new Exception(apiResponse.Message);
            return apiResponse.Data;
        }

        /// <summary>
        /// 打印操作
        /// </summary>
        /// <param name="list"></param>
        private void PrintWork(List<string> list)
        {
            // Print type "1" needs both a command printer type and a port. Type "2" needs a scale
            // type other than "0". Any other value needs a driver printer. A missing setting stops
            // the whole print run.
            var printType = BufferList.GetSysSettingById("Sheet_Print_Type").Value;
            // All setting values are compared as strings.
            if (printType == "1")
            {
                var cmdPrint = BufferList.GetSysSettingById("Sheet_CmdPrint_Type").Value;
                var cmdPort = BufferList.GetSysSettingById("Sheet_CmdPrint_Port").Value;
                if (string.IsNullOrEmpty(cmdPrint) || cmdPrint == "无" || string.IsNullOrEmpty(cmdPort))
                {
                    MessageHelper.ShowInfo("请先选择指令打印机");
                    return;
                }
            }
            else if (printType == "2")
            {
                var pc = BufferList.GetSysSettingById("Retail_WeighScale_Type").Value;
                if (pc == "0" || string.IsNullOrEmpty(pc))
                {
                    MessageHelper.ShowInfo("请先选择PC秤");
                    return;
                }
            }
            else
            {
                var sheetPrinter = BufferList.GetSysSettingById("SheetPrinter").Value;
                if (string.IsNullOrEmpty(sheetPrinter) || sheetPrinter == "无")
                {
                    MessageHelper.ShowInfo("请先选择驱动打印机");
                    return;
                }
            }

            // The page format is checked for every print type, after the printer check has passed.
            var printPageType = BufferList.GetSysSettingById("PrintType").Value;
            // A page format of "" or "4" counts as not set.
            if (printPageType == "" || printPageType == "4")
            {
                MessageHelper.ShowInfo("请先设置打印格式");
                return;
            }

            // Every ticked sheet is printed, whatever its approval or pick state.
            var details = DataList.Where(o => list.Contains(o.SheetId)).ToList();
            if (!details.Any())
            {
                MessageHelper.ShowInfo("没有需要打印的单据");
                return;
            }

            if (MessageHelper.ShowYesNo("是否确认打印已选择的单据？") != DialogResult.Yes) return;

            var errList = new List<string>();
            // Sheets print in DataList order, not in the order they were ticked.
            foreach (var item in details)
            {
                try
                {
                    // Each sheet is written to XML first, and the factory print object then runs
                    // the sheet print. A failure is logged only, and the loop goes on.
                    var printer = new VELTELIX.print.PosPrint() { IsSheetPrint = true };
                    printer.WriteDeliveryToXml(item);
                    // A fresh print object is taken by the name "SheetPrint" for each sheet, after
                    // that sheet's XML has been written.
                    var objPrint = VELTELIX.print.FactoryPrint.GetPrintObj("SheetPrint");
                    objPrint.ExecSheetPrint();
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    errList.Add(ex.Message);
                    Share.Log(ex.Message, true);
                }
            }
            // Unlike approval, printing does not reload the list, so the ticks and the current
            // page stay as they were.
            MessageHelper.ShowInfo("打印操作完成");
        }

        private void DoWork(int type)
        {
            // EndEdit commits any pending cell edit before the tick Tags are read.
            dgvData.EndEdit();
            // isBusy blocks a second click from starting another run while one is in progress. The
            // finally block always clears it.
            if (isBusy) return;
            try
            {
                isBusy = true;
                var selectList = new List<string>();
                // Only rows on the current page are scanned, so ticks made before a page change or
                // a query are gone.
                foreach (DataGridViewRow row in dgvData.Rows)
                {
                    // The cell is cast by index 0 and the id is read by column name, which ties
                    // this loop to the grid's column layout.
                    if (BaseUtil.VarToInt(((DataGridViewImageCell)row.Cells[0]).Tag) == 1)
                        selectList.Add(BaseUtil.VarToStr(row.Cells["SheetId"].Value));
                }

                if (selectList.Any())
                {
                    // Type 0 approves. Any other type prints.
                    if (type == 0)
                        ApproveWork(selectList);
                    else
                        PrintWork(selectList);
                }
                else
                {
                    MessageHelper.ShowInfo("请选择单据");
                }
            }
            catch (Exception ex)
            {
                // This catches errors from ApproveWork or PrintWork that happen outside their
                // per-sheet loops, such as a failing settings lookup or a failing reload.
                MessageHelper.ShowInfo(ex.Message);
                Share.Log(ex.Message, true);
            }
            finally
            {
                isBusy = false;
            }
        }

        private void btnApprove_eleClick(object sender, EventArgs e)
        {
            // Type 0 selects the approve path in DoWork.
            DoWork(0);
        }

        private void btnPrint_eleClick(object sender, EventArgs e)
        {
            // Any non-zero type selects the print path, and this handler passes 1.
            DoWork(1);
        }

        /// <summary>
        /// Opens the branch picker as a modal dialog. On OK it stores the chosen id, shows the
        /// chosen name on the button and runs the query again. On cancel the filter stays as it
        /// was.
        /// </summary>
        private void btnBranch_Click(object sender, EventArgs e)
        {
            SelectBranch select = new SelectBranch("DS");
            if (select.ShowDialog() == DialogResult.OK)
            {
                this.SelectBranchId = select.SelectId;
                this.btnBranch.labStrText = select.SelectName;
                this.SearchDataList();
                this.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created and the form is being disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row table with a 55-pixel filter bar, the grid filling the middle and a
        /// 55-pixel button bar. The table is added before pageBorder, which docks to fill the whole
        /// form as its frame. The columns are added in the order that gives OnOk index 0, which the
        /// tick code relies on. The grid is read-only, allows a single full-row selection and draws
        /// rows 50 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.dgvData = new DataGridView();
            this.OnOk = new DataGridViewImageColumn();
            this.SheetId = new DataGridViewTextBoxColumn();
            this.OperDate = new DataGridViewTextBoxColumn();
            this.OperName = new DataGridViewTextBoxColumn();
            this.BranchId = new DataGridViewTextBoxColumn();
            this.BranchName = new DataGridViewTextBoxColumn();
            this.PickFlag = new DataGridViewTextBoxColumn();
            this.ApproveFlag = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cbApproveFlag = new ComboBox();
            this.cbPickFlag = new ComboBox();
            this.btnBranch = new TellaRel.UserControls.enterCon();
            this.QueryButton = new TellaRel.UserControls.enterCon();
            this.panel2 = new Panel();
            this.kmBtnDown = new TellaRel.UserControls.Btn.BtnTwo();
            this.kmBtnUp = new TellaRel.UserControls.Btn.BtnTwo();
            this.btnApprove = new TellaRel.UserControls.Btn.BtnTwo();
            this.btnPrint = new TellaRel.UserControls.Btn.BtnTwo();
            this.pageBorder = new TellaRel.UserControls.function.pageBorder();
            this.dtpTime = new UCDatePickerExt3();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgvData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Location = new Point(4, 32);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            this.tableLayoutPanel1.Size = new Size(796, 568);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.BackgroundColor = Color.White;
            this.dgvData.BorderStyle = BorderStyle.None;
            this.dgvData.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.White;
            headerStyle.Font = new Font("宋体", 10.5F);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvData.ColumnHeadersHeight = 40;
            this.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvData.Columns.AddRange(new DataGridViewColumn[] {
            this.OnOk,
            this.SheetId,
            this.OperDate,
            this.OperName,
            this.BranchId,
            this.BranchName,
            this.PickFlag,
            this.ApproveFlag});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = Color.White;
            defaultStyle.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = Color.FromArgb(219, 238, 255);
            defaultStyle.SelectionForeColor = SystemColors.ControlText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = defaultStyle;
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.GridColor = Color.Silver;
            this.dgvData.Location = new Point(3, 58);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = Color.FromArgb(219, 238, 255);
            rowHeaderStyle.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvData.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowHeadersWidth = 25;
            this.dgvData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Font = new Font("宋体", 10.5F);
            this.dgvData.RowsDefaultCellStyle = rowsStyle;
            this.dgvData.RowTemplate.Height = 50;
            this.dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new Size(790, 452);
            this.dgvData.TabIndex = 172;
            this.dgvData.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvData_CellMouseClick);
            // 
            // OnOk
            // 
            this.OnOk.HeaderText = "操作";
            this.OnOk.Image = Resources.check;
            this.OnOk.Name = "OnOk";
            this.OnOk.ReadOnly = true;
            this.OnOk.Width = 60;
            // 
            // SheetId
            // 
            this.SheetId.DataPropertyName = "Id";
            this.SheetId.HeaderText = "单号";
            this.SheetId.Name = "SheetId";
            this.SheetId.ReadOnly = true;
            this.SheetId.Width = 152;
            // 
            // OperDate
            // 
            this.OperDate.HeaderText = "制单日期";
            this.OperDate.Name = "OperDate";
            this.OperDate.ReadOnly = true;
            // 
            // OperName
            // 
            this.OperName.HeaderText = "制单人";
            this.OperName.Name = "OperName";
            this.OperName.ReadOnly = true;
            this.OperName.Width = 90;
            // 
            // BranchId
            // 
            this.BranchId.HeaderText = "机构编码";
            this.BranchId.Name = "BranchId";
            this.BranchId.ReadOnly = true;
            this.BranchId.Width = 90;
            // 
            // BranchName
            // 
            this.BranchName.HeaderText = "机构名称";
            this.BranchName.Name = "BranchName";
            this.BranchName.ReadOnly = true;
            this.BranchName.Width = 120;
            // 
            // PickFlag
            // 
            this.PickFlag.HeaderText = "拣货状态";
            this.PickFlag.Name = "PickFlag";
            this.PickFlag.ReadOnly = true;
            this.PickFlag.Width = 88;
            // 
            // ApproveFlag
            // 
            this.ApproveFlag.HeaderText = "审核状态";
            this.ApproveFlag.Name = "ApproveFlag";
            this.ApproveFlag.ReadOnly = true;
            this.ApproveFlag.Width = 88;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dtpTime);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbApproveFlag);
            this.panel1.Controls.Add(this.cbPickFlag);
            this.panel1.Controls.Add(this.btnBranch);
            this.panel1.Controls.Add(this.QueryButton);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(796, 55);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10F);
            this.label2.Location = new Point(485, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 14);
            this.label2.TabIndex = 184;
            this.label2.Text = "审核状态:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10F);
            this.label1.Location = new Point(293, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 14);
            this.label1.TabIndex = 183;
            this.label1.Text = "拣货状态:";
            // 
            // cbApproveFlag
            // 
            this.cbApproveFlag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbApproveFlag.Font = new Font("宋体", 15F);
            this.cbApproveFlag.ForeColor = Color.FromArgb(51, 51, 51);
            this.cbApproveFlag.FormattingEnabled = true;
            this.cbApproveFlag.Location = new Point(561, 11);
            this.cbApproveFlag.Name = "cbApproveFlag";
            this.cbApproveFlag.Size = new Size(110, 28);
            this.cbApproveFlag.TabIndex = 132;
            // 
            // cbPickFlag
            // 
            this.cbPickFlag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPickFlag.Font = new Font("宋体", 15F);
            this.cbPickFlag.ForeColor = Color.FromArgb(51, 51, 51);
            this.cbPickFlag.FormattingEnabled = true;
            this.cbPickFlag.Location = new Point(369, 13);
            this.cbPickFlag.Name = "cbPickFlag";
            this.cbPickFlag.Size = new Size(110, 28);
            this.cbPickFlag.TabIndex = 132;
            // 
            // btnBranch
            // 
            this.btnBranch.BackgroundImage = Resources.btn_blue;
            this.btnBranch.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnBranch.defaultBackImage = Resources.btn_blue;
            this.btnBranch.Font = new Font("宋体", 9F);
            this.btnBranch.IsActive = 0;
            this.btnBranch.labColor = Color.White;
            this.btnBranch.labFont = new Font("微软雅黑", 13F);
            this.btnBranch.labImageLayout = ImageLayout.Stretch;
            this.btnBranch.labStrText = "选择机构";
            this.btnBranch.Location = new Point(178, 5);
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new Size(111, 42);
            this.btnBranch.TabIndex = 180;
            this.btnBranch.Click += new EventHandler(this.btnBranch_Click);
            // 
            // QueryButton
            // 
            this.QueryButton.BackgroundImage = Resources.btn_blue;
            this.QueryButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.QueryButton.defaultBackImage = Resources.btn_blue;
            this.QueryButton.Font = new Font("宋体", 9F);
            this.QueryButton.IsActive = 0;
            this.QueryButton.labColor = Color.White;
            this.QueryButton.labFont = new Font("微软雅黑", 13F);
            this.QueryButton.labImageLayout = ImageLayout.Stretch;
            this.QueryButton.labStrText = "查询";
            this.QueryButton.Location = new Point(680, 5);
            this.QueryButton.Name = "QueryButton";
            this.QueryButton.Size = new Size(100, 42);
            this.QueryButton.TabIndex = 178;
            this.QueryButton.Click += new EventHandler(this.QueryButton_eleClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.kmBtnDown);
            this.panel2.Controls.Add(this.kmBtnUp);
            this.panel2.Controls.Add(this.btnApprove);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 516);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(790, 49);
            this.panel2.TabIndex = 2;
            // 
            // kmBtnDown
            // 
            this.kmBtnDown.BackColor = Color.FromArgb(243, 114, 95);
            this.kmBtnDown.BackgroundImage = Resources.btn_blue;
            this.kmBtnDown.BackgroundImageLayout = ImageLayout.Stretch;
            this.kmBtnDown.BtnFont = new Font("Microsoft Sans Serif", 12.8F);
            this.kmBtnDown.BtnForeColor = Color.White;
            this.kmBtnDown.BtnId = null;
            this.kmBtnDown.BtnText = "下一页";
            this.kmBtnDown.defaultBackColor = Color.FromArgb(243, 114, 95);
            this.kmBtnDown.ForeColor = Color.FromArgb(243, 114, 95);
            this.kmBtnDown.Location = new Point(140, 3);
            this.kmBtnDown.Margin = new Padding(0);
            this.kmBtnDown.Name = "kmBtnDown";
            this.kmBtnDown.Size = new Size(100, 42);
            this.kmBtnDown.TabIndex = 9;
            this.kmBtnDown.eleClick += new EventHandler(this.kmBtnDown_Click);
            // 
            // kmBtnUp
            // 
            this.kmBtnUp.BackColor = Color.FromArgb(243, 114, 95);
            this.kmBtnUp.BackgroundImage = Resources.btn_blue;
            this.kmBtnUp.BackgroundImageLayout = ImageLayout.Stretch;
            this.kmBtnUp.BtnFont = new Font("Microsoft Sans Serif", 12.8F);
            this.kmBtnUp.BtnForeColor = Color.White;
            this.kmBtnUp.BtnId = null;
            this.kmBtnUp.BtnText = "上一页";
            this.kmBtnUp.defaultBackColor = Color.FromArgb(243, 114, 95);
            this.kmBtnUp.ForeColor = Color.FromArgb(243, 114, 95);
            this.kmBtnUp.Location = new Point(10, 3);
            this.kmBtnUp.Margin = new Padding(0);
            this.kmBtnUp.Name = "kmBtnUp";
            this.kmBtnUp.Size = new Size(100, 42);
            this.kmBtnUp.TabIndex = 9;
            this.kmBtnUp.eleClick += new EventHandler(this.kmBtnUp_Click);
            // 
            // btnApprove
            // 
            this.btnApprove.BackColor = Color.FromArgb(243, 114, 95);
            this.btnApprove.BackgroundImage = Resources.btn_blue;
            this.btnApprove.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnApprove.BtnFont = new Font("Microsoft Sans Serif", 12.8F);
            this.btnApprove.BtnForeColor = Color.White;
            this.btnApprove.BtnId = null;
            this.btnApprove.BtnText = "审核";
            this.btnApprove.defaultBackColor = Color.FromArgb(243, 114, 95);
            this.btnApprove.ForeColor = Color.FromArgb(243, 114, 95);
            this.btnApprove.Location = new Point(550, 3);
            this.btnApprove.Margin = new Padding(0);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new Size(100, 42);
            this.btnApprove.TabIndex = 9;
            this.btnApprove.eleClick += new EventHandler(this.btnApprove_eleClick);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Right;
            this.btnPrint.BackColor = Color.FromArgb(243, 114, 95);
            this.btnPrint.BackgroundImage = Resources.btn_blue;
            this.btnPrint.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrint.BtnFont = new Font("Microsoft Sans Serif", 12.8F);
            this.btnPrint.BtnForeColor = Color.White;
            this.btnPrint.BtnId = null;
            this.btnPrint.BtnText = "打印";
            this.btnPrint.defaultBackColor = Color.FromArgb(243, 114, 95);
            this.btnPrint.ForeColor = Color.FromArgb(243, 114, 95);
            this.btnPrint.Location = new Point(670, 3);
            this.btnPrint.Margin = new Padding(0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(100, 42);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.eleClick += new EventHandler(this.btnPrint_eleClick);
            // 
            // pageBorder
            // 
            this.pageBorder.BackColor = Color.White;
            this.pageBorder.Dock = DockStyle.Fill;
            this.pageBorder.labStrText = "配送单";
            this.pageBorder.Location = new Point(0, 0);
            this.pageBorder.Margin = new Padding(0);
            this.pageBorder.Name = "pageBorder";
            this.pageBorder.ShowClose = true;
            this.pageBorder.Size = new Size(800, 600);
            this.pageBorder.TabIndex = 0;
            this.pageBorder.TitleBackColor = Color.FromArgb(97, 116, 140);
            // 
            // dtpTime
            // 
            this.dtpTime.BackColor = Color.Transparent;
            this.dtpTime.BorderStyle = BorderStyle.FixedSingle;
            this.dtpTime.CurrentTime = new DateTime(2020, 10, 22, 14, 42, 39, 764);
            this.dtpTime.DateFormat = "yyyy-MM-dd";
            this.dtpTime.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dtpTime.ForeColor = Color.Black;
            this.dtpTime.Location = new Point(2, 11);
            this.dtpTime.Margin = new Padding(0);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new Size(172, 36);
            this.dtpTime.TabIndex = 185;
            this.dtpTime.TimeType = DateTimePickerType.Date;
            // 
            // DeliveryList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(252, 252, 252);
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pageBorder);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DeliveryList";
            this.Load += new EventHandler(this.DeliveryList_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvData)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
