/*
 * Shows a list of pick lines as a read-only grid with one row per distinct item, a header of
 * summed quantities, and paging buttons. The constructor stores the list and reads whether
 * quantities are shown in 斤. On Load, CalcPageData sizes a page from the grid height before any
 * rows exist. Load then marks lines, and LoadData computes the header sums and resets to the first
 * page. SetItemList and the Up/Down buttons share startIndex and itemCount to choose which slice
 * of the distinct item list is drawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TellaRel.Pick
{
    public partial class PickItemDetails : Form
    {
        /// <summary>
        /// Index into the distinct item list of the first row on the current page; SetItemList
        /// clamps negatives to 0.
        /// </summary>
        private int startIndex;
        /// <summary>
        /// Number of distinct items, set by LoadData; the paging bounds depend on it.
        /// </summary>
        private int itemCount;
        private PickTypeEnum _pickType;
        private string _dataId;
        /// <summary>
        /// True when the "Pick_Shijin" setting is "1"; quantities are then doubled and labelled 斤
        /// instead of kg.
        /// </summary>
        private bool IsShijin;

        public int fCurrentPage;
        public int fPageSize;
        public int fTotlePage;
        public int fSelectIndex;
        protected override CreateParams CreateParams
        {
            get
            {
                // The composited extended style makes Windows paint the form and its child
                // controls double-buffered, which reduces flicker when the grid is refilled.
                var createParams = base.CreateParams;
                createParams.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return createParams;
            }
        }
        List<PelmeRa_Model.PickBranchItem> _pickList = new List<PelmeRa_Model.PickBranchItem>();
        public PickItemDetails(List<PelmeRa_Model.PickBranchItem> list,PickTypeEnum pickType,string dateId)
        {

            IsShijin = (TellaRel.App_Code.BufferList.GetSysSettingById("Pick_Shijin").Value == "1");
            InitializeComponent();
            // Screens narrower than 1366 pixels get 95% by 90% of the screen; wider ones get 80%
            // by 80%.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width < 1366)
            {
                this.ClientSize = new Size((int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width * 0.95), (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height * 0.9));
            }
            else
            {
                this.ClientSize = new Size((int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width * 0.8), (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height * 0.8));
            }

            // A small form height replaces the screen-based size with a fixed 800 by 480 layout.
            if (TellaRel.App_Code._SysSetting.FormHeight < 600)
            {
                InitializeComponentSmall();
            }

            this.pageBorder1.eleClickClose += delegate
            {
                OnExit();
            };
            _pickList = list;
            _pickType = pickType;
            _dataId = dateId;
        }
        private void InitializeComponentSmall()
        {
            this.dgvData.Size = new System.Drawing.Size(800 , 375);
            this.pageBorder1.Size = new Size(800, 480);
            this.ClientSize = new Size(800, 480);
        }
        private void Init()
        {
            // Retitles the page and the name label when picking by item, since the header then
            // names an item instead of a branch.
            if (_pickType == PickTypeEnum.PickByItem)
            {
                this.pageBorder1.labStrText = "门店明细页面";
                this.lb_Name.Text = "商品名称";
            }
        }
        private void PickBranchDetails_Load(object sender, EventArgs e)
        {
            // Must run before LoadData, because SetItemList reads fPageSize.
            CalcPageData();
            if (_pickList.Any())
            {
                var entity = _pickList[0];
                this.txtBranchName.Text = entity.BranchName;
                foreach (var item in _pickList)
                {
                    // Sets the state on the caller's own list entries, so any line with a positive
                    // picked quantity counts as picked in every later sum.
                    if (item.PickQty > 0)
                    {
                        item.PickState = "1";
                    }
                }
                LoadData(_pickList);
            }
            else
            {
                MessageHelper.ShowInfo("没有明细数据。");
            }
            Share.Log("进入商品明细页面", true);
        }
        private void LoadData(List<PelmeRa_Model.PickBranchItem> pickEntity)
        {
            // Anonymous types compare by value, so Distinct keeps one entry per ItemId, Barcode,
            // name and unit combination.
            var itemList = pickEntity.Select(s => new { s.ItemId, s.Barcode, s.ItemSubName, s.ItemUnitName }).Distinct().ToList();
            double total = 0, already = 0, diff = 0;
            this.dgvData.Rows.Clear();
            itemCount = itemList.Count;
            foreach (var item in itemList)
            {

                // Lines are matched by ItemId and Barcode only, and the required quantity of every
                // matching line is summed.
                var items = pickEntity.Where(o => o.ItemId == item.ItemId && o.Barcode == item.Barcode).ToList();
                var curTotal = items.Sum(o=>o.PsQty);
                var curAlready = items.Where(o => o.PickState == "1").Sum(o => o.PickQty) ;
                var curDiff = curTotal - curAlready;
                total += curTotal;
                already += curAlready;
                diff += curDiff;
            }
            this.txtCount.Text = itemList.Count().ToString();
            // Sums are converted, then rounded to three decimals, with the unit appended only in
            // the header.
            this.txtTotal.Text = Math.Round(UnitConvert(total), 3) + GetUnit();
            this.txtAlready.Text = Math.Round(UnitConvert(already), 3) + GetUnit();
            this.txtDiff.Text = Math.Round(UnitConvert(diff), 3) + GetUnit();

            startIndex = 0;
            SetItemList();
        }
        private void SetItemList()
        {
            if (startIndex <= 0)
            {
                startIndex = 0;
            }
            var endIndex = startIndex + fPageSize;
            if (endIndex >= itemCount)
            {
                endIndex = itemCount;
            }
            var entityList = _pickList;
            this.dgvData.Rows.Clear();
            var itemList = entityList.Select(s => new { s.ItemId, s.Barcode, s.ItemSubName, s.ItemUnitName }).Distinct().ToList();
            // Because rows are cleared first, index restarts at 0 on every page, so No =
            // startIndex + index + 1; with page size 8 and startIndex 8, the first row shows 9.
            for (var j = startIndex; j < endIndex; j++)
            {
                var item = itemList[j];
                var items = entityList.Where(o => o.ItemId == item.ItemId && o.Barcode == item.Barcode).ToList();
                var index = dgvData.Rows.Add();
                this.dgvData.Rows[index].Cells["No"].Value = startIndex + index + 1;
                // An item shows as unpicked if any of its lines still has state "0".
                this.dgvData.Rows[index].Cells["PickFlag"].Value = (items.Where(o => o.PickState == "0").ToList()).Any() ? "未拣" : "已拣";
                this.dgvData.Rows[index].Cells["ItemId"].Value = item.ItemId;
                this.dgvData.Rows[index].Cells["ItemName"].Value = item.ItemSubName;
                this.dgvData.Rows[index].Cells["LackStatus"].Value = TellaRel.Utils.PickUtils.GetLackStatus(items);
                this.dgvData.Rows[index].Cells["UnitName"].Value = item.ItemUnitName;


                var total = items.Sum(o => o.PsQty);
                var already = items.Where(o => o.PickState == "1").Sum(o => o.PickQty);
                var diff = total - already;
                this.dgvData.Rows[index].Cells["Total"].Value = Math.Round(UnitConvert(total), 3);
                this.dgvData.Rows[index].Cells["Already"].Value = Math.Round(UnitConvert(already), 3);
                this.dgvData.Rows[index].Cells["Diff"].Value = Math.Round(UnitConvert(diff), 3);
            }
            this.dgvData.Focus();
            this.dgvData.Select();
        }

        private void dgvData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }


            var row = this.dgvData.Rows[e.RowIndex];
            try
            {

                // Column 1 is PickFlag and column 4 is LackStatus, by the order the columns were
                // added to the grid.
                if (e.ColumnIndex == 1)
                {
                    e.CellStyle.ForeColor = Quanerel.Core.BaseUtil.VarToStr(row.Cells["PickFlag"].Value) == "已拣" ? Color.FromArgb(3,255,188) : Color.Red;
                }
                if (e.ColumnIndex == 4)
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
            }
            catch
            {

            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            const int WM_KEYDOWN = 0x100;
            const int WM_SYSKEYDOWN = 0x104;
            if ((msg.Msg == WM_KEYDOWN) || (msg.Msg == WM_SYSKEYDOWN))
            {
                // The key is still passed to the base handler after closing starts.
                if (keyData == Keys.Escape)
                    this.OnExit();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnExit()
        {
            DialogResult = DialogResult.OK;
            Share.Log("退出商品明细页面", true);
            this.Close();
        }
        private void kmBtnUp_Click(object sender, EventArgs e)
        {

            // On the first page nothing happens; otherwise a start that goes negative is clamped
            // to 0 by SetItemList.
            if (startIndex == 0)
            {
                return;
            }
            startIndex -= fPageSize;
            SetItemList();
        }

        private void kmBtnDown_Click(object sender, EventArgs e)
        {
            // Stops when the next page would start at or past the end; with 20 items and page size
            // 8, starts go 0, 8, 16, and the last page shows items 16 to 19.
            if ((startIndex + fPageSize) >= itemCount)
            {
                return;
            }
            startIndex += fPageSize;
            SetItemList();
        }
        private void CalcPageData()
        {
            // Rows that fit below the header at the 60-pixel template height become the page size,
            // and the row height is then stretched to fill the space. For example, 574 minus 35
            // gives 539; 539 / 60 is 8 rows, and rows become 539 / 8 - 1 = 66 pixels.
            int height = dgvData.Height - this.dgvData.ColumnHeadersHeight;
            fPageSize = height / this.dgvData.RowTemplate.Height;
            this.dgvData.RowTemplate.Height = height / fPageSize - 1;
        }
        private double UnitConvert(double weigth)
        {
            // Doubles a kg value to 斤, at two 斤 per kilogram; 1.25 kg becomes 2.5.
            if (IsShijin)
            {
                return weigth * 2;
            }
            return weigth;
        }
        private string GetUnit()
        {
            if (!IsShijin)
            {
                return "kg";
            }
            return "斤";
        }

    }
}
