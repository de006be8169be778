/*
 * Drives one receiving screen: a count of pending lines, a list of receiving lines for the
 * selected item, and a panel with the live scale weight, tare, pending and received figures. On
 * Load it reads the scale type setting, passes controlParams to the scale factory and, for a set
 * scale type, starts a 200 ms timer whose ticks push net readings into Weight. InitData and
 * AddData fill the list and the count. A click on a line sets SelectCtrl and the pending figure,
 * and SetCtrlResult writes a saved line back to that same control. Resize first sizes the weight
 * panel, then positions its labels.
 */
using PriroVex;
using PelmeRa_Controls;
using PelmeRa_Model;
using TellaRel.App_Code;
using Quanerel.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace TellaRel.ReceivingPage.UserControls
{
    public class PurchaseMainControl : UserControl
    {
        private IContainer components;
        private Label Doclabel;
        private Label DocNumLable;
        private ItemModuleListCtrl itemModuleListCtrl;
        private Panel TitlePanel;
        private Panel WeightPanel;
        private Label WeightLabel;
        private Label Tarelabel;
        private Timer WeightTimer;
        /// <summary>
        /// Subtracted from every raw reading in the timer, together with the tare. Nothing in this
        /// control assigns it, so it stays 0 unless a caller sets it.
        /// </summary>
        public  float SumWeight;
        private Label ToBeReceLable;
        private Label ReceLable;
        /// <summary>
        /// Net weight in kilograms as last written, before unit conversion. The label shows the
        /// converted value.
        /// </summary>
        private float fWeight;
        private float fTareWeigh;
        private float fToBeReceivingWeight;
        private float fReceivingWeight;
        #region 新增属性
        /// <summary>
        /// 称重变量
        /// </summary>
        public float Weight
        {
            set
            {
                fWeight = value;
                CtrlTool.SetLableText(this.WeightLabel, UnitConvert(fWeight).ToString("f3"));
                // WeightLabel is AutoSize, so its width follows the text. Re-centring after each
                // write keeps it in the middle of the panel.
                LayoutWeightH();
                Invalidate();
            }
            get
            {
                return fWeight;
            }
        }

        /// <summary>
        /// 设置皮重
        /// </summary>
        public float TareWeigh
        {
            set
            {
                fTareWeigh = value;
                // Unlike the weight label, the tare label carries the unit suffix from GetUnit.
                Tarelabel.Text = "皮重：" + UnitConvert(fTareWeigh).ToString("f3") + GetUnit();
                LayoutTareH();
                Invalidate();
            }
            get
            {
                return fTareWeigh;
            }
        }

        /// <summary>
        /// 设置待收数量
        /// </summary>
        public float ToBeReceivingWeight
        {
            set
            {
                // This value lives only in the label. There is no backing field or getter.
                decimal dv = (decimal)value;
                // This figure is not passed through UnitConvert, unlike the received and tare
                // figures.
                if (ValuationFlag == "1")
                {
                    this.ToBeReceLable.Text = "待收：" + dv.ToString("f3");
                }
                else {
                    // Outside valuation flag "1", "0.#" keeps at most one decimal, e.g. 12.34
                    // shows "12.3" and 12.0 shows "12".
                    this.ToBeReceLable.Text = "待收：" + dv.ToString("0.#");
                }
              
                Invalidate();
            }
        }

        /// <summary>
        /// 设置收货数量
        /// </summary>
        public float ReceivingWeight
        {
            set
            {
                fReceivingWeight = value;

                // The format is chosen from the flag at the moment of setting, so figures already
                // shown are not reformatted when the flag changes later.
                if (ValuationFlag == "1")
                {
                    this.ReceLable.Text = "收货：" + UnitConvert(fReceivingWeight).ToString("f3");
                }
                else
                {
                    this.ReceLable.Text = "收货：" + UnitConvert(fReceivingWeight).ToString("0.#");
                }
              
                // Only the received label is re-aligned, because it is anchored to the right edge
                // and its width changes with the text. The pending label keeps its fixed left
                // edge.
                LayoutReceW();
                Invalidate();
            }
            get {
                return fReceivingWeight;
            }
        }

        /// <summary>
        /// 计价标识
        /// </summary>
        private string _valuationFlag = "1";
        /// <summary>
        /// The flag is read when the pending and received figures are set, so it should be assigned
        /// before them to get the matching format.
        /// </summary>
        public string ValuationFlag
        {
            set
            {
                _valuationFlag = value;
                // Only flag "1" shows the weight and tare labels. Every other value hides them.
                // The setter touches the labels, so it needs InitializeComponent to have run.
                if (_valuationFlag == "1")
                {
                    WeightLabel.Show();
                    Tarelabel.Show();
                }
                else {
                    WeightLabel.Hide();
                    Tarelabel.Hide();
                }
            }
            get {
                return _valuationFlag;
            }
        }

        /// <summary>
        /// 选中的商品对象
        /// </summary>
        public SelectModel SelectItemModel { get; set; }

        /// <summary>
        /// 选中的控件
        /// </summary>
        public ItemInfoCtrl SelectCtrl { get; set; }

        /// <summary>
        /// 是否是斤
        /// </summary>
        private bool IsShijin = false;

        /// <summary>
        /// 参数(键:参数名 ,值：参数值)
        /// </summary>
        public Dictionary<string, string> controlParams = new Dictionary<string, string>();
        /// <summary>
        /// Overwritten on every timer tick through the out parameter, so it holds the parameters of
        /// the latest reading.
        /// </summary>
        public Dictionary<string, string> DictSacleParams;

        /// <summary>
        /// Stays empty until Load runs, so a SendZero call before Load passes an empty scale type.
        /// </summary>
        private string Retail_WeighScale_Type = "";
        #endregion
        public PurchaseMainControl()
        {
            InitializeComponent();
        }

        private void PurchaseMainControl_Load(object sender, EventArgs e)
        {
            //如果是设计状态时，以下不执行
            if (this.DesignMode == true)
            {
                return;
            }
            Retail_WeighScale_Type = BufferList.GetSysSettingById("Retail_WeighScale_Type").Value;
            // The factory receives controlParams here, so callers must fill that dictionary before
            // the control loads.
            CalculateWeightScale.weightCalculateFactory.UIControl(Retail_WeighScale_Type, controlParams);
            // The scale is polled every 200 ms only when a scale type is set and is not "0".
            if (Retail_WeighScale_Type != "0" && !string.IsNullOrEmpty(Retail_WeighScale_Type))
            {
                // A Windows Forms timer raises Tick on the UI thread, so the tick handler can set
                // labels directly.
                WeightTimer.Start();
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(List<FreshNeedReceiveItem> receiveEntity, SelectModel selItem)
        {
            // Both figures are cleared before the selection check, so a null selection also resets
            // them.
            ToBeReceivingWeight = 0;
            ReceivingWeight = 0;
            SelectItemModel = selItem;
            // Clearing the selection means GetResultModel returns null until a line is clicked
            // again.
            SelectCtrl = null;
            if (SelectItemModel == null)
            {
                // The list is emptied, but the pending count label keeps its previous text.
                this.itemModuleListCtrl.InitData(new List<FreshNeedReceiveItem>());
                return;
            }

            // With a null list, the displayed lines and the pending count stay as they were.
            if (receiveEntity != null)
            {
                // Only lines for the selected item are kept. For example, 5 lines with 2 for this
                // item, one of them received, show a count of 1.
                List<FreshNeedReceiveItem> items = receiveEntity.Where(o => o.ItemId.Equals(selItem.Id)).ToList();
                // The pending count covers lines whose ReceivingState is false.
                DocNumLable.Text = items.Count(o => !o.ReceivingState).ToString();
                foreach (FreshNeedReceiveItem fitem in items)
                {
                    // These are the caller's objects, so the caller's list sees the new names too.
                    fitem.ItemName = selItem.Name;
                }
                itemModuleListCtrl.InitData(items);
            }


        }

        public void AddData()
        {
            if (SelectItemModel == null)
            {
                MessageHelper.ShowInfo("请先选择商品", null);
                return;
            }
            // The new line takes its id, barcode and name from the selected item, is marked
            // IsNewEntity with the 商品部验收新建 source, and is dated today with no time part.
            itemModuleListCtrl.AddCtrlData(new FreshNeedReceiveItem() { ItemId = SelectItemModel.Id, Barcode = SelectItemModel.BarCode, ItemName = SelectItemModel.Name, BranchId = User.posBranchId, IsNewEntity = true, SheetSource = SheetSourceEnum.商品部验收新建, OperDate = DateTime.Today });
            // Only the pending figure is cleared here, and the received figure keeps its value.
            ToBeReceivingWeight = 0;
            // A new line counts as pending. The count is read back from the label text and
            // incremented.
            DocNumLable.Text = BaseUtil.VarToStr(BaseUtil.VarToInt(DocNumLable.Text) + 1);
        }
        /// <summary>
        /// 设置皮重
        /// </summary>
        /// <param name="Weigh"></param>
        public void SetTareWeigh(float Weigh)
        {
            fTareWeigh = Weigh;
            // The TareWeigh setter also refreshes and re-centres the tare label.
            TareWeigh = fTareWeigh;
        }

        /// <summary>
        /// 发送置零命令
        /// </summary>
        public void SendZero()
        {
            // Uses the scale type read in Load.
            CalculateWeightScale.weightCalculateFactory.SendZero(Retail_WeighScale_Type);
        }

        #region 私有方法
        private void LayoutCtrl()
        {
            // The three top-docked controls are stacked, so their heights add up to the space they
            // use.
            int reHeight = TitlePanel.Height + itemModuleListCtrl.Height + WeightPanel.Height;
            // The weight panel takes whatever height remains, e.g. 516 - (44 + 261 + 221) = -10,
            // giving a panel height of 211.
            WeightPanel.Height = WeightPanel.Height + this.Height - reHeight;
        }

        private void LayoutWeightPanel()
        {
            // The 20 is the gap between weight and tare, the same gap used below the tare.
            int totalHeight = WeightLabel.Height + Tarelabel.Height + 20;
            // The weight and tare labels are centred vertically as a block, e.g. (221 - (75 + 31 +
            // 20)) / 2 = 47.
            int t = (WeightPanel.Height - totalHeight) / 2;
            WeightLabel.Top = t;
            Tarelabel.Top = WeightLabel.Bottom + 20;
            // Pending and received share one row, 50 px in from the left and right edges.
            this.ToBeReceLable.Top = Tarelabel.Bottom + 20;
            this.ReceLable.Top = Tarelabel.Bottom + 20;
            this.ToBeReceLable.Left = 50;
            // WeightPanel is top-docked across the full control, so the control's width equals the
            // panel's width. For example, 567 - 106 - 50 = 411.
            this.ReceLable.Left = this.Width - ReceLable.Width - 50;

            LayoutWeightH();
            LayoutTareH();
        }

        private void LayoutWeightH()
        {
            // Integer division, e.g. (567 - 223) / 2 = 172.
            WeightLabel.Left = (WeightPanel.Width - WeightLabel.Width) / 2;
        }

        private void LayoutTareH()
        {
            Tarelabel.Left = (WeightPanel.Width - Tarelabel.Width) / 2;
        }

        private void LayoutReceW()
        {
            // Same rule as in LayoutWeightPanel, repeated so a text change can re-align the label
            // without a full layout.
            this.ReceLable.Left = this.Width - ReceLable.Width - 50;
        }
        #endregion

        private void PurchaseMainControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
            // The panel height must be set first, because the label positions are computed from
            // it.
            LayoutWeightPanel();
        }

        /// <summary>
        /// Forwards the list's add button to AddData, which needs a selected item.
        /// </summary>
        private void itemModuleListCtrl_ClickAddEvent(object sender)
        {
            AddData();
        }

        private void itemModuleListCtrl_ClickItemEvent(object sender, object data)
        {
            SelectCtrl = sender as ItemInfoCtrl;
            // If the tag is not a receiving line, the figures stay as they were, but SelectCtrl
            // still points at the clicked control.
            FreshNeedReceiveItem model = SelectCtrl.Tag as FreshNeedReceiveItem;
            if (model != null)
            {
                // The line's purchase quantity becomes the pending figure, and the received figure
                // starts again at 0.
                ToBeReceivingWeight = (float)model.PurchaseQty;
                ReceivingWeight = 0;
            }
        }

        /// <summary>
        /// 获取返回结果
        /// </summary>
        /// <returns></returns>
        public FreshNeedReceiveItem GetResultModel()
        {
            if (SelectCtrl == null)
            {
                return null;
            }
            // Also null when the selected control's Tag is not a FreshNeedReceiveItem.
            return SelectCtrl.Tag as FreshNeedReceiveItem;
        }

        /// <summary>
        /// 设置结果
        /// </summary>
        /// <param name="item"></param>
        public void SetCtrlResult(FreshNeedReceiveItem item, bool receivingState)
        {
            // Only a line that is still not received lowers the pending count, and the count never
            // goes below zero.
            if (receivingState == false)
            {
                // The count is parsed back from the label, e.g. "3" becomes 2.
                int dcCount = BaseUtil.VarToInt(DocNumLable.Text);
                if (dcCount > 0)
                {
                    --dcCount;
                    DocNumLable.Text = dcCount.ToString();
                }
            }
            // After a save, the weight panel shows the saved line's purchase quantity as pending
            // and zero as received.
            ToBeReceivingWeight = (float)item.PurchaseQty;
            ReceivingWeight = 0;
            // SelectCtrl must be set here, since it is dereferenced without a check.
            SelectCtrl.ItemName = item.ItemName;
            // Quantities on the list item always show three decimals, whatever the valuation flag.
            SelectCtrl.PurchaseNum = item.PurchaseQty.ToString("f3");
            SelectCtrl.Pieces = item.PurchaseUnitSum.ToString("f3");
            SelectCtrl.SupplierData = item.SupplierName;
            SelectCtrl.DateData = item.OperDate.ToString("MM月dd日");
            SelectCtrl.BuyerName = item.OperName;
            SelectCtrl.Acceptance = item.HasReceivingQty.ToString("f3");
            // GetResultModel returns this item from now on.
            SelectCtrl.Tag = item;
        }

        private void WeightTimer_Tick(object sender, EventArgs e)
        {

            string Weigh = "0.000";
            bool belowLoad = false;
            try
            {
                // The scale type read in Load selects the device that the factory queries.
                CalculateWeightScale.weightCalculateFactory.GetScaleReturnParams(Retail_WeighScale_Type, out DictSacleParams);
                // A tick with no data returns early and leaves the last shown weight on screen.
                if (DictSacleParams.ContainsKey("IsNoData") && BaseUtil.VarToBool(DictSacleParams["IsNoData"]))
                {
                    return;
                }
                // These keys are read without a check. A missing key throws, the catch logs it,
                // and the previous display stays.
                bool overLoad = BaseUtil.VarToBool(DictSacleParams["IsOverLoad"]);
                belowLoad = BaseUtil.VarToBool(DictSacleParams["IsBelowLoad"]);
                Weigh = BaseUtil.VarToStr(DictSacleParams["Weight"].Trim());
                // A bare "0" becomes "0.000". Any " kg" suffix is stripped before parsing.
                Weigh = Weigh == "0" ? "0.000" : Weigh;
                // Weight text such as "12.500 kg" parses to 12.5.
                float weight = (float)BaseUtil.VarToFloat(Weigh.Replace(" kg", ""));
                // Net weight is the raw reading minus SumWeight minus the tare, e.g. raw 12.500,
                // SumWeight 0.500 and tare 1.000 show 11.000. The Weight setter writes the label,
                // so the overload and underload markers below must come after it to replace the
                // number.
                Weight = weight - SumWeight - fTareWeigh;
                if (overLoad)
                {
                    // The marker replaces only the label text. fWeight keeps the computed net
                    // value, so the Weight getter still returns a number.
                    CtrlTool.SetLableText(this.WeightLabel, "┏━┓");
                }
                else if (belowLoad)
                {
                    // Overload takes priority when both flags are set.
                    CtrlTool.SetLableText(this.WeightLabel, "┗━┛");
                }
            }
            catch (Exception exp) { LogRecorder.AddExceptionRec("称重异常", "WeightTimer_Tick", "", exp.Message, exp); Weigh = "0.000"; }
        }

        private double UnitConvert(double weigth)
        {
            // When set, kilograms are shown in 斤, e.g. 2.5 kg shows 5.
            if (IsShijin == true)
            {
                return weigth * 2;
            }
            return weigth;
        }

        /// <summary>
        /// Used only for the tare label, and gives "kg" unless 斤 display is on.
        /// </summary>
        private string GetUnit()
        {
            if (IsShijin == false)
            {
                return "kg";
            }
            return "斤";
        }

        /// <summary>
        /// components owns WeightTimer, so disposing it here also stops and releases the polling
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Doclabel = new System.Windows.Forms.Label();
            this.DocNumLable = new System.Windows.Forms.Label();
            this.itemModuleListCtrl = new TellaRel.ReceivingPage.UserControls.ItemModuleListCtrl();
            this.TitlePanel = new System.Windows.Forms.Panel();
            this.WeightPanel = new System.Windows.Forms.Panel();
            this.ReceLable = new System.Windows.Forms.Label();
            this.ToBeReceLable = new System.Windows.Forms.Label();
            this.Tarelabel = new System.Windows.Forms.Label();
            this.WeightLabel = new System.Windows.Forms.Label();
            this.WeightTimer = new System.Windows.Forms.Timer(this.components);
            this.TitlePanel.SuspendLayout();
            this.WeightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Doclabel
            // 
            this.Doclabel.AutoSize = true;
            this.Doclabel.BackColor = System.Drawing.Color.Transparent;
            this.Doclabel.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Doclabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.Doclabel.Location = new System.Drawing.Point(3, 8);
            this.Doclabel.Name = "Doclabel";
            this.Doclabel.Size = new System.Drawing.Size(138, 28);
            this.Doclabel.TabIndex = 0;
            this.Doclabel.Text = "待验收单据：";
            // 
            // DocNumLable
            // 
            this.DocNumLable.AutoSize = true;
            this.DocNumLable.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DocNumLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.DocNumLable.Location = new System.Drawing.Point(122, 8);
            this.DocNumLable.Name = "DocNumLable";
            this.DocNumLable.Size = new System.Drawing.Size(24, 28);
            this.DocNumLable.TabIndex = 1;
            this.DocNumLable.Text = "2";
            // 
            // itemModuleListCtrl
            // 
            this.itemModuleListCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.itemModuleListCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemModuleListCtrl.Location = new System.Drawing.Point(0, 44);
            this.itemModuleListCtrl.Name = "itemModuleListCtrl";
            this.itemModuleListCtrl.Size = new System.Drawing.Size(567, 261);
            this.itemModuleListCtrl.TabIndex = 2;
            this.itemModuleListCtrl.ClickItemEvent += new TellaRel.ReceivingPage.UserControls.ItemModuleListCtrl.ClickItemDelegate(this.itemModuleListCtrl_ClickItemEvent);
            this.itemModuleListCtrl.ClickAddEvent += new TellaRel.ReceivingPage.UserControls.ItemModuleListCtrl.ClickAddDelegate(this.itemModuleListCtrl_ClickAddEvent);
            // 
            // TitlePanel
            // 
            this.TitlePanel.Controls.Add(this.DocNumLable);
            this.TitlePanel.Controls.Add(this.Doclabel);
            this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitlePanel.Location = new System.Drawing.Point(0, 0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new System.Drawing.Size(567, 44);
            this.TitlePanel.TabIndex = 3;
            // 
            // WeightPanel
            // 
            this.WeightPanel.Controls.Add(this.ReceLable);
            this.WeightPanel.Controls.Add(this.ToBeReceLable);
            this.WeightPanel.Controls.Add(this.Tarelabel);
            this.WeightPanel.Controls.Add(this.WeightLabel);
            this.WeightPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.WeightPanel.Location = new System.Drawing.Point(0, 305);
            this.WeightPanel.Name = "WeightPanel";
            this.WeightPanel.Size = new System.Drawing.Size(567, 221);
            this.WeightPanel.TabIndex = 4;
            // 
            // ReceLable
            // 
            this.ReceLable.AutoSize = true;
            this.ReceLable.Font = new System.Drawing.Font("黑体", 18F);
            this.ReceLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.ReceLable.Location = new System.Drawing.Point(420, 166);
            this.ReceLable.Name = "ReceLable";
            this.ReceLable.Size = new System.Drawing.Size(106, 24);
            this.ReceLable.TabIndex = 6;
            this.ReceLable.Text = "收货:100";
            // 
            // ToBeReceLable
            // 
            this.ToBeReceLable.AutoSize = true;
            this.ToBeReceLable.Font = new System.Drawing.Font("黑体", 18F);
            this.ToBeReceLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.ToBeReceLable.Location = new System.Drawing.Point(24, 166);
            this.ToBeReceLable.Name = "ToBeReceLable";
            this.ToBeReceLable.Size = new System.Drawing.Size(106, 24);
            this.ToBeReceLable.TabIndex = 5;
            this.ToBeReceLable.Text = "待收:100";
            // 
            // Tarelabel
            // 
            this.Tarelabel.AutoSize = true;
            this.Tarelabel.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Tarelabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.Tarelabel.Location = new System.Drawing.Point(196, 115);
            this.Tarelabel.Name = "Tarelabel";
            this.Tarelabel.Size = new System.Drawing.Size(133, 31);
            this.Tarelabel.TabIndex = 1;
            this.Tarelabel.Text = "皮重：5KG";
            // 
            // WeightLabel
            // 
            this.WeightLabel.AutoSize = true;
            this.WeightLabel.Font = new System.Drawing.Font("微软雅黑", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WeightLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(212)))), ((int)(((byte)(0)))));
            this.WeightLabel.Location = new System.Drawing.Point(153, 25);
            this.WeightLabel.Name = "WeightLabel";
            this.WeightLabel.Size = new System.Drawing.Size(223, 75);
            this.WeightLabel.TabIndex = 0;
            this.WeightLabel.Text = "12.000";
            // 
            // WeightTimer
            // 
            this.WeightTimer.Interval = 200;
            this.WeightTimer.Tick += new System.EventHandler(this.WeightTimer_Tick);
            // 
            // PurchaseMainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.Controls.Add(this.WeightPanel);
            this.Controls.Add(this.itemModuleListCtrl);
            this.Controls.Add(this.TitlePanel);
            this.Name = "PurchaseMainControl";
            this.Size = new System.Drawing.Size(567, 516);
            this.Load += new System.EventHandler(this.PurchaseMainControl_Load);
            this.Resize += new System.EventHandler(this.PurchaseMainControl_Resize);
            this.TitlePanel.ResumeLayout(false);
            this.TitlePanel.PerformLayout();
            this.WeightPanel.ResumeLayout(false);
            this.WeightPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
