/*
 * Drives a purchase-receiving sheet on top of SheetItemBasePage by overriding its hooks. The user
 * picks a supplier into the read-only txt_SupplierId box, and each item added gets its purchase
 * price from the server for that supplier and branch. Supplier text and the item list are kept in
 * a local XML draft. On save, btnSave_Click runs RemoveItemList, Validation and a confirmation
 * before Save. Save and SaveAndApprove build the same ReceivingNote header and SheetDetail rows
 * and post them in a single request. The two differ only in the IsApprove flag and their messages.
 * The supplier box and SheetAgent are the state shared by every step.
 */
using PriroVex;
using CybeLix;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Pick.SheetInfo;
using TellaRel.UserControls;
using TellaRel.UserControls.SheetInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Quanerel.Core;
using VELTELIX.print;

namespace TellaRel.SheetInfo
{
    public partial class Sheet_SupplierDeliveryReceivingInfo : SheetItemBasePage
    {
        /// <summary>
        /// Filled from system settings in Info_Load; Purchase_ReceivingNote_PayDays sets how many
        /// days ahead the header's PayDate lies.
        /// </summary>
        public string Purchase_ReceivingNote_CheckOrder;
        public string Purchase_ReceivingNote_CheckOrderQty;
        public string Purchase_ReceivingNote_PayDays;
        /// <summary>
        /// 草稿表头文件名及路径
        /// </summary>
        public String DraftfileName = "\\supplierDeliveryReceivingInfo_" + User.posBranchId + "_" + User.oper.Id + ".xml";
        /// <summary>
        /// 界面2文件名及路径
        /// </summary>
        public String DraftfileName2 = "\\supplierDeliveryReceivingInfo2_" + User.posBranchId + "_" + User.oper.Id + ".xml";
        /// <summary>
        /// 所选中的门店机构编号
        /// </summary>
        public String SelectBranchId = String.Empty;
        /// <summary>
        /// 单据类型
        /// </summary>
        private string sheetType = "SQ";

        public System.Data.DataTable dt;

        /// <summary>
        /// Adds extended window styles for the whole page; composited painting double-buffers all
        /// child controls, which cuts flicker when the many custom controls redraw.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;  //WS_EX_COMPOSITED
                // The layered style is added only when this setting holds the exact string "true";
                // any other value, including "True", leaves it off.
                if (_SysSetting.IsXpOr2003 == "true")
                {
                    cp.ExStyle |= 0x00080000;  //WS_EX_LAYERED
                }
                return cp;
            }
        }

        public Sheet_SupplierDeliveryReceivingInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 根据商品编号查询弹出 BOX1,供用户选择
        /// </summary>
        protected override void ShowSelectOne()
        {

        }

        /// <summary>
        /// 根据供应商编号查询弹出 BOX2,供用户选择
        /// </summary>
        protected override void ShowSelectTwo()
        {
            //弹出一条或多条符合条件的供应商供用户选择
            if (SheetAgent.ItemListAll.Any())
            {
                // Items already in the list carry prices fetched for the current supplier by
                // GetItemHandler, so the supplier is locked once any item exists.
                MessageHelper.ShowInfo("已选商品，不允许切换供应商");
                return;
            }
            // Only a new sheet may change its supplier; for an existing one the call returns
            // without any message.
            if (!SheetAgent.IsNewEntity)
            {
                return;
            }
            // The dialog is filtered by SheetAgent.sheetType, which Info_Load sets to "CG", not by
            // this page's own sheetType field "SQ".
            SelectSupplier frm = new SelectSupplier(SheetAgent.sheetType);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The box holds the dialog's display name; every later use runs it through
                // BaseUtil.DecodeKeyAsStr to get the supplier id sent to the server.
                txt_SupplierId.Text = frm.SelectItemName;
                // Marks the draft as changed so the new supplier is written out with the item
                // list.
                SheetAgent.isUpdateDraft = true;
                this.Focus();
            }
        }


        protected override void Info_Load()
        {
            // Item prices in GetItemHandler are looked up for this branch, captured once at load.
            SelectBranchId = User.posBranchId;
            title = "采购收货";
            Share.Log("进入采购收货Info_Load", true);

            // FuncId and sheetType here configure SheetAgent; the sheet number requested in Save
            // uses the private sheetType "SQ" instead.
            SheetAgent.sheetType = "CG";
            SheetAgent.FuncId = "01035";

            //参数设置
            Purchase_ReceivingNote_CheckOrder = BufferList.GetSysSettingById("Purchase_ReceivingNote_CheckOrder").Value;
            // GetSysSettingById(...).Value is read without a null check, so each of these settings
            // must exist when the page loads.
            Purchase_ReceivingNote_CheckOrderQty = BufferList.GetSysSettingById("Purchase_ReceivingNote_CheckOrderQty").Value;
            Purchase_ReceivingNote_PayDays = BufferList.GetSysSettingById("Purchase_ReceivingNote_PayDays").Value;

            //初始化商品选择控件
            itemBox1.LoadItemBox(true, false, false, "");

            //允许使用余额
            SheetAgent.isUseBalance = true;
        }

        protected override void Load_Control()
        {
            // Both branches allow quantity entry and deletion with three decimals; only price
            // entry differs, and it is allowed just when the operator may see cost prices ("0").
            if (User.oper.HideCostPriceFlag == "0")  //隐藏进货价权限为否
            {
                this.leftItemList1.ItemInputFormatNum = 3;
                this.leftItemList1.ItemNumCanInput = true;
                this.leftItemList1.ItemPriceCanInput = true;
                this.leftItemList1.CanDelete = true;
            }
            else
            {
                this.leftItemList1.ItemInputFormatNum = 3;
                this.leftItemList1.ItemNumCanInput = true;
                this.leftItemList1.ItemPriceCanInput = false;
                this.leftItemList1.CanDelete = true;
            }

            // 鲜品进价上浮设置
            leftItemList1.FreshPurchasePriceRaiseRateFlag = false;
            // Defaults stay in force offline or when no Operator row comes back; only a successful
            // online lookup overrides them.
            leftItemList1.FreshPurchasePriceRaiseRate = 0;
            if (FrmPickMenuNew.isInternet)
            {
                SheetClient sheetClient = new SheetClient();
                // Single quotes in the operator id are doubled so the id stays inside its quoted
                // literal in the Filter text; a null id becomes an empty string.
                SheetParamRequest sheetParamRequest = new SheetParamRequest { Columns = "FreshPurchasePriceRaiseRateFlag, FreshPurchasePriceRaiseRate", FromTables = "Operator", Filter = "and Id='" + (User.oper.Id ?? "").Replace("'", "''") + "' " };
                System.Data.DataTable dt = sheetClient.GetSheetDataList(sheetParamRequest);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The flag is true only when the column's text is exactly "1"; the rate is
                    // converted with BaseUtil.VarToFloat.
                    leftItemList1.FreshPurchasePriceRaiseRateFlag = "1".Equals(BaseUtil.VarToStr(dt.Rows[0]["FreshPurchasePriceRaiseRateFlag"]));
                    leftItemList1.FreshPurchasePriceRaiseRate = BaseUtil.VarToFloat(dt.Rows[0]["FreshPurchasePriceRaiseRate"]);
                }
            }

        }

        /// <summary>
        /// 读取草稿--只读取初次加载的抬头数据(空抬头只读取商品列表)
        /// </summary>
        protected override void LoadDraft()
        {
            //载入第一页草稿数据
            SheetAgent.LoadDraft(panel2, DraftfileName);
        }

        /// <summary>
        /// 保存草稿--只保存初次加载的抬头数据
        /// </summary>
        protected override void SaveDraft()
        {
            // A draft is written only when there is a supplier or at least one item.
            if (String.IsNullOrEmpty(txt_SupplierId.Text) && SheetAgent.ItemListAll.Count == 0)
            {
                // While the page stays open an empty sheet just shows a notice. When isLeave is
                // set, the old draft file is deleted instead, so an emptied sheet does not come
                // back on the next load.
                if (!SheetAgent.isLeave)
                {
                    MessageHelper.ShowInfo("没有信息,无法保存");
                    return;
                }
                SheetAgent.ClearFile(DraftfileName);
                return;
            }
            //保存草稿数据--抬头控件只保存第一页
            List<SheetMasterTable> itemData = new List<SheetMasterTable>
            {
               new SheetMasterTable("txt_VoucherId", ""),
               new SheetMasterTable("txt_SupplierId", txt_SupplierId.Text)
            };
            // Only the first header page is stored: the supplier text plus an always-empty voucher
            // entry; SheetAgent is handed the file name and the header pairs.
            SheetAgent.SaveDraft(itemData, DraftfileName);
        }

        /// <summary>
        /// 添加明细之前做的验证，这时明细数据还没添加
        /// </summary>
        /// <returns></returns>
        protected override bool BeforeAddItem()
        {
            // Blocks adding items until a supplier is chosen, because GetItemHandler needs the
            // supplier id to look up each item's price.
            if (BaseUtil.IsEmpty(txt_SupplierId.Text))
            {
                MessageHelper.ShowInfo("请选择供应商");
                return false;
            }
            return true;
        }


        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        protected override bool Validation()
        {
            // Saving needs the server for the relation check below and for the request itself, so
            // an offline state fails at once.
            if (!FrmPickMenuNew.isInternet)
            {
                MessageHelper.ShowInfo("断网，无法保存");
                return false;
            }
            Share.Log("进入采购收货Validation", true);
            if (String.IsNullOrEmpty(txt_SupplierId.Text))
            {
                MessageHelper.ShowInfo("请选择供应商");
                return false;
            }
            // Shared checks in SheetAgent run before the server call; a false result stops here
            // without a further message from this page.
            if (!SheetAgent.Validation())
            {
                return false;
            }

            SheetClient sheetClient = new SheetClient();
            // Builds a quoted, comma-separated id list. Items A01 and B02 give 'A01','B02', and an
            // empty list gives an empty string.
            string inItemIds = string.Join(",", SheetAgent.ItemListAll.Select(x => "'" + BaseUtil.VarToStr(x.ItemId) + "'").ToList());
            // The server returns the ids that have no supply relation with this supplier at this
            // branch; any entry rejects the whole sheet and lists them.
            List<string> noSupplierList = sheetClient.IsExistItemSupplier(new IsExistItemSupplierResponse { supplierId = BaseUtil.DecodeKeyAsStr(txt_SupplierId.Text), itemIds = inItemIds, branchId = User.posBranchId });
            if (noSupplierList.Any())
            {
                MessageHelper.ShowInfo("以下商品与供应商不存在供应关系:" + string.Join(",", noSupplierList));
                return false;
            }

            Share.Log("采购收货Validation_成功", true);
            return true;
        }

        /// <summary>
        /// Runs for each added item and overwrites both PurchasePrice and HidActualPrice with the
        /// server price. Offline the item keeps whatever price it already had.
        /// </summary>
        protected override Action<Item> GetItemHandler()
        {
            return delegate (Item item)
            {
                if (FrmPickMenuNew.isInternet)
                {
                    SheetClient sheetClient = new SheetClient();
                    String supplierId = BaseUtil.DecodeKeyAsStr(txt_SupplierId.Text);
                    // Looks the price up by supplier, the branch captured in Info_Load, item id
                    // and barcode; the decimal result is stored as double.
                    decimal purchasePrice = sheetClient.GetItemPurchasePrice(supplierId, SelectBranchId, item.Id, item.BarCode);
                    item.PurchasePrice = Convert.ToDouble(purchasePrice);
                    item.HidActualPrice = item.PurchasePrice;
                }
            };
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected override bool Save()
        {
            //保存采购收货
            try
            {
                // The whole body sits in a try block, so any exception from the clients is logged,
                // shown to the user, and reported as false.
                Share.Log("进入采购收货Save", true);
                if (SheetAgent.IsNewEntity)
                {
                    SheetClient sheetClient = new SheetClient(); //获取单号
                    string sheetId = SheetAgent.SheetId;
                    // A number already held by SheetAgent is reused. Because it is stored back
                    // before the request, a failed attempt keeps its number and a retry does not
                    // request another.
                    if (BaseUtil.IsEmpty(sheetId))
                    {
                        sheetId = sheetClient.GetSheetNo(sheetType, User.oper.BranchId);
                    }
                    SheetAgent.SheetId = sheetId;

                    String supplierId = BaseUtil.DecodeKeyAsStr(txt_SupplierId.Text);
                    OperatorClient operatorClient = new OperatorClient();
                    string SalesMan = operatorClient.GetSupplierSalesman(supplierId);  //根据供应商取业务员
                    // Only an empty string from the lookup falls back to the current user as
                    // salesman.
                    if (SalesMan == "")
                    {
                        SalesMan = User.userId;
                    }

                    string costCalculationMode = BufferList.GetSysSettingById("System_Cost_Calculation_Mode").Value;
                    string batchNumber = "";
                    // With cost mode "1" the sheet number doubles as batch number on the header
                    // and on every detail row; in any other mode both stay empty.
                    if (costCalculationMode == "1")
                    {
                        batchNumber = sheetId;
                    }
                    //主表
                    ReceivingNote today = new ReceivingNote
                    {
                        Id = sheetId,
                        Type = sheetType,
                        BranchId = User.posBranchId,
                        VoucherId = "",
                        SupplierId = supplierId,
                        Amount = SheetAgent.leftItemList.SumAmt(),
                        SaleWay = "A",
                        TaxAmt = 0,
                        PayDate = DateTime.Now.AddDays(BaseUtil.VarToInt(Purchase_ReceivingNote_PayDays)).ToString("yyyy-MM-dd"),
                        SalesMan = SalesMan,
                        OperId = User.oper.Id,
                        OperBranchId = User.oper.BranchId,
                        OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                        ApproveFlag = "1",
                        ApproveOper = User.oper.Id,
                        ApproveDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                        ReconciliationFlag = "0",
                        StageId = "",
                        Memo = "[" + User.posBranchName + "]门店POS生成验收入库单",
                        PrintCount = 0,
                        BatchNumber = batchNumber,
                    };

                    // 表身
                    List<SheetDetail> sheetDetails = new List<SheetDetail>();

                    // One detail row per item in list order. Quantity comes from the typed
                    // InputNum through VarToFloat, and ActualPrice takes the item's current
                    // PurchasePrice, which may have been edited after lookup.
                    foreach (var item in SheetAgent.ItemListAll)
                    {
                        SheetDetail todayBT = new SheetDetail
                        {
                            FlowId = item.FlowId,
                            ItemId = item.ItemId,
                            Barcode = item.ItemBarcode,
                            ItemQty = BaseUtil.VarToFloat(item.InputNum),
                            RetailPrice = item.RetailPrice,
                            ActualPrice = item.PurchasePrice,
                            Sequence = item.SeqNum.ToString(),
                            BatchNumber = batchNumber,
                            HidActualPrice = item.HidActualPrice,
                        };
                        sheetDetails.Add(todayBT);
                    }

                    SaveAndApproveSupplierDeliveryReceivingRequest requestData = new SaveAndApproveSupplierDeliveryReceivingRequest();
                    requestData.ReceivingNote = today;
                    requestData.SheetDetailList = sheetDetails;
                    // Saves without approval; SaveAndApprove sends the same data with IsApprove
                    // set to true.
                    requestData.IsApprove = false;

                    bool resultState = sheetClient.SaveAndApproveSupplierDeliveryReceiving(requestData);
                    if (resultState)
                    {
                        Share.Log("保存成功,采购收货Save_" + sheetId, true);
                        MessageHelper.ShowInfo("保存成功");
                        // On success the header, item list and draft file are all cleared, and
                        // SheetId is reset so the next sheet fetches a fresh number.
                        ClearHeader();
                        SheetAgent.ClearControls();
                        SheetAgent.ClearFile(DraftfileName);
                    }
                    else
                    {
                        Share.Log("保存失败,采购收货Save_" + sheetId, true);
                        MessageHelper.ShowInfo("保存审核失败");
                    }
                    return resultState;
                }
                else
                {
                    // Existing sheets are not saved through this page; only a new entity reaches
                    // the request.
                    MessageHelper.ShowInfo("订单未生效或已终止,保存失败");
                    return false;
                }


            }
            catch (Exception e)
            {
                LogRecorder.AddExceptionRec("采购收货保存异常", "Save", "", e.Message, e);
                MessageHelper.ShowInfo(e.Message);
                return false;
            }

        }

        /// <summary>
        /// 保存并审核
        /// </summary>
        protected override bool SaveAndApprove()
        {
            // Same steps as Save, except the request asks the server to approve as well, and the
            // client is created before the new-entity check.
            try
            {
                Share.Log("进入采购收货SaveAndApprove", true);
                //保存采购收货
                SheetClient sheetClient = new SheetClient();
                if (SheetAgent.IsNewEntity)
                {
                    string sheetId = SheetAgent.SheetId;
                    if (BaseUtil.IsEmpty(sheetId))
                    {
                        sheetId = sheetClient.GetSheetNo(sheetType, User.oper.BranchId);
                    }
                    SheetAgent.SheetId = sheetId;

                    String supplierId = BaseUtil.DecodeKeyAsStr(txt_SupplierId.Text);
                    OperatorClient operatorClient = new OperatorClient();
                    string SalesMan = operatorClient.GetSupplierSalesman(supplierId);  //根据供应商取业务员
                    if (SalesMan == "")
                    {
                        SalesMan = User.userId;
                    }

                    string costCalculationMode = BufferList.GetSysSettingById("System_Cost_Calculation_Mode").Value;
                    string batchNumber = "";
                    if (costCalculationMode == "1")
                    {
                        batchNumber = sheetId;
                    }

                    //主表
                    ReceivingNote today = new ReceivingNote
                    {
                        Id = sheetId,
                        Type = sheetType,
                        BranchId = User.posBranchId,
                        VoucherId = "",
                        SupplierId = supplierId,
                        Amount = SheetAgent.leftItemList.SumAmt(),
                        SaleWay = "A",
                        TaxAmt = 0,
                        PayDate = DateTime.Now.AddDays(BaseUtil.VarToInt(Purchase_ReceivingNote_PayDays)).ToString("yyyy-MM-dd"),
                        SalesMan = SalesMan,
                        OperId = User.oper.Id,
                        OperBranchId = User.oper.BranchId,
                        OperDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                        ApproveFlag = "1",
                        ApproveOper = User.oper.Id,
                        ApproveDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                        ReconciliationFlag = "0",
                        StageId = "",
                        Memo = "[" + User.posBranchName + "]门店POS生成验收入库单",
                        PrintCount = 0,
                        BatchNumber = batchNumber,
                    };

                    // 表身
                    List<SheetDetail> sheetDetails = new List<SheetDetail>();

                    foreach (var item in SheetAgent.ItemListAll)
                    {
                        SheetDetail todayBT = new SheetDetail
                        {
                            FlowId = item.FlowId,
                            ItemId = item.ItemId,
                            Barcode = item.ItemBarcode,
                            ItemQty = BaseUtil.VarToFloat(item.InputNum),
                            RetailPrice = item.RetailPrice,
                            ActualPrice = item.PurchasePrice,
                            Sequence = item.SeqNum.ToString(),
                            BatchNumber = batchNumber,
                            HidActualPrice = item.HidActualPrice,
                        };
                        sheetDetails.Add(todayBT);
                    }

                    SaveAndApproveSupplierDeliveryReceivingRequest requestData = new SaveAndApproveSupplierDeliveryReceivingRequest();
                    requestData.ReceivingNote = today;
                    requestData.SheetDetailList = sheetDetails;
                    requestData.IsApprove = true;

                    bool resultState = sheetClient.SaveAndApproveSupplierDeliveryReceiving(requestData);
                    if (resultState)
                    {
                        Share.Log("保存审核成功,采购收货SaveAndApprove_" + sheetId, true);
                        MessageHelper.ShowInfo("保存审核成功");
                        ClearHeader();
                        SheetAgent.ClearControls();
                        SheetAgent.ClearFile(DraftfileName);
                    }
                    else
                    {
                        Share.Log("保存审核失败,采购收货SaveAndApprove_" + sheetId, true);
                        MessageHelper.ShowInfo("保存审核失败");
                    }
                    return resultState;
                }
                else
                {
                    MessageHelper.ShowInfo("订单未生效或已终止,保存审核失败");
                    return false;
                }

            }
            catch (Exception e)
            {
                LogRecorder.AddExceptionRec("采购收货保存审核异常", "SaveAndApprove", "", e.Message, e);
                MessageHelper.ShowInfo(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 设置按钮的状态
        /// </summary>
        /// <param name="fp"></param>
        protected override void SetButtonEnable(FuncPower fp)
        {
            // Change-number follows save rights; change-price also needs the operator to see cost
            // prices, the same rule that enables price input in Load_Control.
            btnSave.Visible = fp.CanSave;
            btnChangeNumber.Visible = fp.CanSave;
            btnChangePrice.Visible = fp.CanSave && User.oper.HideCostPriceFlag == "0";
        }

        protected override void Print()
        {
            // Uses the rows SheetAgent prepares for printing; an empty result stops before any
            // printer object is made.
            List<SheetDetail> printItem = SheetAgent.GetPrintSheet();
            if (printItem.Count == 0)
            {
                MessageHelper.ShowInfo("没有可打印的数据");
                return;
            }
            PosPrint ppt = new PosPrint();
            // The sheet content is written through one PosPrint instance, and output is run
            // through the object returned by FactoryPrint.GetPrintObj.
            ppt.WriteCommonSheet("采购收货单", SheetAgent.SheetId, "", "", printItem);
            PosPrint pb = FactoryPrint.GetPrintObj("");
            pb.ExecPrint();
        }

        /// <summary>
        /// 清空界面
        /// </summary>
        public void ClearHeader()
        {
            // Clearing SheetId makes the next Save or SaveAndApprove request a new sheet number.
            txt_SupplierId.Text = "";
            SheetAgent.SheetId = "";
            leftItemList1.ReSetItemList(true);
            // Re-enables item entry after a save clears the page.
            itemBox1.Enabled = true;
        }


        private void btnSupplierId_eleClick(object sender, EventArgs e)
        {
            // Supplier search needs the server, so it is refused offline before ShowSelectTwo
            // applies its own checks.
            if (!FrmPickMenuNew.isInternet)
            {
                MessageHelper.ShowInfo("断网，无法选择");
                return;
            }
            this.ShowSelectTwo();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            //根据审批标志判断是否保存
            if (SheetAgent.ApproveFlag)
            {
                return;
            }
            //整单数量和金额为0情况下提示是否保存
            if (SheetAgent.RemoveItemList())
            {
                return;
            }
            if (!Validation())
            {
                return;
            }
            if (MessageHelper.ShowYesNo("确定保存吗") == DialogResult.Yes)
            {
                // After a successful Save the draft-changed flag is reset, so the cleared page is
                // not treated as an unsaved draft.
                if (Save())
                {
                    SheetAgent.ClearControls();
                    SheetAgent.isUpdateDraft = false;
                }
                this.Focus();
            }
        }

        private void btnChangePrice_Click(object sender, EventArgs e)
        {
            // The draft is rewritten only when the list reports that a price was actually changed.
            if (leftItemList1.UpdatePrice())
            {
                SaveDraft();
            }
        }

        private void btnChangeNumber_Click(object sender, EventArgs e)
        {
            // As with price, the draft is rewritten only when a quantity change was applied.
            if (leftItemList1.UpdateQty())
            {
                SaveDraft();
            }
        }
    }
}
