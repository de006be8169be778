/*
 * Drives a receipt printer through native POSDLL.dll functions and presents it as the Printer
 * interface, with one shared instance from GetPrinter. Initialize opens the device and then runs
 * reset, standard mode, motion unit and right spacing in sequence, each step only if the one
 * before returned POS_SUCCESS. Close calls the native close only while _isOpen is set. Every
 * operation stores its native code in _resultCode, mapping POS_SUCCESS to 0, and ResultCode reads
 * it back; the label, mode, paper type and check calls return 0 without touching the library.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TalriFen.Printers
{
    public class SNBCPrinter :Printer
    {

        #region SNBC DLL 封装
        /// <summary>
        /// Imports without explicit settings use the DllImport defaults, ANSI strings and the
        /// platform default calling convention (StdCall on Windows), so they marshal the same way
        /// as the entries that spell these out.
        /// </summary>
        [DllImport("POSDLL.dll")]
        public static extern int POS_Open(string lpName, int nComBaudRate, int nDataBits, int nStopBits, int nComParity, int nParam);

        [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int POS_Close();

        [DllImport("POSDLL.dll")]
        public static extern int POS_Reset();

        [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int POS_SetMode(int mode);

        [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int POS_SetMotionUnit(int xMu, int yMu);

        [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int POS_SetRightSpacing(int distance);

        [DllImport("POSDLL.dll")]
        public static extern int POS_SetLineSpacing(int nDistance);

        [DllImport("POSDLL.dll")]
        public static extern int POS_S_SetAreaWidth(int nWidth);

        [DllImport("POSDLL.dll")]
        public static extern int POS_CutPaper(int nMode, int nDistance);

        [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int POS_FeedLine();

        [DllImport("POSDLL.dll")]
        public static extern int POS_S_TextOut(string pszString, int nOrgx, int nWidthTimes, int nHeightTimes, int nFontType, int nFontStyle);

        [DllImport("POSDLL.dll")]
        public static extern int POS_Raster_DownloadAndPrintBmp(string pszPath, int nOrgx);

        [DllImport("POSDLL.dll")]
        public static extern int POS_PL_Print();

        [DllImport("POSDLL.dll")]
        public static extern int POS_PL_Clear();
        #endregion

        #region 枚举and常量

        private const int POS_PRINT_MODE_STANDARD = 0;			// standard mode.
        private const int POS_PRINT_MODE_PAGE = 1;				// page mode.
        private const int POS_OPEN_BYUSB_PORT = 19;
        /// <summary>
        /// This is the value POS_Open returns when it could not open the device; Initialize
        /// compares the handle against it.
        /// </summary>
        private const int INVALID_HANDLE_VALUE = -1;

        #endregion

        #region 打印机实现接口

        #region 成员变量
        private static SNBCPrinter _printer;
        private int _resultCode;
        #endregion

        #region 属性实现
        /// <summary>
        /// 错误代码属性实现
        /// </summary>
        public override int ResultCode
        {
            get { return _resultCode; }
        }
        /// <summary>
        /// 完整的错误代码属性实现
        /// </summary>
        public override int ResultCodeExtended
        {
            get { return 0; }
        }
        /// <summary>
        /// 错误信息属性实现
        /// </summary>
        public override string ErrorString
        {
            get { return ""; }
        }
        #endregion

        private SNBCPrinter()
        {
           
        }
        #region 打印机引用
        public static List<string> GetPrinters()
        {
            List<string> printerList = new List<string>();
            // There is one name only; GetPrinter ignores its number and always returns the same
            // instance.
            printerList.Add("printer1");

            return printerList;
        }

        /// <summary>
        /// 打印机引用
        /// </summary>
        public static SNBCPrinter GetPrinter(int printerNum)
        {
            if (null == _printer)
            {
                _printer = new SNBCPrinter();
            }

            return _printer;
        }

        #endregion
        #region 打印机初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public override int Initialize()
        {
            int fHandle = 0;

            // Seeded with POS_FAIL so that when the open fails, each later step is skipped by its
            // POS_SUCCESS check and this failure code is returned.
            _resultCode = POS_FAIL;
            // The first argument is passed as the device name. The four serial settings are 0, and
            // the last argument is POS_OPEN_BYUSB_PORT.
            fHandle = POS_Open("824", 0, 0, 0, 0, POS_OPEN_BYUSB_PORT);
            if (INVALID_HANDLE_VALUE != fHandle)
            {
                // Set as soon as a handle exists, even if a later setup step fails, so Close will
                // still call POS_Close.
                this._isOpen = true;
                _resultCode = POS_Reset();
            }

            // Each step runs only if every step before it succeeded, so the code returned belongs
            // to the first step that failed.
            if (POS_SUCCESS == _resultCode)
            {
                _resultCode = POS_SetMode(POS_PRINT_MODE_STANDARD);
            }

            if (POS_SUCCESS == _resultCode)
            {
                _resultCode = POS_SetMotionUnit(203, 203);
            }

            if (POS_SUCCESS == _resultCode)
            {
                _resultCode = POS_SetRightSpacing(0);
            }

            // POS_SUCCESS is normalised to 0 for callers, and any other native code passes through
            // unchanged. The same mapping ends every native call in this class.
            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

        public override int Close()
        {
            int tickCount = 0;

            if (_isOpen)
            {
                // _isOpen is cleared before the native close, so a second Close returns 0 without
                // calling the library even if the first close failed.
                this._isOpen = !this._isOpen;
                tickCount = POS_Close();
            }

            return tickCount = (POS_SUCCESS == tickCount) ? 0 : tickCount;
        }
        #endregion

        #region 打印机参数设置
        /// <summary>
        /// 获取打印机类型
        /// </summary>
        public override int GetPrinterType()
        {
            return (int)PortType.SUSB;
        }

        /// <summary>
        /// 设置光标模式
        /// </summary>
        /// <param name="printerMode">0,标准模式;1,页模式</param>
        public override int SetPrinterMode(int printerMode)
        {
            // No native call is made, so the printer stays in the standard mode set by Initialize
            // whatever value is passed.
            return _resultCode = 0;
        }

        /// <summary>
        /// 设置打印机使用的纸张类型
        /// </summary>
        /// <param name="type">0-连续纸，1－黑标纸</param>
        public override int SetPaperType(int type)
        {
            return _resultCode = 0;
        }

        /// <summary>
        /// 设置打印机使用的纸宽
        /// </summary>
        /// <param name="width">纸宽：换算成以mm为单位的纸宽．</param>
        public override int SetPaperWidth(int width)
        {
            // The width is multiplied by 8 before it reaches the library, for example 80 becomes
            // 640; no range check is applied.
            _resultCode = POS_S_SetAreaWidth(8 * width);

            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

        /// <summary>
        /// 学习标签间的隔距
        /// </summary>
        public override int LearningMode()
        {
            // LearningMode, the label offset and reversing distance setters, and the two checks
            // below all return 0 without contacting the printer.
            return _resultCode = 0;
        }

        /// <summary>
        /// 设置标签偏离值
        /// </summary>
        /// <param name="offsetValue">偏离值:当系统检测到打印纸偏离有效范围时应自动调整。默认值为0,范围
        /// 从-32768 to 32767．向负方向偏移，加大瓷刀与衬纸的间隔，可避免出现“标签卷出胶装”的现象。正方向偏移，瓷刀会靠近衬纸压，
        /// 避免衬纸上出现瓷刀的压痕</param>
        public override int SetLabelOffset(int offsetValue)
        {
            return _resultCode = 0;
        }
        /// <summary>
        /// 设置倒带距离(只对Label打印机有用)
        /// 连续打印label 标签,应该设置为0.若是在加入每一个打印块后，需要将标签重设为初始位置，则应相应地设置值
        /// </summary>
        /// <param name="length">标签返回长度，for 100MM Z,设置4～30</param>
        public override int SetReversingDistance(int length)
        {
            return _resultCode = 0;
        }
        #endregion

       /// <summary>
       /// 检查打印机头部温度
       /// </summary>
        public override int CheckPrinterHeadTemperature()
        {
            return _resultCode = 0;
        }
        /// <summary>
        /// 打印机自检
        /// </summary>
        public override int CheckHealth()
        {
            return _resultCode = 0;
        }


        #region 纸张操作和打印类实现
        public override int CutPaper(int mode, int distance)
        {
            int xOffset = 8 * distance;
            // Only the upper bound is clamped: distance 20 gives 160, while 40 gives 320, which is
            // cut to 255. mode is passed through unchanged.
            xOffset = (xOffset > 255) ? 255 : xOffset;
            _resultCode = POS_CutPaper(mode,xOffset);

            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

        public override int FeedLine()
        {
            _resultCode = POS_FeedLine();

            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

        public override unsafe int PrintText(byte* pTextByte, int size, int fontType, int fontStyle)
        {
            // The base class helper turns the pointer into a string, and the string overload does
            // the printing, so both paths share the size mapping.
            string text = (string)Printer.ConvertBytePointerToString(pTextByte);

            return this.PrintText(text, size, fontType, fontStyle);
        }

        public override int PrintText(string text, int size, int fontType, int fontStyle)
        {
            // The three steps map any size to 1 through 6. Above 45 is treated as 45, below 35
            // becomes 1, and 35 to 45 becomes (size - 33) / 2 with integer division. Examples: 50
            // gives 6, 40 gives 3, 36 gives 1 and 20 gives 1.
            size = (size > 45) ? 45 : size;
            size = (size < 35) ? 1 : size;
            size = (size >= 35 && size <= 45) ? ((size - 33) / 2) : size;

            // Line spacing grows by 31 per step of the multiplier, so size 3 gives 93.
            _resultCode = POS_SetLineSpacing(31 * size);
            // Text starts at horizontal origin 5 with the same width and height multiplier. This
            // call overwrites the line-spacing result, so only its own code is returned.
            _resultCode = POS_S_TextOut(text, 5, size, size, fontType, fontStyle);

            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

        public override unsafe int PrintImage(byte* pByteImgFile)
        {
            string imgFile = Printer.ConvertBytePointerToString(pByteImgFile);

            return this.PrintImage(imgFile);
        }

        public override int PrintImage(string imageFile)
        {
            // The file path, not image data, is passed to the library and printed at horizontal
            // origin 0.
            _resultCode = POS_Raster_DownloadAndPrintBmp(imageFile, 0);

            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

         /// <summary>
        /// 从XML文件中加载标签格式
        /// </summary>
        /// <param name="pXmlFile">XML文件路径</param>
        public override unsafe int SetLabelLayout(byte* pXmlFile)
        {
            // Both label layout and both label image overloads, byte pointer and string alike,
            // return 0 without reading the file or calling the library.
            return _resultCode = 0;
        }

        /// <summary>
        /// 从XML文件中加载标签格式
        /// </summary>
        /// <param name="xmlFile">XML文件路径</param>
        public override int SetLabelLayout(string xmlFile)
        {
            return _resultCode = 0;
        }


        /// <summary>
        /// 在标签上打印BMP格式图片
        /// </summary>
        /// <param name="pImgFile">指向Bmp文件路径指针</param>
        public override unsafe int PrintImageOnLabel(byte* pImgFile)
        {
            return _resultCode = 0;
        }

        /// <summary>
        /// 在标签上打印BMP格式图片
        /// </summary>
        /// <param name="imgFile">Bmp文件路径</param>
        public override int PrintImageOnLabel(string imgFile)
        {
            return _resultCode = 0;
        }

        #endregion

        #endregion
    }
}
