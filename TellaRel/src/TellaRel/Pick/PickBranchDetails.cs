/*
 * Shows one item's picking progress per branch in a paged, read-only grid. The constructor merges
 * the incoming lines into one row per branch and item. Load then fits the page size to the grid
 * height, fills the header totals and shows the first page. The previous and next buttons move
 * startIndex by whole pages and redraw only that slice of _pickList. Quantities are doubled and
 * shown in 斤 when the Pick_Shijin setting is "1", otherwise shown in kg.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quanerel.Core;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Pick.Model;
using TellaRel.Utils;

namespace TellaRel.Pick
{
    public partial class PickBranchDetails : Form
    {
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                // Windows then paints the form and its children in one off-screen pass, which cuts
                // flicker each time the grid is cleared and refilled.
                createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED       
                return createParams;
            }
        }

        /// <summary>
        /// Starts at 0 and changes only by fPageSize steps, so it always marks the first row of a
        /// page.
        /// </summary>
        private int startIndex = 0; // 开始索引
        private int itemCount = 0; // 明细条数

        private List<PickBranchListData> _pickList = new List<PickBranchListData>(); // 商品明细列表
        private PickTypeEnum _pickType; // 拣货方式
        private string _dataId; // 数据标识
        private bool IsShijin; // 是否是市斤

        public int fCurrentPage = 0; // 当前页码
        public int fPageSize = 0;    // 每页行数
        public int fTotlePage = 0;   // 总页数
        public int fSelectIndex = 0; // 选择行索引,初始为反选状态

        public PickBranchDetails(List<PickBranchItem> list, PickTypeEnum pickType, string dateId)
        {
            // Read before any quantity is formatted; only the exact value "1" switches the display
            // to 斤.
            IsShijin = BufferList.GetSysSettingById("Pick_Shijin").Value == "1";

            InitializeComponent();

            #region 窗口自适应

            // 按当前分辨率重新设定当前窗口大小
            if (Screen.PrimaryScreen.Bounds.Width < 1366)
            {
                // Below 1366 pixels wide the form takes a larger share of the screen: a 1280×1024
                // screen gives 1216×921.
                ClientSize = new Size(
                    (int)(Screen.PrimaryScreen.Bounds.Width * 0.95),
                    (int)(Screen.PrimaryScreen.Bounds.Height * 0.9));
            }
            else
            {
                ClientSize = new Size(
                    (int)(Screen.PrimaryScreen.Bounds.Width * 0.8),
                    (int)(Screen.PrimaryScreen.Bounds.Height * 0.8));
            }

            // 窗口高度小于600时使用小尺寸布局
            if (_SysSetting.FormHeight < 600)
            {
                // Fixes the grid at 375 pixels high, so CalcPageData in Load fits fewer rows per
                // page.
                InitializeComponentSmall();
            }

            #endregion

            #region 事件处理
            //退出
            pageBorder1.eleClickClose += (o, args) => OnExit();
            #endregion

            #region 初始化数据

            // Only builds _pickList here; the grid is filled in Load, after layout has given
            // dgvData its real height.
            ConvertShowData(list);
            _pickType = pickType;
            _dataId = dateId;
            #endregion
        }

        private void InitializeComponentSmall()
        {
            dgvData.Size = new Size(800, 375);
            pageBorder1.Size = new Size(800, 480);
            ClientSize = new Size(800, 480);
        }

        #region 页面事件

        private void PickBranchDetails_Load(object sender, EventArgs e)
        {
            // Must run before LoadData, because the row height it sets in RowTemplate applies only
            // to rows added afterwards.
            CalcPageData();
            if (_pickList.Any())
            {
                // Uses the first row's item name for the header label.
                txtBranchName.Text = _pickList[0].ItemName;
                LoadData(_pickList);
            }
            else
            {
                MessageHelper.ShowInfo("没有明细数据。", null);
            }
            Share.Log("进入商品明细页面", true);
        }

        #endregion

        /// <summary>
        /// 转化展示数据
        /// </summary>
        /// <param name="pickEntity"></param>
        private void ConvertShowData(List<PickBranchItem> pickEntity)
        {
            // Lines with the same branch and item collapse into one row. Two lines with PsQty 2
            // and 3 and PickQty 1 and 3 become one row with PsQty 5 and PickQty 4. The row is
            // marked 已拣 if any of its lines has PickState "1".
            _pickList =
                pickEntity.GroupBy(s => new { s.BranchId, s.BranchName, s.ItemId, s.ItemName, })
                    .Select(o => new PickBranchListData()
                    {
                        BranchId = o.Key.BranchId,
                        BranchName = o.Key.BranchName,
                        ItemId = o.Key.ItemId,
                        ItemName = o.Key.ItemName,
                        PsQty = o.Sum(k => k.PsQty),
                        PickQty = o.Sum(f => f.PickQty),
                        PickState = o.Where(p => p.PickState == "1").Count() > 0 ? "已拣" : "未拣",
                        LackStatus = o.ToList().GetLackStatus()
                    }).ToList();
        }

        /// <summary>
        /// 载入拣货明细列表
        /// </summary>
        /// <param name="pickEntity"></param>
        private void LoadData(List<PickBranchListData> pickEntity)
        {
            double totalPsQty = 0;
            double totalPickQty = 0;
            double totalDiffQty = 0;
            dgvData.Rows.Clear();
            // Paging in kmBtnUp_Click, kmBtnDown_Click and SetItemList is bounded by this count.
            itemCount = pickEntity.Count;
            // The header totals cover every row, not just the visible page. The difference is
            // planned minus picked, so it is negative when more was picked than planned.
            var psQty = pickEntity.Sum(o => o.PsQty);
            var pickQty = pickEntity.Sum(o => o.PickQty);
            var diffQty = psQty - pickQty;
            totalPsQty += psQty;
            totalPickQty += pickQty;
            totalDiffQty += diffQty;
            txtCount.Text = pickEntity.Count().ToString();
            // Header labels carry the unit suffix, while grid cells show only the rounded number.
            txtTotal.Text = Math.Round(UnitConvert(totalPsQty), 3) + GetUnit();
            txtAlready.Text = Math.Round(UnitConvert(totalPickQty), 3) + GetUnit();
            txtDiff.Text = Math.Round(UnitConvert(totalDiffQty), 3) + GetUnit();

            startIndex = 0;
            SetItemList();
        }

        private void SetItemList()
        {
            // Clamps a negative start back to the first page.
            if (startIndex <= 0)
            {
                startIndex = 0;
            }
            // The last page may be short: with 15 rows and 7 per page, startIndex 14 shows only
            // row 14.
            int endIndex = startIndex + fPageSize; // 结束索引
            if (endIndex >= itemCount)
            {
                endIndex = itemCount;
            }
            var list = _pickList;
            dgvData.Rows.Clear();
            for (int i = startIndex; i < endIndex; i++)
            {
                var item = list[i];
                int index = dgvData.Rows.Add();
                // Rows.Add returns 0 for the first row after Clear, so the number continues across
                // pages. With startIndex 7, the first row shows 8.
                dgvData.Rows[index].Cells["No"].Value = startIndex + index + 1;
                dgvData.Rows[index].Cells["PickFlag"].Value = item.PickState;
                dgvData.Rows[index].Cells["BranchId"].Value = item.BranchId;
                dgvData.Rows[index].Cells["BranchName"].Value = item.BranchName;
                dgvData.Rows[index].Cells["LackStatus"].Value = item.LackStatus;
                double psQty = item.PsQty;
                double pickQty = item.PickQty;
                double diffQty = psQty - pickQty;
                dgvData.Rows[index].Cells["Total"].Value = Math.Round(UnitConvert(psQty), 3);
                dgvData.Rows[index].Cells["Already"].Value = Math.Round(UnitConvert(pickQty), 3);
                dgvData.Rows[index].Cells["Diff"].Value = Math.Round(UnitConvert(diffQty), 3);
            }
            dgvData.Focus();
            dgvData.Select();
        }

        private void dgvData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Row index -1 is the column header row, which keeps its default style.
            if (e.RowIndex < 0)
            {
                return;
            }

            var row = dgvData.Rows[e.RowIndex];
            try
            {

                // 拣货标识
                if (e.ColumnIndex == 1)
                {
                    // Column 1 is PickFlag in the designer's column order. 已拣 gets the same green
                    // as the Already column, and anything else is red.
                    e.CellStyle.ForeColor = BaseUtil.VarToStr(row.Cells["PickFlag"].Value) == "已拣" ? Color.FromArgb(3, 255, 188) : Color.Red;
                }

                // 是否缺货
                if (e.ColumnIndex == 4)
                {
                    // Column 4 is LackStatus, which is always drawn red whatever its value.
                    e.CellStyle.ForeColor = Color.Red;
                }
            }
            catch
            {
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            const int WM_KEYDOWN = 0X100;
            const int WM_SYSKEYDOWN = 0X104;
            if ((msg.Msg == WM_KEYDOWN) || (msg.Msg == WM_SYSKEYDOWN))
            {
                switch (keyData)
                {
                    // Escape closes the form, and the key is still passed on to the base handler.
                    case Keys.Escape:
                        OnExit();
                        break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void OnExit()
        {
            // The close button and Escape both end here, so the caller always receives OK.
            this.DialogResult = DialogResult.OK;
            Share.Log("退出商品明细页面", true);
            this.Close();
        }


        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmBtnUp_Click(object sender, EventArgs e)
        {
            if (startIndex == 0) return;
            // Goes back exactly one page; startIndex cannot go below 0 because it only holds page
            // multiples.
            startIndex -= fPageSize;
            SetItemList();
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kmBtnDown_Click(object sender, EventArgs e)
        {
            // Stops when the next page would start past the last row. With 15 rows and 7 per page,
            // startIndex moves 0→7→14 and then stays at 14.
            if (startIndex + fPageSize >= itemCount) return;
            startIndex += fPageSize;
            SetItemList();
        }

        /// <summary>
        /// 计算每页行数
        /// </summary>
        private void CalcPageData()
        {
            // The usable height excludes the 35-pixel header.
            var height = dgvData.Height - dgvData.ColumnHeadersHeight;
            // The count of rows that fit is based on the designer's 60-pixel row height. A
            // 494-pixel grid leaves 459 pixels, which fits 7 rows.
            fPageSize = height / dgvData.RowTemplate.Height;
            // The rows are stretched to fill the height: 459 / 7 = 65, less 1 gives 64 pixels per
            // row.
            dgvData.RowTemplate.Height = height / fPageSize - 1;
        }

        /// <summary>
        /// 转换为展示数量
        /// </summary>
        /// <param name="weigth"></param>
        /// <returns></returns>
        private double UnitConvert(double weigth)
        {
            if (IsShijin)
            {
                // One kilogram is two 市斤, so a 1.5 kg quantity is shown as 3.
                return weigth * 2;
            }
            return weigth;
        }

        /// <summary>
        /// 展示单位
        /// </summary>
        /// <returns></returns>
        private string GetUnit()
        {
            if (IsShijin) return "斤";
            return "kg";
        }

    }
}
