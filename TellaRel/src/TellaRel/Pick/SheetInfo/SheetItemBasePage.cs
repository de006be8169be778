using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;
using PelmeRa_Model;
using PriroVex;
using TellaRel.UserControls.function;
using TellaRel.UserControls.SheetInfo;

namespace TellaRel.Pick.SheetInfo
{
    /// <summary>
    /// 带商品明细的单据页面：标题栏、抬头 panel2（由单据填）、明细列表 leftItemList1、商品输入 itemBox1，
    /// 以及“保存审核”“打印”。载入时依次调用 Info_Load、Load_Control、LoadDraft，再按 SheetAgent.FuncId
    /// 取操作员的权限（SysClient.GetFunPower）交给 SetButtonEnable；离开时有改动则存草稿
    /// </summary>
    public class SheetItemBasePage : Form
    {
        protected string title = "";
        protected Panel panel2;
        protected ItemBox itemBox1;
        protected LeftItemList leftItemList1;
        protected SheetAgent SheetAgent;
        private readonly pageBorder pageBorder = new pageBorder { Dock = DockStyle.Fill, ShowClose = true, Name = "pageBorder" };
        private readonly RadiusButton btnSaveAndApprove = new RadiusButton { Name = "btnSaveAndApprove", Text = "保存审核", Dock = DockStyle.Left, Width = 150 };
        private readonly RadiusButton btnPrint = new RadiusButton { Name = "btnPrint", Text = "打印", Dock = DockStyle.Right, Width = 150 };

        /// <summary>
        /// 操作员在本单据上的权限
        /// </summary>
        internal FuncPower Power { get; private set; } = new FuncPower();

        public SheetItemBasePage()
        {
            panel2 = new Panel { Dock = DockStyle.Top, Height = 75, Name = "panel2" };
            itemBox1 = new ItemBox { Dock = DockStyle.Fill, Name = "itemBox1", Padding = new Padding(10, 0, 10, 10) };
            leftItemList1 = new LeftItemList { Dock = DockStyle.Fill, Name = "leftItemList1" };
            // The agent wraps this exact list, so leftItemList1 must exist before it.
            SheetAgent = new SheetAgent(leftItemList1);

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 76, Padding = new Padding(10) };
            foreach (RadiusButton button in new[] { btnSaveAndApprove, btnPrint })
            {
                button.Font = new Font("微软雅黑", 15F);
                button.BtnBackColor = Color.FromArgb(50, 170, 255);
                button.BtnForeColor = Color.White;
                buttons.Controls.Add(button);
            }
            Panel right = new Panel { Dock = DockStyle.Right, Width = 340 };
            right.Controls.Add(itemBox1);
            right.Controls.Add(buttons);
            // Docking handles later-added controls first: panel2 across the top, then the right
            // column. The item list fills the rest.
            pageBorder.panel5.Controls.Add(leftItemList1);
            pageBorder.panel5.Controls.Add(right);
            pageBorder.panel5.Controls.Add(panel2);
            Controls.Add(pageBorder);

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Font = new Font("微软雅黑", 12F);

            pageBorder.eleClickClose += (s, e) => Close();
            itemBox1.BeforeAdd = BeforeAddItem;
            itemBox1.ItemFound += AddItem;
            // Any list change marks the draft dirty and saves at once. The base SaveDraft does
            // nothing.
            leftItemList1.ItemsChanged += (s, e) =>
            {
                SheetAgent.isUpdateDraft = true;
                SaveDraft();
            };
            btnSaveAndApprove.Click += btnSaveAndApprove_Click;
            btnPrint.Click += (s, e) => Print();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Bounds are set after the base load so the page covers the primary screen's working
            // area.
            Bounds = Screen.PrimaryScreen.WorkingArea;
            // Order matters: Info_Load sets title (and the sheet's state) before the title is
            // shown. Controls exist before the draft fills them by name, and FuncId is set before
            // the power lookup.
            Info_Load();
            pageBorder.labStrText = title;
            Load_Control();
            LoadDraft();
            LoadPower();
            itemBox1.Focus();
        }

        /// <summary>
        /// 离开页面：有未存的改动时存草稿
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // isLeave is set before the last SaveDraft so an override can tell the page is
            // closing.
            SheetAgent.isLeave = true;
            if (SheetAgent.isUpdateDraft)
            {
                SaveDraft();
            }
            base.OnFormClosing(e);
        }

        private void LoadPower()
        {
            FuncPower fp = FrmPickMenuNew.GetFuncPower(SheetAgent.FuncId);
            Power = fp;
            btnSaveAndApprove.Enabled = fp.CanApprove;
            btnPrint.Enabled = fp.CanPrint;
            SetButtonEnable(fp);
        }

        /// <summary>
        /// 输入框找到的商品：先按单据取价（GetItemHandler），再加到明细并存草稿
        /// </summary>
        private void AddItem(Item item)
        {
            try
            {
                // If the handler throws, the item is not added and the draft is not touched.
                GetItemHandler()?.Invoke(item);
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("添加商品异常", "AddItem", "", ex.Message, ex);
                MessageHelper.ShowInfo(ex.Message);
                return;
            }
            leftItemList1.AddItem(item);
            SheetAgent.isUpdateDraft = true;
            SaveDraft();
        }

        private void btnSaveAndApprove_Click(object sender, EventArgs e)
        {
            // An approved sheet is never saved again. The zero-total question comes before
            // Validation, and declining it stops the save.
            if (SheetAgent.ApproveFlag || SheetAgent.RemoveItemList() || !Validation())
            {
                return;
            }
            if (MessageHelper.ShowYesNo("确定保存并审核吗") == DialogResult.Yes)
            {
                // Only a successful save resets to a new sheet; on failure the entered rows stay.
                if (SaveAndApprove())
                {
                    SheetAgent.ClearControls();
                    // Cleared after ClearControls, so a change event raised while emptying the
                    // list cannot leave the draft marked dirty.
                    SheetAgent.isUpdateDraft = false;
                }
                Focus();
            }
        }

        protected virtual void Info_Load()
        {
        }

        protected virtual void Load_Control()
        {
        }

        protected virtual void LoadDraft()
        {
        }

        protected virtual void SaveDraft()
        {
        }

        protected virtual void ShowSelectOne()
        {
        }

        protected virtual void ShowSelectTwo()
        {
        }

        protected virtual bool BeforeAddItem()
        {
            return true;
        }

        /// <summary>
        /// 每个加入明细的商品先经它处理（取价等）；可为 null
        /// </summary>
        protected virtual Action<Item> GetItemHandler()
        {
            return null;
        }

        protected virtual bool Validation()
        {
            return SheetAgent.Validation();
        }

        protected virtual bool Save()
        {
            // The default false makes an unsupported save report failure.
            return false;
        }

        protected virtual bool SaveAndApprove()
        {
            return false;
        }

        protected virtual void SetButtonEnable(FuncPower fp)
        {
        }

        protected virtual void Print()
        {
        }
    }
}
