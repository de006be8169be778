/*
 * A rounded-rectangle panel that clips itself to four corner arcs and can raise click and mouse
 * events on behalf of derived controls. The constructor and the Resize handler both rebuild the
 * Region from the current Width and Height, so the visible outline follows every size change.
 * Click, down, up and move are exposed as events whose protected raise helpers pass this control
 * as sender and do nothing when there is no subscriber. IsActive only stores a flag; nothing in
 * this class reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TellaRel.ReceivingPage.UserControls
{
    public partial class ItemMainControl : UserControl
    {
        #region 事件定义
        public delegate void ClickDelegate(object sender);
        public delegate void MDownDelegate(object sender, MouseEventArgs e);
        public delegate void MUpDelegate(object sender, MouseEventArgs e);
        public delegate void MMoveDelegate(object sender, MouseEventArgs e);
        public event ClickDelegate ClickEvent;
        public event MDownDelegate MDownEvent;
        public event MUpDelegate MUpEvent;
        public event MMoveDelegate MMoveEvent;
        #endregion

        /// <summary>
        /// Used as both width and height of each corner arc's bounding square, so the default 10
        /// draws quarter circles of radius 5 px.
        /// </summary>
        private int radius = 10;
        private bool isActive = false;
        /// <summary>
        /// 圆角
        /// </summary>
        [Description("圆角大小"), Category("自定义")]
        public int Radius
        {
            get { return this.radius; }
            // Only stores the value; the outline picks it up the next time the Region is rebuilt,
            // which happens on construction and on Resize.
            set { this.radius = value; }
        }
        /// <summary>
        /// 选中
        /// </summary>
        [Description("选中状态"), Category("自定义")]
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                // Delegates to SetActive, which only records the flag and triggers no repaint.
                this.SetActive(value);
            }
        }

        [Description("选中背景色"), Category("自定义")]
        public Color ActiveBackColor { get; set; }

        public ItemMainControl()
        {
            //双缓冲
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Must run before the Region is built: it sets the 195x267 size that GetGraphicsPath
            // reads, and it hooks Resize only after that size is assigned, so the constructor has
            // to build the first outline itself.
            InitializeComponent();
            //无边框圆角形显示
            this.Region = new Region(GetGraphicsPath());
        }

        private void SetActive(bool active)
        {
            this.isActive = active;
        }

        /// <summary>
        /// Shared raise pattern for all four helpers: the null check skips the call when nobody has
        /// subscribed.
        /// </summary>
        protected void ClickCtrl()
        {
            if (ClickEvent != null)
            {
                ClickEvent(this);
            }
        }

        protected void MoseDownCtrl(MouseEventArgs e)
        {
            if (MDownEvent != null)
            {
                MDownEvent(this, e);
            }
        }

        protected void MoseMoveCtrl(MouseEventArgs e)
        {
            if (MMoveEvent != null)
            {
                MMoveEvent(this, e);
            }
        }

        protected void MoseUpCtrl(MouseEventArgs e)
        {
            if (MUpEvent != null)
            {
                MUpEvent(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //抗锯齿处理
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Smoothing is set before base.OnPaint so Paint subscribers draw with antialiasing.
            base.OnPaint(e);
        }
        /// <summary>
        /// Corners are placed inset by 2 px on the right and bottom; at 195x267 with radius 10 the
        /// right arcs start at x=183 and the bottom arcs at y=255, so the shape ends at 193 and
        /// 265. CloseAllFigures joins the four arcs with straight edges.
        /// </summary>
        private GraphicsPath GetGraphicsPath()
        {
            int iWidth = this.Width;
            int iHeight = this.Height;
            GraphicsPath graph = new GraphicsPath();
            graph.AddArc(0, 0, this.radius, this.radius, 180, 90);
            graph.AddArc(iWidth - this.radius - 2, 0, this.radius, this.radius, 270, 90);
            graph.AddArc(iWidth - this.radius - 2, iHeight - this.radius - 2, this.radius, this.radius, 0, 90);
            graph.AddArc(0, iHeight - this.radius - 2, this.radius, this.radius, 90, 90);
            graph.CloseAllFigures();
            return graph;
        }

        /// <summary>
        /// Rebuilds the clip so the rounded outline matches the new size.
        /// </summary>
        private void ItemMainControl_Resize(object sender, EventArgs e)
        {
            this.Region = new Region(GetGraphicsPath());
        }
    }
}
