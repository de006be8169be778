using System.Drawing;

namespace TellaRel.Properties
{
    /// <summary>
    /// 程序的图片资源。原图没有随代码提供，这里都是空白的占位图：透明，
    /// 按钮底图（btn_blue）和勾选图（_checked）为一块纯色，以便看得出按钮和勾选
    /// </summary>
    internal static class Resources
    {
        public static Bitmap Close { get { return Blank(60, 60); } }
        public static Bitmap ItemStatusOutStock { get { return Blank(32, 32); } }
        public static Bitmap ItemStatusmainmin { get { return Blank(32, 32); } }
        public static Bitmap ItemStatusmin { get { return Blank(32, 32); } }
        public static Bitmap _checked { get { return Plain(24, 24, Color.FromArgb(50, 170, 255)); } }
        public static Bitmap check { get { return Blank(24, 24); } }
        public static Bitmap btn_blue { get { return Plain(100, 42, Color.FromArgb(50, 170, 255)); } }
        public static Bitmap info { get { return Blank(32, 32); } }
        public static Bitmap selectd { get { return Blank(32, 32); } }
        public static Bitmap systemsz { get { return Blank(40, 40); } }

        /// <summary>
        /// 输入窗体（InputNumber）的图标
        /// </summary>
        public static Icon InputNumberIcon { get { return Icon.FromHandle(Blank(16, 16).GetHicon()); } }

        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        private static Bitmap Plain(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }
    }
}
