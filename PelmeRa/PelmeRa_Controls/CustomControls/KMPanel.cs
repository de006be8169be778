using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelmeRa_Controls.CustomControls
{
    /// <summary>
    /// 控件库的面板：可画边框、渐变底色和左上角的标题；HighLight 时边框加粗
    /// </summary>
    public class KMPanel : Panel
    {
        private Color borderColor = Color.Empty, fillColorStart = Color.Empty, fillColorEnd = Color.Empty;
        private LinearGradientMode fillMode = LinearGradientMode.Vertical;
        private FillStyle fillStyle;
        private bool highLight, showBorder;
        private string title;

        public KMPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
        public Color FillColorStart { get { return fillColorStart; } set { fillColorStart = value; Invalidate(); } }
        public Color FillColorEnd { get { return fillColorEnd; } set { fillColorEnd = value; Invalidate(); } }
        public LinearGradientMode FillMode { get { return fillMode; } set { fillMode = value; Invalidate(); } }
        public FillStyle FillStyle { get { return fillStyle; } set { fillStyle = value; Invalidate(); } }
        public bool HighLight { get { return highLight; } set { highLight = value; Invalidate(); } }
        public bool ShowBorder { get { return showBorder; } set { showBorder = value; Invalidate(); } }
        public string Title { get { return title; } set { title = value; Invalidate(); } }
        /// <summary>
        /// 自定义校验：返回错误提示，通过时返回 null
        /// </summary>
        public Func<Control, string> CustomValidate { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (fillStyle == FillStyle.Gradient && !fillColorStart.IsEmpty && !fillColorEnd.IsEmpty && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, fillColorStart, fillColorEnd, fillMode))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(title))
            {
                TextRenderer.DrawText(e.Graphics, title, Font, new Point(4, 4), ForeColor);
            }
            if (showBorder || highLight)
            {
                Color color = borderColor.IsEmpty ? Color.Gray : borderColor;
                using (Pen pen = new Pen(color, highLight ? 2 : 1))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
