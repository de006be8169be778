/*
 * Lets the user fill in the buyer, supplier, amount and quantity of one receiving item, which the
 * constructor stores and also puts in Tag. On Load it builds the buyer and supplier choice lists,
 * then either shows a main-sheet item's stored values in disabled inputs or pre-fills any known
 * names and focuses the amount input. The two buttons open a SelectForm and write the chosen Id
 * and Name straight into the item. OnValidate must pass before the typed amount and quantity are
 * copied into the item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TellaRel.ReceivingPage.UserControls
{
    public partial class ReceivingInfoControl:UserControl
    {
        /// <summary>
        /// Filled on Load; stays null if the supplier query returns null.
        /// </summary>
        protected List<PelmeRa_Model.SelectModel> SupplierList { get; set; }//供应商列表
        protected List<PelmeRa_Model.SelectModel> OperatorList { get; set; }//采购员列表
        private PelmeRa_Model.FreshNeedReceiveItem ReceiveItem { get; set; }//收货数据项
        public ReceivingInfoControl(PelmeRa_Model.FreshNeedReceiveItem item)
        {
            ReceiveItem = item;
            // Exposes the same item instance through Tag so a container can get it back from the
            // control.
            this.Tag = item;
            InitializeComponent();
        }

        private void ItemClsControl_Load(object sender, EventArgs e)
        {
            this.OperatorList = new PelmeRa_BLL.FreshNeedReceiveItemBLL().GetOperatorList();
            // Each row's "Id" and "Name" columns are turned into strings for a SelectModel;
            // MnemonicCode is set empty.
            DataTable dt = new CybeLix.SupplierClient().GetSupplier("", "");
            if (dt != null)
            {
                this.SupplierList = new List<PelmeRa_Model.SelectModel>();
                foreach (DataRow row in dt.Rows)
                {
                    this.SupplierList.Add(new PelmeRa_Model.SelectModel()
                        {
                            Id = Quanerel.Core.BaseUtil.VarToStr(row["Id"]),
                            Name = Quanerel.Core.BaseUtil.VarToStr(row["Name"]),
                            MnemonicCode = ""
                        });
                }
            }

            // Main-sheet items are read-only: all four inputs are disabled and show stored values
            // to three decimals, e.g. 12.5 appears as 12.500.
            if (ReceiveItem.SheetSource == PelmeRa_Model.SheetSourceEnum.MainSheet)
            {
                this.rbOperId.Enabled = false;
                this.rbSupplierId.Enabled = false;
                this.inputPurchaseQty.Enabled = false;
                this.inputSubAmt.Enabled = false;
                rbOperId.Text = ReceiveItem.OperName;
                rbSupplierId.Text = ReceiveItem.SupplierName;
                inputPurchaseQty.Text = ReceiveItem.PurchaseQty.ToString("f3");
                inputSubAmt.Text = ReceiveItem.SubAmt.ToString("f3");
            }
            else
            {
                // Empty names leave the designer prompt captions in place.
                if (!string.IsNullOrEmpty(ReceiveItem.OperName))
                {
                    rbOperId.Text = ReceiveItem.OperName;
                }
                if (!string.IsNullOrEmpty(ReceiveItem.SupplierName))
                {
                    rbSupplierId.Text = ReceiveItem.SupplierName;
                }
                this.inputSubAmt.ControlFocus();
            }
        }

        private void rbOperId_Click(object sender, EventArgs e)
        {
            SelectForm FrmOper = new SelectForm(this.OperatorList, "选择采购员");
            // Only OK commits; a cancelled dialog leaves the item and caption unchanged. The item
            // is updated at once, before any OnValidate call.
            if (FrmOper.ShowDialog() == DialogResult.OK)
            {
                ReceiveItem.OperId = FrmOper.ResultModel.Id;
                ReceiveItem.OperName = FrmOper.ResultModel.Name;
                rbOperId.Text = ReceiveItem.OperName;
            }
        }

        private void rbSupplierId_Click(object sender, EventArgs e)
        {
            SelectForm FrmSupp = new SelectForm(this.SupplierList, "选择供应商");
            if (FrmSupp.ShowDialog() == DialogResult.OK)
            {
                ReceiveItem.SupplierId = FrmSupp.ResultModel.Id;
                ReceiveItem.SupplierName = FrmSupp.ResultModel.Name;
                rbSupplierId.Text = ReceiveItem.SupplierName;
            }
        }

        /// <summary>
        /// Stops at the first failing check, in order buyer, supplier, amount, quantity, shows a
        /// message and returns false. Amount must lie in (0, 9999999] and quantity in (0, 99999]:
        /// an amount of 0 fails, 9999999 passes. On a range failure the offending input's text is
        /// selected.
        /// </summary>
        public bool OnValidate()
        {
            if (string.IsNullOrEmpty(ReceiveItem.OperId))
            {
                MessageHelper.ShowInfo("请选择采购员。");
                return false;
            }
            // Supplier presence is judged by SupplierName, while buyer presence is judged by
            // OperId.
            if (string.IsNullOrEmpty(ReceiveItem.SupplierName))
            {
                MessageHelper.ShowInfo("请选择供应商。");
                return false;
            }
            double decSubAmt = Quanerel.Core.BaseUtil.VarToFloat(inputSubAmt.Text);
            if (decSubAmt <= 0 || decSubAmt > 9999999)
            {
                MessageHelper.ShowInfo("请输入有效的金额（0-9999999）。");
                inputSubAmt.ControlSelectAll();
                return false;
            }
            double decPurchaseQty = Quanerel.Core.BaseUtil.VarToFloat(inputPurchaseQty.Text);
            if (decPurchaseQty <= 0 || decPurchaseQty > 99999)
            {
                MessageHelper.ShowInfo("请输入有效的数量（0-99999）。");
                inputPurchaseQty.ControlSelectAll();
                return false;
            }
            // Reached only when every check passed, so a failed validation leaves the item's
            // previous amount and quantity untouched.
            ReceiveItem.SubAmt = decSubAmt;
            ReceiveItem.PurchaseQty = decPurchaseQty;
            return true;
        }
    }
}
