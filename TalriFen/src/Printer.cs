using System;
using System.Collections;
using System.Text;

namespace TalriFen
{
    public abstract class Printer:Device
    {
        /// <summary>
        ///     get printer type.
        /// </summary>
        /// <returns>the current printer type.</returns>
        public abstract int GetPrinterType();

        /// <summary>
        ///     Set printer mode. Different printer has different modes
        /// </summary>
        /// <param name="mode">new printer mode</param>
        /// <returns>the result code of the operation</returns>
        public abstract int SetPrinterMode(int mode);
  
        public abstract int SetPaperType(int paperType);

        public abstract int SetPaperWidth(int width);

        public abstract int LearningMode();

        public abstract int SetLabelOffset(int offsetValue); 

        public abstract int SetReversingDistance(int length);

        public abstract int CheckPrinterHeadTemperature();

        public abstract int CheckHealth();
 
        /// <summary>
        ///     Send cut page command.
        /// </summary>
        /// <param name="mode">cut mode</param>
        /// <param name="distance">push distance separate</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract int CutPaper(int mode, int distance);

        /// <summary>
        ///     Go forward until pass the Cut Pare Position
        /// </summary>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract int FeedLine();

        /// <summary>
        ///     Print a line of text which was encoded Big-5.
        /// </summary>
        /// <param name="pTextByte">Address of text buffer</param>
        /// <param name="fontSize">Height of font</param>
        /// <param name="fontType">Type of font.</param>
        /// <param name="fontStyle">Style of font.</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract unsafe int PrintText(byte* pTextByte, int fontSize, int fontType, int fontStyle);

        /// <summary>
        ///     Print a line of text which was encoded with the operation system's be set.
        /// </summary>
        /// <param name="text">text string</param>
        /// <param name="fontSize">Height of font</param>
        /// <param name="fontType">Type of font.</param>
        /// <param name="fontStyle">Style of font.</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract int PrintText(string text, int fontSize, int fontType, int fontStyle);

        /// <summary>
        ///     Print a image.
        /// </summary>
        /// <param name="pByteImgFile">Address of image file full path buffer</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract unsafe int PrintImage(byte* pByteImgFile);

        /// <summary>
        ///     Print a image.
        /// </summary>
        /// <param name="imageFile">image file full path</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract int PrintImage(string imageFile);
         
        /// <summary>
        ///     Run the BLD file.
        /// </summary>
        /// <param name="xmlFile">BLD file full path</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract int SetLabelLayout(string xmlFile);

        /// <summary>
        ///     Run the BLD file.
        /// </summary>
        /// <param name="pXmlFile">Address of BLD file full path buffer</param>
        /// <returns>this method was success or not of a constant that be defined on NORMELORScaleLib</returns>
        public abstract unsafe int SetLabelLayout(byte* pXmlFile);

        public abstract int PrintImageOnLabel(string imgFile);

        public abstract unsafe int PrintImageOnLabel(byte* pImgFile);

        /// <summary>
        /// Reads bytes up to the first zero byte and decodes them with the system default ANSI code
        /// page. A null pointer gives an empty string.
        /// </summary>
        protected static unsafe string ConvertBytePointerToString(byte* pByte)
        {
            string output = "";
            if (pByte == null)
            {
                return output;
            }
            ArrayList byteList = new ArrayList();
            // The buffer must be zero-terminated, or the read runs past its end.
            while (*pByte != 0)
            {
                byteList.Add(*pByte++);
            }
            byte[] textArray = new byte[byteList.Count];
            for (int i = 0; i < byteList.Count; i++)
            {
                textArray[i] = (byte)byteList[i];
            }
            return output = System.Text.Encoding.Default.GetString(textArray);
        }
    }
}
