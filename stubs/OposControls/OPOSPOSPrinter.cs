// Stand-in for the OPOS POS printer control object (OposPOSPrinterLib's OPOSPOSPrinter and its
// coclass). What it prints is appended as text to the file named by OPOS_PRINTER_FILE
// (opos-printer.txt in the working directory when unset): OPOS escapes for fonts and alignment
// are dropped, a cut shows as "-- cut --", a bitmap as "[bitmap NAME ALIGNMENT]", vendor barcode
// data as "[barcode DATA]", and a label field "^[ID; VALUE" as "field ID: VALUE". In page mode
// the page is written when it is printed ("-- end of page --" after it).
// A label layout (DirectIO 4) is an XML file; its elements with a numeric id attribute are the
// layout's fields, in document order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using OposControls;

namespace OposPOSPrinterLib
{
    public interface OPOSPOSPrinter
    {
        int Open(string DeviceName);
        int ClaimDevice(int Timeout);
        bool DeviceEnabled { get; set; }
        int ReleaseDevice();
        int Close();
        int ResultCode { get; }
        int ResultCodeExtended { get; }
        string ErrorString { get; }
        int DirectIO(int Command, ref int pData, ref string pString);
        int PageModePrint(int Control);
        int CheckHealth(int Level);
        int CutPaper(int Percentage);
        int PrintNormal(int Station, string Data);
        int RecLineChars { get; set; }
        int PrintBitmap(int Station, string FileName, int Width, int Alignment);
        int SetBitmap(int BitmapNumber, int Station, string FileName, int Width, int Alignment);
    }

    public class OPOSPOSPrinterClass : OposControl, OPOSPOSPrinter
    {
        private const char ESC = '\u001b';
        private const int MAX_PAPER_WIDTH_DOTS = 640; // 80 mm at 8 dots a millimetre

        private int _printerMode = 1;        // DirectIO 19: 1 ticket, 2 label
        private int _paperType;              // DirectIO 49
        private int _paperWidthDots = 576;   // DirectIO 38
        private int _labelOffsetDots;        // DirectIO 41
        private int _reversingDots;          // DirectIO 23
        private int _recLineChars = 42;
        private List<string> _layoutFields;  // DirectIO 4
        private StringBuilder _page;         // null outside page mode
        private readonly string[] _bitmaps = new string[21];

        public int RecLineChars
        {
            get { return _recLineChars; }
            // Any positive value is stored, but this stub never wraps or pads text by it. A real
            // printer uses RecLineChars to choose the character width it prints with.
            set
            {
                if (Ready())
                {
                    if (value < 1)
                    {
                        Result(OPOS_E_ILLEGAL);
                    }
                    else
                    {
                        _recLineChars = value;
                        Result(OPOS_SUCCESS);
                    }
                }
            }
        }

        public int DirectIO(int Command, ref int pData, ref string pString)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            switch (Command)
            {
                case 1:  // learn the label gap
                case 15: // check the head temperature
                    break;
                case 3:  // dots a line
                    pString = _paperWidthDots.ToString();
                    break;
                case 4:
                    return LoadLayout(pString);
                case 5:  // the loaded layout's field ids
                    if (_layoutFields == null)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    pString = string.Join(",", _layoutFields);
                    break;
                case 19:
                    if (pData != 1 && pData != 2)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    _printerMode = pData;
                    break;
                case 23:
                    if (pData < 0)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    _reversingDots = pData;
                    break;
                case 25: // feed past the cutter
                    Output("\n");
                    break;
                case 38:
                    if (pData <= 0 || pData > MAX_PAPER_WIDTH_DOTS)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    _paperWidthDots = pData;
                    break;
                case 40: // hardware information
                    pString = string.Format("DEVICE={0},PRINTERTYPE={1},PAPERTYPE={2},WIDTH={3},LABELOFFSET={4},REVERSING={5}",
                        DeviceName, _printerMode == 2 ? "label" : "ticket", _paperType, _paperWidthDots, _labelOffsetDots, _reversingDots);
                    break;
                case 41:
                    _labelOffsetDots = pData;
                    break;
                case 49:
                    if (pData < 0)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    _paperType = pData;
                    break;
                default:
                    return Result(OPOS_E_ILLEGAL);
            }
            return Result(OPOS_SUCCESS);
        }

        private int LoadLayout(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return Result(OPOS_E_NOEXIST);
            }
            XmlDocument layout = new XmlDocument();
            try
            {
                layout.Load(file);
            }
            catch (XmlException)
            {
                return Result(OPOS_E_ILLEGAL);
            }
            List<string> fields = new List<string>();
            foreach (XmlElement element in layout.SelectNodes("//*[@id]"))
            {
                int id;
                if (int.TryParse(element.GetAttribute("id"), out id))
                {
                    fields.Add(id.ToString());
                }
            }
            _layoutFields = fields;
            return Result(OPOS_SUCCESS);
        }

        /// <summary>1 starts a page, 2 prints it, 4 drops it.</summary>
        public int PageModePrint(int Control)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            // UPOS also defines control 3, PTR_PM_NORMAL, which this stub refuses with
            // OPOS_E_ILLEGAL.
            switch (Control)
            {
                case 1:
                    _page = new StringBuilder();
                    break;
                case 2:
                    if (_page == null)
                    {
                        return Result(OPOS_E_ILLEGAL);
                    }
                    Write(_page + "-- end of page --\n");
                    _page = null;
                    break;
                case 4:
                    _page = null;
                    break;
                default:
                    return Result(OPOS_E_ILLEGAL);
            }
            return Result(OPOS_SUCCESS);
        }

        public int CutPaper(int Percentage)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            if (Percentage < 0 || Percentage > 100)
            {
                return Result(OPOS_E_ILLEGAL);
            }
            // Every accepted percentage writes the same marker, so a partial cut looks like a full
            // one in the output.
            Output("-- cut --\n");
            return Result(OPOS_SUCCESS);
        }

        public int PrintNormal(int Station, string Data)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            // Station is ignored here, so every station prints to one file. A real OPOS printer
            // refuses a station it does not have with OPOS_E_ILLEGAL.
            string text = Data.StartsWith("^[") ? Field(Data) : Render(Data);
            if (text.Length > 0)
            {
                Output(text.EndsWith("\n") ? text : text + "\n");
            }
            return Result(OPOS_SUCCESS);
        }

        public int PrintBitmap(int Station, string FileName, int Width, int Alignment)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            if (!File.Exists(FileName))
            {
                return Result(OPOS_E_NOEXIST);
            }
            // Width and Station are ignored, and the file is only checked for existence, never
            // read. A bitmap that a real printer would reject as too big or badly formatted still
            // prints here.
            string alignment = Alignment == -1 ? "left" : Alignment == -2 ? "center" : Alignment == -3 ? "right" : Alignment.ToString();
            Output("[bitmap " + Path.GetFileName(FileName) + " " + alignment + "]\n");
            return Result(OPOS_SUCCESS);
        }

        public int SetBitmap(int BitmapNumber, int Station, string FileName, int Width, int Alignment)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            if (BitmapNumber < 1 || BitmapNumber >= _bitmaps.Length)
            {
                return Result(OPOS_E_ILLEGAL);
            }
            if (!File.Exists(FileName))
            {
                return Result(OPOS_E_NOEXIST);
            }
            // Only the file name is kept, and the width and alignment given here are dropped. A
            // later ESC|nB therefore shows the name without the alignment a real printer would
            // apply.
            _bitmaps[BitmapNumber] = FileName;
            return Result(OPOS_SUCCESS);
        }

        /// <summary>"^[ID; VALUE" becomes "field ID: VALUE".</summary>
        private string Field(string data)
        {
            int end = data.IndexOf(';');
            if (end < 0)
            {
                return Render(data);
            }
            string value = data.Substring(end + 1);
            if (value.StartsWith(" "))
            {
                value = value.Substring(1);
            }
            return "field " + data.Substring(2, end - 2) + ": " + Render(value);
        }

        private string Render(string data)
        {
            StringBuilder text = new StringBuilder();
            int i = 0;
            while (i < data.Length)
            {
                if (data[i] == ESC && i + 1 < data.Length && data[i + 1] == '|')
                {
                    i = Escape(data, i + 2, text);
                }
                else
                {
                    if (data[i] != '\r')
                    {
                        text.Append(data[i]);
                    }
                    i++;
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads the escape sequence that starts at i, just after "ESC|", and returns the index after
        /// it. Vendor data is "*NN", a letter, then NN characters; a barcode ('R') has its parameters
        /// up to the first 'd', then the data, then 'e'. Any other sequence ends at its first capital.
        /// </summary>
        private int Escape(string data, int i, StringBuilder text)
        {
            if (i < data.Length && data[i] == '*')
            {
                int start = ++i;
                while (i < data.Length && char.IsDigit(data[i]))
                {
                    i++;
                }
                int count;
                int.TryParse(data.Substring(start, i - start), out count);
                int end = Math.Min(data.Length, i + 1 + count);
                string body = data.Substring(i, end - i);
                if (body.StartsWith("R"))
                {
                    string code = body.Substring(body.IndexOf('d') + 1);
                    text.Append("[barcode " + (code.EndsWith("e") ? code.Substring(0, code.Length - 1) : code) + "]");
                }
                return end;
            }
            int paramStart = i;
            while (i < data.Length && !char.IsUpper(data[i]))
            {
                i++;
            }
            if (i >= data.Length)
            {
                return data.Length;
            }
            string param = data.Substring(paramStart, i - paramStart);
            if (data[i] == 'P')
            {
                text.Append("-- cut --\n");
            }
            else if (data[i] == 'B')
            {
                int slot;
                string file = int.TryParse(param, out slot) && slot > 0 && slot < _bitmaps.Length ? _bitmaps[slot] : null;
                text.Append("[bitmap " + (file != null ? Path.GetFileName(file) : param) + "]");
            }
            return i + 1;
        }

        private void Output(string text)
        {
            if (_page != null)
            {
                _page.Append(text);
            }
            else
            {
                Write(text);
            }
        }

        private static void Write(string text)
        {
            File.AppendAllText(FileFrom("OPOS_PRINTER_FILE", "opos-printer.txt"), text);
        }
    }
}
