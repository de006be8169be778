/*
 * Holds screen-dependent styling for the retail form. Screen width and height are read once from
 * the primary screen when an instance is created. Both list fonts pick their pixel size from that
 * stored width, and each getter builds a new Font on every read.
 */
using System.Drawing;
using System.Windows.Forms;
namespace TellaRel.RetailPos.RetailPosForm
{
    /// <summary>
    /// 系统样式
    /// </summary>
    public class SystemStyle
    {
        /// <summary>
        /// 屏幕宽
        /// </summary>
        public int WindowFormWidth = Screen.PrimaryScreen.Bounds.Width;
        /// <summary>
        /// 屏幕高
        /// </summary>
        public int WindowFormHeight = Screen.PrimaryScreen.Bounds.Height;

        /// <summary>
        /// 当前商品清单区 未打勾字体样式
        /// </summary>
        public Font ItemListNumFont {
            get
            {
                Font font = new Font("微软雅黑", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                // At a width of 1024 or more, such as 1280, the 14-pixel default gives way to a
                // 17-pixel font; at 800 the 14-pixel font is returned.
                if(WindowFormWidth>=1024)
                {
                    font = new System.Drawing.Font("微软雅黑", 17, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                }
                return font;
            } }
        /// <summary>
        /// 当前商品清单中文字体样式
        /// </summary>
        public Font ItemListTitleChinaFont {
            get
            {
                Font font = new Font("微软雅黑", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                // Same 1024 threshold as the unchecked font, so both list fonts change size
                // together.
                if(WindowFormWidth>=1024)
                {
                    font = new Font("微软雅黑", 17, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                }
                return font;
            } }
        /// <summary>
        /// 当前商品清单中文字体颜色
        /// </summary>
        public Color KeyItemListTitleFontColor { get { return System.Drawing.ColorTranslator.FromHtml("#949494"); } }
    }
}
