/*
 * A header strip for a picking screen: a date picker, a store/sheet button or a route button, an
 * item-category button, a pick-type button, and a right-docked panel of item and store counts. The
 * host subscribes to the click events, runs its own selection, then writes results back through
 * the Set methods and the count setters. Selections are stored in each button's Tag and read back
 * through the Get methods. LayoutCtrl places everything on Resize, and fIsShowStoreSelectBtn
 * chooses between store mode and route mode. The pick-type button opens SelectPickTypeForm itself
 * and reads the shared BufferList.SelectPickType before raising its event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.Pick.PickFormEx;
using TellaRel.App_Code;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// Header bar for the picking screen. Buttons only raise events; the host opens its own pickers
    /// and pushes the results back through the Set methods.
    /// </summary>
    public class TitleInfoControl : UserControl
    {
        #region 界面修饰部分
        /// <summary>
        /// 是否显示门店选择按钮
        /// </summary>
        public bool IsShowStoreSelectBtn
        {
            get { return fIsShowStoreSelectBtn; }
            set { fIsShowStoreSelectBtn = value; }
        }
        /// <summary>
        /// Defaults to store mode. A change shows up only on the next LayoutCtrl run, which runs on
        /// Resize, so set it before the control is sized.
        /// </summary>
        private bool fIsShowStoreSelectBtn = true;
        #endregion

        #region 事件
        /// <summary>
        /// 选择时间页发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="time"></param>
        public delegate void ClickDateDelegate(object sender, DateTime time);
        /// <summary>
        /// Raised from PickDateCtrl_ValueChanged, with the picker's CurrentTime as the time
        /// argument.
        /// </summary>
        public event ClickDateDelegate ClickDateEvent;

        /// <summary>
        /// 选择品项类别
        /// </summary>
        /// <param name="sender"></param>
        public delegate void ClickItemTypeDelegate(object sender);
        /// <summary>
        /// This sender-only delegate is shared by the store, route and pick-type events, so those
        /// handlers receive only the control and must read any selection back from it.
        /// </summary>
        public event ClickItemTypeDelegate ClickItemTypeEvent;

        /// <summary>
        /// 选择门店
        /// </summary>
        /// <param name="sender"></param>
        public event ClickItemTypeDelegate ClickStoreEvent;

        /// <summary>
        /// 选择配送路线
        /// </summary>
        public event ClickItemTypeDelegate ClicDeliveryWayEvent;

        /// <summary>
        /// 选择拣货类型
        /// </summary>
        public event ClickItemTypeDelegate ClicPickTypeEvent;
        #endregion

        #region 外部可以获取的属性值
        /// <summary>
        /// 门店选择按钮的显示
        /// </summary>
        public string StoreSelectBtnText
        {
            // Write-only. A later SetBranchData or SetSheetData overwrites this text.
            set { StoreSelectBtn.Text = value; }
        }
        /// <summary>
        /// 当前选择时间
        /// </summary>
        public DateTime SelectDate
        {
            // Reads the picker on every call, so it reflects the user's changes without a stored
            // copy.
            get { return PickDateCtrl.CurrentTime; }
        }
        /// <summary>
        /// 商品总数
        /// </summary>
        public int ItemNum
        {
            set { ItemNumDataLable.Text = value.ToString(); }
        }
        /// <summary>
        /// 已经拣数量
        /// </summary>
        public float ItemPicked
        {
            // A float prints through the current culture, so fractional quantities keep their
            // decimals, such as 2.5.
            set { ItemPickedDataLable.Text = value.ToString(); }
        }
        /// <summary>
        /// 待拣的数量
        /// </summary>
        public float ItemToBepicked
        {
            set { ItemToBepickedDataLable.Text = value.ToString(); }
        }


        /// <summary>
        /// 门店总数
        /// </summary>
        public int StoreNum
        {
            // The three store-count labels sit in StorePanel, which LayoutCtrl hides in store
            // mode, so these values are visible only in route mode.
            set { StoreNumDataLable.Text = value.ToString(); }
        }
        /// <summary>
        /// 已拣门店数
        /// </summary>
        public float StorePicked
        {
            set { StorePickedDataLable.Text = value.ToString(); }
        }
        /// <summary>
        /// 待拣门店数
        /// </summary>
        public float StoreToBepicked
        {
            set { StoreToBepickedDataLable.Text = value.ToString(); }
        }

        /// <summary>
        /// 显示拣货类型
        /// </summary>
        public bool ShowPickTypeSelectBtn
        {
            // This changes only visibility; LayoutCtrl still positions the button either way.
            set
            {
                PickTypeSelectBtn.Visible = value;
            }
        }
        #endregion


        public TitleInfoControl()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because PickDateCtrl does not exist before it.
            InitData();
        }


        /// <summary>
        /// 设置商品类别
        /// </summary>
        /// <param name="item"></param>
        public void SetItemType(ItemCls item)
        {
            // item must not be null. An empty Id clears Tag, so GetItemType then returns null.
            if (string.IsNullOrEmpty(item.Id))
            {
                ItemTypeBtn.Text = "选择商品类别";
                ItemTypeBtn.Tag = null;
            }
            else
            {
                ItemTypeBtn.Text = item.ItemClsName;
                ItemTypeBtn.Tag = item;
            }

            // Asks the whole header to repaint after the button text changes.
            this.Invalidate();
        }

        /// <summary>
        /// 设置门店选择信息
        /// </summary>
        public void SetBranchData(BranchCls branch)
        {
            // SetBranchData and SetSheetData both write StoreSelectBtn, so the last call decides
            // its text and Tag. This one tests BranchName, and SetSheetData tests SheetId.
            if (branch != null && !string.IsNullOrEmpty(branch.BranchName))
            {
                StoreSelectBtn.Text = branch.BranchName;
                StoreSelectBtn.Tag = branch;
            }
            else
            {
                StoreSelectBtn.Text = "选择门店/客户";
                // Tag keeps the branch even when it has no name, so Tag can hold an unnamed branch
                // or null.
                StoreSelectBtn.Tag = branch;
            }

            this.Invalidate();
        }
        /// <summary>
        /// 设置单号
        /// </summary>
        public void SetSheetData(BranchCls branch)
        {
            // Example: a branch with a name but an empty SheetId shows the prompt here, yet Tag
            // still holds that branch.
            if (branch != null && !string.IsNullOrEmpty(branch.SheetId))
            {
                StoreSelectBtn.Text = branch.SheetId;
                StoreSelectBtn.Tag = branch;
            }
            else
            {
                StoreSelectBtn.Text = "选择单号";
                StoreSelectBtn.Tag = branch;
            }

            this.Invalidate();
        }

        /// <summary>
        /// 设置配送路线
        /// </summary>
        /// <param name="way"></param>
        public void SetDeliveryWayData(DeliveryWayItem way)
        {
            // The check uses ID, not Name. A way with an empty ID leaves Tag null, so
            // GetDeliveryWayData returns null.
            if (way != null && !string.IsNullOrEmpty(way.ID))
            {
                // The text comes from Name although the test is on ID, so a way with an ID and an
                // empty Name shows blank text and still sets Tag.
                DeliveryWayBtn.Text = way.Name;
                DeliveryWayBtn.Tag = way;
            }
            else
            {
                DeliveryWayBtn.Text = "选择路线";
                DeliveryWayBtn.Tag = null;
            }

            this.Invalidate();
        }

        /// <summary>
        /// 获取选择的商品类型
        /// </summary>
        /// <returns></returns>
        public ItemCls GetItemType()
        {
            // The as cast yields null when Tag is null or holds another type. Otherwise it returns
            // the object last passed to SetItemType.
            return ItemTypeBtn.Tag as ItemCls;
        }

        /// <summary>
        /// 获取选择的配送方式
        /// </summary>
        /// <returns></returns>
        public DeliveryWayItem GetDeliveryWayData()
        {
            // Returns null after SetDeliveryWayData was given null or an empty ID.
            return DeliveryWayBtn.Tag as DeliveryWayItem;
        }

        #region 拣货单类型显示
        /// <summary>
        /// Until this runs, the button shows its designer text whatever BufferList holds. It is
        /// public, and inside this control only PickTypeSelectBtn_Click calls it.
        /// </summary>
        public void UpdatePickType()
        {
            // Reads the shared BufferList selection. A value matching no case leaves the button
            // text unchanged.
            switch (BufferList.SelectPickType)
            {
                case PickType.Standard:
                    PickTypeSelectBtn.Text = "标品";
                    break;
                case PickType.Fresh:
                    PickTypeSelectBtn.Text = "生鲜";
                    break;
                case PickType.Mix:
                    PickTypeSelectBtn.Text = "生鲜+标品";
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Starts on the current time instead of the value fixed in the designer.
            PickDateCtrl.CurrentTime = DateTime.Now;
        } 
        #region 按钮事件
        /// <summary>
        /// Each click handler below copies this pattern: it checks for subscribers, then passes
        /// this control as sender.
        /// </summary>
        private void ItemTypeBtn_Click(object sender, EventArgs e)
        {
            // Clicks do nothing when no handler is subscribed.
            if (ClickItemTypeEvent != null)
            {
                ClickItemTypeEvent(this);
            }
        }

        private void DeliveryWayBtn_Click(object sender, EventArgs e)
        {
            if (ClicDeliveryWayEvent != null)
            {
                ClicDeliveryWayEvent(this);
            }
        }

        /// <summary>
        /// Forwards the picker's change to ClickDateEvent, together with the picker's current time.
        /// </summary>
        private void PickDateCtrl_ValueChanged(object sender, EventArgs e)
        {
            if (ClickDateEvent != null)
            {
                ClickDateEvent(this, PickDateCtrl.CurrentTime);
            }
        }

        private void StoreSelectBtn_Click(object sender, EventArgs e)
        {
            if (ClickStoreEvent != null)
            {
                ClickStoreEvent(this);
            }
        }
        #endregion
        /// <summary>
        /// In the shown code, Resize is the only trigger for LayoutCtrl. InitializeComponent sets
        /// Size before it attaches this handler, so the controls keep their designer Locations
        /// until the next resize.
        /// </summary>
        private void TitleInfoControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }

        /// <summary>
        /// 界面布局
        /// </summary>
        private void LayoutCtrl()
        {
            // Store mode and route mode swap the store button for the route button. Store counts
            // show only in route mode.
            StoreSelectBtn.Visible = fIsShowStoreSelectBtn;
            // The two buttons and StorePanel always take opposite visibility, so exactly one
            // selection button shows.
            DeliveryWayBtn.Visible = !fIsShowStoreSelectBtn;
            StorePanel.Visible = !fIsShowStoreSelectBtn; 
            // This value is both the margin from the left edge and the gap between controls.
            // Example in store mode: the picker at 5 with width 165 ends at 170, so StoreSelectBtn
            // goes to 175. That button ends at 340, ItemTypeBtn goes to 345 and ends at 460, and
            // PickTypeSelectBtn goes to 465.
            const int left = 5;
            PickDateCtrl.Left = left;
            // Vertical centering: with height 80 and picker height 40, Top = (80 - 40) / 2 = 20.
            // Integer division rounds down an odd leftover.
            PickDateCtrl.Top = (this.Height - PickDateCtrl.Height) / 2;
            if (fIsShowStoreSelectBtn)
            {
                // Each Left depends on the previous control's Right, so keep this order.
                StoreSelectBtn.Left = this.PickDateCtrl.Right + left;
                ItemTypeBtn.Left = this.StoreSelectBtn.Right + left; 
                PickTypeSelectBtn.Left = this.ItemTypeBtn.Right + left;
            }
            else
            {
                // Route mode with designer widths: ItemTypeBtn at 175 ends at 290, DeliveryWayBtn
                // at 295 ends at 415, and PickTypeSelectBtn goes to 420.
                ItemTypeBtn.Left = this.PickDateCtrl.Right + left  ;
                DeliveryWayBtn.Left = this.ItemTypeBtn.Right + left ;
                PickTypeSelectBtn.Left = this.DeliveryWayBtn.Right + left;
            }
 

            // With height 80 and button height 54, Top is (80 - 54) / 2 = 13.
            StoreSelectBtn.Top = (this.Height - StoreSelectBtn.Height) / 2;
            ItemTypeBtn.Top = (this.Height - ItemTypeBtn.Height) / 2;
            PickTypeSelectBtn.Top = (this.Height - PickTypeSelectBtn.Height) / 2;


            // Pins the counts panel to the right edge, whatever width the control has.
            DataInfoPanel.Left = this.Width - DataInfoPanel.Width;
            // The panel is as tall as the control in the designer, so this gives 0 until the
            // heights differ.
            DataInfoPanel.Top = (this.Height - DataInfoPanel.Height) / 2;
        }


        #region 点击拣货类型
        private void PickTypeSelectBtn_Click(object sender, EventArgs e)
        {
            // A new dialog is built on each click, and ShowDialog blocks until it closes. The
            // label is then refreshed from BufferList.SelectPickType, not from anything the dialog
            // returns.
            SelectPickTypeForm frm = new SelectPickTypeForm();
            // Cancel changes nothing and raises no event.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The text is refreshed before handlers are notified, so they see the new label.
                UpdatePickType();

                if (ClicPickTypeEvent != null)
                {
                    ClicPickTypeEvent(this);
                }
            }
        } 
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and base.Dispose
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.ItemNumLable = new System.Windows.Forms.Label();
            this.DataInfoPanel = new System.Windows.Forms.Panel();
            this.ItemPanel = new System.Windows.Forms.Panel();
            this.ItemToBepickedDataLable = new System.Windows.Forms.Label();
            this.ItemNumDataLable = new System.Windows.Forms.Label();
            this.ItemPickedDataLable = new System.Windows.Forms.Label();
            this.ItemToBepickedLable = new System.Windows.Forms.Label();
            this.ItemPickedLable = new System.Windows.Forms.Label();
            this.StorePanel = new System.Windows.Forms.Panel();
            this.StoreToBepickedDataLable = new System.Windows.Forms.Label();
            this.StoreNumDataLable = new System.Windows.Forms.Label();
            this.StorePickedDataLable = new System.Windows.Forms.Label();
            this.StorePickedLable = new System.Windows.Forms.Label();
            this.StoreToBepickedLable = new System.Windows.Forms.Label();
            this.StoreNumLable = new System.Windows.Forms.Label();
            this.StoreSelectBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.ItemTypeBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.DeliveryWayBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.PickDateCtrl = new HZH_Controls.Controls.UCDatePickerExt3();
            this.PickTypeSelectBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.DataInfoPanel.SuspendLayout();
            this.ItemPanel.SuspendLayout();
            this.StorePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemNumLable
            // 
            this.ItemNumLable.AutoSize = true;
            this.ItemNumLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemNumLable.ForeColor = System.Drawing.Color.White;
            this.ItemNumLable.Location = new System.Drawing.Point(6, 16);
            this.ItemNumLable.Name = "ItemNumLable";
            this.ItemNumLable.Size = new System.Drawing.Size(72, 16);
            this.ItemNumLable.TabIndex = 3;
            this.ItemNumLable.Text = "品项数：";
            // 
            // DataInfoPanel
            // 
            this.DataInfoPanel.Controls.Add(this.ItemPanel);
            this.DataInfoPanel.Controls.Add(this.StorePanel);
            this.DataInfoPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.DataInfoPanel.Location = new System.Drawing.Point(744, 0);
            this.DataInfoPanel.Name = "DataInfoPanel";
            this.DataInfoPanel.Size = new System.Drawing.Size(280, 80);
            this.DataInfoPanel.TabIndex = 9;
            // 
            // ItemPanel
            // 
            this.ItemPanel.Controls.Add(this.ItemToBepickedDataLable);
            this.ItemPanel.Controls.Add(this.ItemNumDataLable);
            this.ItemPanel.Controls.Add(this.ItemPickedDataLable);
            this.ItemPanel.Controls.Add(this.ItemNumLable);
            this.ItemPanel.Controls.Add(this.ItemToBepickedLable);
            this.ItemPanel.Controls.Add(this.ItemPickedLable);
            this.ItemPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ItemPanel.Location = new System.Drawing.Point(0, 0);
            this.ItemPanel.Name = "ItemPanel";
            this.ItemPanel.Size = new System.Drawing.Size(280, 38);
            this.ItemPanel.TabIndex = 13;
            // 
            // ItemToBepickedDataLable
            // 
            this.ItemToBepickedDataLable.AutoSize = true;
            this.ItemToBepickedDataLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemToBepickedDataLable.ForeColor = System.Drawing.Color.Red;
            this.ItemToBepickedDataLable.Location = new System.Drawing.Point(244, 16);
            this.ItemToBepickedDataLable.Name = "ItemToBepickedDataLable";
            this.ItemToBepickedDataLable.Size = new System.Drawing.Size(32, 16);
            this.ItemToBepickedDataLable.TabIndex = 13;
            this.ItemToBepickedDataLable.Text = "150";
            // 
            // ItemNumDataLable
            // 
            this.ItemNumDataLable.AutoSize = true;
            this.ItemNumDataLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemNumDataLable.ForeColor = System.Drawing.Color.White;
            this.ItemNumDataLable.Location = new System.Drawing.Point(68, 16);
            this.ItemNumDataLable.Name = "ItemNumDataLable";
            this.ItemNumDataLable.Size = new System.Drawing.Size(32, 16);
            this.ItemNumDataLable.TabIndex = 9;
            this.ItemNumDataLable.Text = "150";
            // 
            // ItemPickedDataLable
            // 
            this.ItemPickedDataLable.AutoSize = true;
            this.ItemPickedDataLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemPickedDataLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(255)))), ((int)(((byte)(188)))));
            this.ItemPickedDataLable.Location = new System.Drawing.Point(160, 16);
            this.ItemPickedDataLable.Name = "ItemPickedDataLable";
            this.ItemPickedDataLable.Size = new System.Drawing.Size(32, 16);
            this.ItemPickedDataLable.TabIndex = 11;
            this.ItemPickedDataLable.Text = "150";
            // 
            // ItemToBepickedLable
            // 
            this.ItemToBepickedLable.AutoSize = true;
            this.ItemToBepickedLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemToBepickedLable.ForeColor = System.Drawing.Color.White;
            this.ItemToBepickedLable.Location = new System.Drawing.Point(203, 16);
            this.ItemToBepickedLable.Name = "ItemToBepickedLable";
            this.ItemToBepickedLable.Size = new System.Drawing.Size(56, 16);
            this.ItemToBepickedLable.TabIndex = 12;
            this.ItemToBepickedLable.Text = "待拣：";
            // 
            // ItemPickedLable
            // 
            this.ItemPickedLable.AutoSize = true;
            this.ItemPickedLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemPickedLable.ForeColor = System.Drawing.Color.White;
            this.ItemPickedLable.Location = new System.Drawing.Point(109, 16);
            this.ItemPickedLable.Name = "ItemPickedLable";
            this.ItemPickedLable.Size = new System.Drawing.Size(56, 16);
            this.ItemPickedLable.TabIndex = 10;
            this.ItemPickedLable.Text = "已拣：";
            // 
            // StorePanel
            // 
            this.StorePanel.Controls.Add(this.StoreToBepickedDataLable);
            this.StorePanel.Controls.Add(this.StoreNumDataLable);
            this.StorePanel.Controls.Add(this.StorePickedDataLable);
            this.StorePanel.Controls.Add(this.StorePickedLable);
            this.StorePanel.Controls.Add(this.StoreToBepickedLable);
            this.StorePanel.Controls.Add(this.StoreNumLable);
            this.StorePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StorePanel.Location = new System.Drawing.Point(0, 44);
            this.StorePanel.Name = "StorePanel";
            this.StorePanel.Size = new System.Drawing.Size(280, 36);
            this.StorePanel.TabIndex = 13;
            // 
            // StoreToBepickedDataLable
            // 
            this.StoreToBepickedDataLable.AutoSize = true;
            this.StoreToBepickedDataLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreToBepickedDataLable.ForeColor = System.Drawing.Color.Red;
            this.StoreToBepickedDataLable.Location = new System.Drawing.Point(244, 6);
            this.StoreToBepickedDataLable.Name = "StoreToBepickedDataLable";
            this.StoreToBepickedDataLable.Size = new System.Drawing.Size(32, 16);
            this.StoreToBepickedDataLable.TabIndex = 19;
            this.StoreToBepickedDataLable.Text = "150";
            // 
            // StoreNumDataLable
            // 
            this.StoreNumDataLable.AutoSize = true;
            this.StoreNumDataLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreNumDataLable.ForeColor = System.Drawing.Color.White;
            this.StoreNumDataLable.Location = new System.Drawing.Point(68, 6);
            this.StoreNumDataLable.Name = "StoreNumDataLable";
            this.StoreNumDataLable.Size = new System.Drawing.Size(32, 16);
            this.StoreNumDataLable.TabIndex = 15;
            this.StoreNumDataLable.Text = "150";
            // 
            // StorePickedDataLable
            // 
            this.StorePickedDataLable.AutoSize = true;
            this.StorePickedDataLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StorePickedDataLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(255)))), ((int)(((byte)(188)))));
            this.StorePickedDataLable.Location = new System.Drawing.Point(160, 6);
            this.StorePickedDataLable.Name = "StorePickedDataLable";
            this.StorePickedDataLable.Size = new System.Drawing.Size(32, 16);
            this.StorePickedDataLable.TabIndex = 17;
            this.StorePickedDataLable.Text = "150";
            // 
            // StorePickedLable
            // 
            this.StorePickedLable.AutoSize = true;
            this.StorePickedLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StorePickedLable.ForeColor = System.Drawing.Color.White;
            this.StorePickedLable.Location = new System.Drawing.Point(112, 6);
            this.StorePickedLable.Name = "StorePickedLable";
            this.StorePickedLable.Size = new System.Drawing.Size(56, 16);
            this.StorePickedLable.TabIndex = 16;
            this.StorePickedLable.Text = "已拣：";
            // 
            // StoreToBepickedLable
            // 
            this.StoreToBepickedLable.AutoSize = true;
            this.StoreToBepickedLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreToBepickedLable.ForeColor = System.Drawing.Color.White;
            this.StoreToBepickedLable.Location = new System.Drawing.Point(203, 6);
            this.StoreToBepickedLable.Name = "StoreToBepickedLable";
            this.StoreToBepickedLable.Size = new System.Drawing.Size(56, 16);
            this.StoreToBepickedLable.TabIndex = 18;
            this.StoreToBepickedLable.Text = "待拣：";
            // 
            // StoreNumLable
            // 
            this.StoreNumLable.AutoSize = true;
            this.StoreNumLable.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreNumLable.ForeColor = System.Drawing.Color.White;
            this.StoreNumLable.Location = new System.Drawing.Point(5, 6);
            this.StoreNumLable.Name = "StoreNumLable";
            this.StoreNumLable.Size = new System.Drawing.Size(72, 16);
            this.StoreNumLable.TabIndex = 14;
            this.StoreNumLable.Text = "门店数：";
            // 
            // StoreSelectBtn
            // 
            this.StoreSelectBtn.BackColor = System.Drawing.Color.Transparent;
            this.StoreSelectBtn.BorderWidth = 2;
            this.StoreSelectBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.StoreSelectBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.StoreSelectBtn.BtnForeColor = System.Drawing.Color.White;
            this.StoreSelectBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.StoreSelectBtn.EnableForeColor = System.Drawing.Color.White;
            this.StoreSelectBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.StoreSelectBtn.FlatAppearance.BorderSize = 0;
            this.StoreSelectBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.StoreSelectBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.StoreSelectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StoreSelectBtn.Font = new System.Drawing.Font("黑体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreSelectBtn.HoverBackColor = System.Drawing.Color.White;
            this.StoreSelectBtn.HoverForeColor = System.Drawing.Color.Black;
            this.StoreSelectBtn.IsMultiLine = false;
            this.StoreSelectBtn.Location = new System.Drawing.Point(358, 10);
            this.StoreSelectBtn.Name = "StoreSelectBtn";
            this.StoreSelectBtn.PressBackColor = System.Drawing.Color.White;
            this.StoreSelectBtn.PressForeColor = System.Drawing.Color.Black;
            this.StoreSelectBtn.Radius = 10;
            this.StoreSelectBtn.Size = new System.Drawing.Size(165, 54);
            this.StoreSelectBtn.TabIndex = 10;
            this.StoreSelectBtn.Text = "请选择门店/客户";
            this.StoreSelectBtn.UseVisualStyleBackColor = false;
            this.StoreSelectBtn.Click += new System.EventHandler(this.StoreSelectBtn_Click);
            // 
            // ItemTypeBtn
            // 
            this.ItemTypeBtn.BackColor = System.Drawing.Color.Transparent;
            this.ItemTypeBtn.BorderWidth = 2;
            this.ItemTypeBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.ItemTypeBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.ItemTypeBtn.BtnForeColor = System.Drawing.Color.White;
            this.ItemTypeBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.ItemTypeBtn.EnableForeColor = System.Drawing.Color.White;
            this.ItemTypeBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ItemTypeBtn.FlatAppearance.BorderSize = 0;
            this.ItemTypeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ItemTypeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ItemTypeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ItemTypeBtn.Font = new System.Drawing.Font("黑体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemTypeBtn.HoverBackColor = System.Drawing.Color.White;
            this.ItemTypeBtn.HoverForeColor = System.Drawing.Color.Black;
            this.ItemTypeBtn.IsMultiLine = false;
            this.ItemTypeBtn.Location = new System.Drawing.Point(215, 10);
            this.ItemTypeBtn.Name = "ItemTypeBtn";
            this.ItemTypeBtn.PressBackColor = System.Drawing.Color.White;
            this.ItemTypeBtn.PressForeColor = System.Drawing.Color.Black;
            this.ItemTypeBtn.Radius = 10;
            this.ItemTypeBtn.Size = new System.Drawing.Size(115, 54);
            this.ItemTypeBtn.TabIndex = 1;
            this.ItemTypeBtn.Text = "选择类别";
            this.ItemTypeBtn.UseVisualStyleBackColor = false;
            this.ItemTypeBtn.Click += new System.EventHandler(this.ItemTypeBtn_Click);
            // 
            // DeliveryWayBtn
            // 
            this.DeliveryWayBtn.BackColor = System.Drawing.Color.Transparent;
            this.DeliveryWayBtn.BorderWidth = 2;
            this.DeliveryWayBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.DeliveryWayBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.DeliveryWayBtn.BtnForeColor = System.Drawing.Color.White;
            this.DeliveryWayBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.DeliveryWayBtn.EnableForeColor = System.Drawing.Color.White;
            this.DeliveryWayBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.DeliveryWayBtn.FlatAppearance.BorderSize = 0;
            this.DeliveryWayBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.DeliveryWayBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.DeliveryWayBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DeliveryWayBtn.Font = new System.Drawing.Font("黑体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DeliveryWayBtn.HoverBackColor = System.Drawing.Color.White;
            this.DeliveryWayBtn.HoverForeColor = System.Drawing.Color.Black;
            this.DeliveryWayBtn.IsMultiLine = false;
            this.DeliveryWayBtn.Location = new System.Drawing.Point(215, 10);
            this.DeliveryWayBtn.Name = "DeliveryWayBtn";
            this.DeliveryWayBtn.PressBackColor = System.Drawing.Color.White;
            this.DeliveryWayBtn.PressForeColor = System.Drawing.Color.Black;
            this.DeliveryWayBtn.Radius = 10;
            this.DeliveryWayBtn.Size = new System.Drawing.Size(120, 54);
            this.DeliveryWayBtn.TabIndex = 1;
            this.DeliveryWayBtn.Text = "选择路线";
            this.DeliveryWayBtn.UseVisualStyleBackColor = false;
            this.DeliveryWayBtn.Click += new System.EventHandler(this.DeliveryWayBtn_Click);
            // 
            // PickDateCtrl
            // 
            this.PickDateCtrl.BackColor = System.Drawing.Color.Transparent;
            this.PickDateCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PickDateCtrl.CurrentTime = new System.DateTime(2020, 10, 21, 18, 27, 2, 902);
            this.PickDateCtrl.DateFormat = "yyyy-MM-dd";
            this.PickDateCtrl.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickDateCtrl.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.PickDateCtrl.Location = new System.Drawing.Point(10, 16);
            this.PickDateCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.PickDateCtrl.Name = "PickDateCtrl";
            this.PickDateCtrl.Size = new System.Drawing.Size(165, 40);
            this.PickDateCtrl.TabIndex = 12;
            this.PickDateCtrl.ValueChanged += new System.EventHandler(this.PickDateCtrl_ValueChanged);
            this.PickDateCtrl.TimeType = HZH_Controls.Controls.DateTimePickerType.Date;
            // 
            // PickTypeSelectBtn
            // 
            this.PickTypeSelectBtn.BackColor = System.Drawing.Color.Transparent;
            this.PickTypeSelectBtn.BorderWidth = 2;
            this.PickTypeSelectBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.PickTypeSelectBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.PickTypeSelectBtn.BtnForeColor = System.Drawing.Color.White;
            this.PickTypeSelectBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.PickTypeSelectBtn.EnableForeColor = System.Drawing.Color.White;
            this.PickTypeSelectBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.PickTypeSelectBtn.FlatAppearance.BorderSize = 0;
            this.PickTypeSelectBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.PickTypeSelectBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.PickTypeSelectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PickTypeSelectBtn.Font = new System.Drawing.Font("黑体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickTypeSelectBtn.HoverBackColor = System.Drawing.Color.White;
            this.PickTypeSelectBtn.HoverForeColor = System.Drawing.Color.Black;
            this.PickTypeSelectBtn.IsMultiLine = false;
            this.PickTypeSelectBtn.Location = new System.Drawing.Point(564, 10);
            this.PickTypeSelectBtn.Name = "PickTypeSelectBtn";
            this.PickTypeSelectBtn.PressBackColor = System.Drawing.Color.White;
            this.PickTypeSelectBtn.PressForeColor = System.Drawing.Color.Black;
            this.PickTypeSelectBtn.Radius = 10;
            this.PickTypeSelectBtn.Size = new System.Drawing.Size(110, 54);
            this.PickTypeSelectBtn.TabIndex = 13;
            this.PickTypeSelectBtn.Text = "生鲜";
            this.PickTypeSelectBtn.UseVisualStyleBackColor = false;
            this.PickTypeSelectBtn.Click += new System.EventHandler(this.PickTypeSelectBtn_Click);
            // 
            // TitleInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PickTypeSelectBtn);
            this.Controls.Add(this.PickDateCtrl);
            this.Controls.Add(this.StoreSelectBtn);
            this.Controls.Add(this.DataInfoPanel);
            this.Controls.Add(this.ItemTypeBtn);
            this.Controls.Add(this.DeliveryWayBtn);
            this.Name = "TitleInfoControl";
            this.Size = new System.Drawing.Size(1024, 80);
            this.Resize += new System.EventHandler(this.TitleInfoControl_Resize);
            this.DataInfoPanel.ResumeLayout(false);
            this.ItemPanel.ResumeLayout(false);
            this.ItemPanel.PerformLayout();
            this.StorePanel.ResumeLayout(false);
            this.StorePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These child controls are created in InitializeComponent and used directly by LayoutCtrl
        /// and the Set methods. ItemTypeBtn and DeliveryWayBtn share designer Location (215, 10)
        /// until LayoutCtrl separates them.
        /// </summary>
        private PelmeRa_Controls.CustomControls.RadiusButton ItemTypeBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton DeliveryWayBtn;
        private System.Windows.Forms.Label ItemNumLable;
        private System.Windows.Forms.Panel DataInfoPanel;
        private System.Windows.Forms.Label StoreToBepickedDataLable;
        private System.Windows.Forms.Label StoreToBepickedLable;
        private System.Windows.Forms.Label StorePickedDataLable;
        private System.Windows.Forms.Label StorePickedLable;
        private System.Windows.Forms.Label StoreNumDataLable;
        private System.Windows.Forms.Label StoreNumLable;
        private System.Windows.Forms.Label ItemToBepickedDataLable;
        private System.Windows.Forms.Label ItemToBepickedLable;
        private System.Windows.Forms.Label ItemPickedDataLable;
        private System.Windows.Forms.Label ItemPickedLable;
        private System.Windows.Forms.Label ItemNumDataLable;
        private PelmeRa_Controls.CustomControls.RadiusButton StoreSelectBtn;
        /// <summary>
        /// Its CurrentTime backs SelectDate and the ClickDateEvent argument, and InitData sets it
        /// to DateTime.Now.
        /// </summary>
        private HZH_Controls.Controls.UCDatePickerExt3 PickDateCtrl;
        private System.Windows.Forms.Panel ItemPanel;
        private System.Windows.Forms.Panel StorePanel;
        private PelmeRa_Controls.CustomControls.RadiusButton PickTypeSelectBtn;
        #endregion
    }
}
