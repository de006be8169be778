using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelmeRa_Controls.CustomControls
{
    /// <summary>
    /// 圆角按钮，图标按 ImageSize 缩放
    /// </summary>
    public class KMButton : Button
    {
        private int cornerRadius;
        private Size imageSize = Size.Empty;
        private Image image, scaled;

        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; UpdateRegion(); }
        }

        /// <summary>
        /// 图标显示的大小；为空时按原图大小
        /// </summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; ApplyImage(); }
        }

        public new Image Image
        {
            get { return image; }
            set { image = value; ApplyImage(); }
        }

        private void ApplyImage()
        {
            Image old = scaled;
            scaled = image == null || imageSize.Width <= 0 || imageSize.Height <= 0 ? null : new Bitmap(image, imageSize);
            base.Image = scaled ?? image;
            if (old != null)
            {
                old.Dispose();
            }
        }

        private void UpdateRegion()
        {
            if (cornerRadius <= 0 || Width <= 0 || Height <= 0)
            {
                Region = null;
                return;
            }
            using (GraphicsPath path = Shapes.RoundRect(new Rectangle(0, 0, Width, Height), cornerRadius))
                Region = new Region(path);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && scaled != null)
            {
                scaled.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
