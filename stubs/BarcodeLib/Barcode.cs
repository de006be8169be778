// Stand-in for BarcodeLib (outside code that no registry here serves): only the members that
// VELTELIX.print.PosPrint.CreateBarcodeImage calls. ZXing.Net draws the bars and the text.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128
    }

    public enum LabelPositions
    {
        BOTTOMCENTER
    }

    public class Barcode
    {
        public RotateFlipType RotateFlipType { get; set; }

        public LabelPositions LabelPosition { get; set; }

        /// <summary>
        /// The data as a Code 128 image of width x height pixels, the text centred under the bars,
        /// turned by RotateFlipType; null for data that Code 128 cannot hold.
        /// </summary>
        public Image Encode(TYPE type, string data, Color foreColor, Color backColor, int width, int height)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = width, Height = height, PureBarcode = false },
                Renderer = new BitmapRenderer { Foreground = foreColor, Background = backColor }
            };
            Bitmap image;
            try
            {
                image = writer.Write(data);
            }
            catch (ArgumentException)
            {
                return null;
            }
            image.RotateFlip(RotateFlipType);
            return image;
        }
    }
}
