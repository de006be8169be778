using System.Drawing;

namespace VELTELIX.print
{
    public static class ImageUtil
    {
        /// <summary>
        /// 图片的宽高比：按页宽 pageWidth 铺满时，高为 pageWidth / 该值
        /// </summary>
        public static double GetZoomImageScale(Bitmap bitmap, int pageWidth, int pageHeight)
        {
            return (double)bitmap.Width / bitmap.Height;
        }
    }
}
