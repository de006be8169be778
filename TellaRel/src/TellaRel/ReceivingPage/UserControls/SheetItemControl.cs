/*
 * One selectable entry in a list, showing a name in a label. A click on either the label or the
 * control's own background raises the same ClickEvent with this control as sender. IsActive
 * switches between highlighted and normal colours, and every resize re-centres the label
 * vertically.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.ReceivingPage.UserControls
{
    /// <summary>
    /// 收货单列表项
    /// </summary>
    public partial class SheetItemControl : UserControl
    {
        #region 事件定义
        public delegate void ClickDelegate(object sender);
        public event ClickDelegate ClickEvent;
        #endregion
        #region 属性定义
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName
        {
            // The label text is the only storage for the name; there is no separate field.
            get { return ItemNameLable.Text; }
            set { ItemNameLable.Text = value; }
        }
        private bool isActive = false;
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.SetActive(value);
            }
        }
        #endregion

        public SheetItemControl(string ItemName)
        {
            InitializeComponent();
            this.ItemName = ItemName;
        }

        /// <summary>
        /// Sets the control colours first, then copies BackColor to the label so the label blends
        /// into both states.
        /// </summary>
        private void SetActive(bool active)
        {
            isActive = active;
            if (isActive)
            {
                // Active state uses a lighter background with a yellow label text; inactive
                // restores white text on the designer's dark background.
                this.BackColor = Color.FromArgb(255, 100, 112, 134);
                this.ItemNameLable.ForeColor = Color.FromArgb(255, 255, 212, 0);
            }
            else
            {
                this.ItemNameLable.ForeColor = Color.White;
                this.BackColor = Color.FromArgb(255, 35, 39, 48);
            }
            this.ItemNameLable.BackColor = this.BackColor;
        }

        private void ClickCtrl()
        {
            if (ClickEvent != null)
            {
                ClickEvent(this);
            }
        }

        /// <summary>
        /// Both click handlers route here so a click anywhere on the entry counts, including on the
        /// label that covers part of it.
        /// </summary>
        private void ItemNameLable_Click(object sender, EventArgs e)
        {
            ClickCtrl();
        }

        private void SheetItemControl_Click(object sender, EventArgs e)
        {
            ClickCtrl();
        }

        private void SheetItemControl_Resize(object sender, EventArgs e)
        {
            this.LayoutCtrl();
        }
        /// <summary>
        /// 控件布局
        /// </summary>
        private void LayoutCtrl()
        {
            // Keeps a fixed 10 px left inset and centres vertically with integer division: height
            // 48 and label height 19 give Top = (48 - 19) / 2 = 14.
            this.ItemNameLable.Left = 10;
            this.ItemNameLable.Top = (this.Height - this.ItemNameLable.Height) / 2;
        }
    }
}
