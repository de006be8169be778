/*
 * Shows one item name as a clickable Windows Forms tile, with an optional pick-status badge in the
 * lower-right corner. The constructor builds the child controls before it sets the name and
 * status, because both setters write straight to those labels and that panel. A click on the tile
 * or on either label goes through ClickCtrl to a single ClickEvent, which passes the tile itself
 * as sender. IsActive swaps the tile's background and name colours, and each resize moves the
 * badge back to its corner and centres the name vertically.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TellaRel.Pick.UserControls
{
    public class PickItemChildInfoControl : UserControl
    {
        /// <summary>
        /// Backing field for IsActive; only SetActive writes it.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Backing field for IsPick. The setter shows the badge for any value except 0.
        /// </summary>
        private int PickStatus=0;

        private System.ComponentModel.IContainer components = null;
        private Label ItemNameLable;
        private Label IsPickLable;
        private Panel panel1;

        public event ClickDelegate ClickEvent;

        /// <summary>
        /// 商品名
        /// </summary>
        public string ItemName
        {
            get
            {
                return ItemNameLable.Text;
            }
            set
            {
                ItemNameLable.Text = value;
            }
        }

        /// <summary>
        /// 是否已拣
        /// </summary>
        public int IsPick
        {
            get
            {
                return PickStatus;
            }
            set
            {
                PickStatus = value;
                // Status 0 hides the badge and leaves its text as it was. Status 1 shows the first
                // text; any other nonzero value, such as 2 or -1, shows the second.
                if (PickStatus == 0)
                {
                    panel1.Visible = false;
                    return;
                }

                panel1.Visible = true;
                IsPickLable.Text = PickStatus == 1 ? "部分拣" : "已拣";
            }
        }

        public PickItemChildInfoControl(string ItemName, int isPick)
            : base()
        {
            // This must run first, because the ItemName and IsPick setters use the labels and
            // panel created here and would throw NullReferenceException before it.
            InitializeComponent();

            this.ItemName = ItemName;
            IsPick = isPick;
        }

        /// <summary>
        /// 设置选中状态
        /// </summary>
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                SetActive(value);
            }
        }

        /// <summary>
        /// 设置选中状态
        /// </summary>
        /// <param name="active"></param>
        private void SetActive(bool active)
        {
            this.isActive = active;

            if (isActive)
            {
                this.BackColor = Color.FromArgb(255, 100, 112, 134);

                ItemNameLable.ForeColor = Color.FromArgb(255, 255, 212, 0);
                
            }
            else
            {
                ItemNameLable.ForeColor = Color.White;

                this.BackColor = Color.FromArgb(255, 35, 39, 48);
                
            }

            // The name label has its own opaque background, so the tile's new colour is copied to
            // it to keep a band of the old colour from showing behind the text.
            ItemNameLable.BackColor = this.BackColor;

        }

        #region 事件

        /// <summary>
        /// label点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemNameLable_Click(object sender, EventArgs e)
        {
            ClickCtrl();
        }


        /// <summary>
        /// 已拣标识点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsPickLable_Click(object sender, EventArgs e)
        {
            ClickCtrl();
        }

        private void PickItemControl_Click(object sender, EventArgs e)
        {
            ClickCtrl();
        }

        private void PickItemControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }

        private void ClickCtrl()
        {
            // With no subscribers, a click does nothing.
            if (ClickEvent != null)
            {
                ClickEvent(this);
            }
        }

        #endregion

        /// <summary>
        /// 调整坐标
        /// </summary>
        private void LayoutCtrl()
        {
            // Pins the badge to the bottom-right corner: with the default 200x48 tile and a 45x20
            // badge it lands at (155, 28).
            panel1.Left = this.Width - panel1.Width;

            panel1.Top = this.Height - panel1.Height;

            ItemNameLable.Left = 10;
            // With height 48 and label height 19, integer division gives Top = 14.
            ItemNameLable.Top = (this.Height - ItemNameLable.Height) / 2;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ItemNameLable = new Label();
            this.IsPickLable = new Label();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemNameLable
            // 
            this.ItemNameLable.AutoSize = true;
            this.ItemNameLable.BackColor = Color.FromArgb(35, 39, 48);
            this.ItemNameLable.Font = new Font("黑体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ItemNameLable.ForeColor = Color.White;
            this.ItemNameLable.Location = new Point(10, 12);
            this.ItemNameLable.Margin = new Padding(10, 0, 3, 0);
            this.ItemNameLable.Name = "ItemNameLable";
            this.ItemNameLable.Size = new Size(69, 19);
            this.ItemNameLable.TabIndex = 0;
            this.ItemNameLable.Text = "label1";
            this.ItemNameLable.TextAlign = ContentAlignment.MiddleLeft;
            this.ItemNameLable.Click += new EventHandler(this.ItemNameLable_Click);
            // 
            // IsPickLable
            // 
            this.IsPickLable.BackColor = Color.Transparent;
            this.IsPickLable.Dock = DockStyle.Fill;
            this.IsPickLable.Font = new Font("黑体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.IsPickLable.ForeColor = Color.White;
            this.IsPickLable.Location = new Point(0, 0);
            this.IsPickLable.Name = "IsPickLable";
            this.IsPickLable.Size = new Size(45, 20);
            this.IsPickLable.TabIndex = 1;
            this.IsPickLable.Text = "部分拣";
            this.IsPickLable.TextAlign = ContentAlignment.MiddleCenter;
            this.IsPickLable.Click += new EventHandler(this.IsPickLable_Click);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = TellaRel.Properties.Resources.ItemStatusmin;
            this.panel1.BackgroundImageLayout = ImageLayout.Zoom;
            this.panel1.Controls.Add(this.IsPickLable);
            this.panel1.Location = new Point(154, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(45, 20);
            this.panel1.TabIndex = 2;
            // 
            // PickItemControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(35, 39, 48);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ItemNameLable);
            this.Name = "PickItemControl";
            this.Size = new Size(200, 48);
            this.Click += new EventHandler(this.PickItemControl_Click);
            this.Resize += new EventHandler(this.PickItemControl_Resize);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Signature for ClickEvent; the sender is the clicked tile.
        /// </summary>
        public delegate void ClickDelegate(object sender);

        /// <summary>
        /// 拣货方式
        /// </summary>
        public TellaRel.Pick.PickTypeEnum pickType { get; set; }

        /// <summary>
        /// 行
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 列
        /// </summary>
        public int Col { get; set; }
    }
}
