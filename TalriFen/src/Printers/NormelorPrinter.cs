/*
 * Drives an OPOS POS printer for ticket and label printing, with one lazily created instance for
 * each of two device names. GetPrinter hands out the instance, Initialize opens, claims and
 * enables it, and Close undoes those steps. Most settings go through DirectIO calls and return the
 * control's ResultCode. Text can be printed at once or buffered with PrePrintText and flushed by
 * BeginPrint. For labels, SetLabelLayout loads a layout and stores its comma-separated element ids
 * in _elements, which PrintLabel and PrintBLD read, so a layout must be loaded before either is
 * called.
 */
using TalriFen.NORMELOR;
using OposPOSPrinterLib;
using POS.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
namespace TalriFen.Printers
{
	public class NormelorPrinter : Printer
	{
		/// <summary>
		/// Values passed unchanged to SetPaperType. The two blackmark values each include the
		/// LINERLESS bit: 12 is 8 plus 4 and 20 is 16 plus 4.
		/// </summary>
		public enum PaperType
		{
			[Description("LEGACY")]
			LEGACY = 0,
			[Description("TICKET")]
			TICKET = 1,
			[Description("LABEL")]
			LABEL = 2,
			[Description("LINERLESS")]
			LINERLESS = 4,
			[Description("LINERLESS_BLACKMARK_BOTTOM")]
			LINERLESS_BLACKMARK_BOTTOM = 12,
			[Description("LINERLESS_BLACKMARK_TOP")]
			LINERLESS_BLACKMARK_TOP = 20
		}
		/// <summary>
		/// TICKET is 1 and LABLE is 2, the two modes SetPrinterMode acts on and the codes
		/// GetPrinterType returns for ticket and label printers.
		/// </summary>
		public enum PrinterMode
		{
			TICKET = 1,
			LABLE
		}
		public enum Aligenment
		{
			LEFT = 1,
			RIGHT,
			CENTER
		}
		public const int LOAD_LOGOG_FILE_FAILED = 9001;
		/// <summary>
		/// Chunk size for BeginPrint, which uses the literal 110 rather than this name.
		/// </summary>
		private const int MAX_LINE_PER_PRINT = 110;
		private const string PRINTER1 = "IxnenorPOSPrinter1";
		private const string PRINTER2 = "IxnenorPOSPrinter2";
		/// <summary>
		/// Created in the constructor and shared by every method. All results are read back from
		/// its ResultCode after each call.
		/// </summary>
		private OPOSPOSPrinter _printer;
		/// <summary>
		/// Comma-separated element ids returned by the printer when a layout is loaded. It is null
		/// until SetLabelLayout succeeds once.
		/// </summary>
		private string _elements;
		/// <summary>
		/// Holds text queued by PrePrintText until BeginPrint or ClearPrePrintBuffer empties it.
		/// </summary>
		private System.Text.StringBuilder _preText = new System.Text.StringBuilder();
		/// <summary>
		/// Font used for the whole buffer at BeginPrint. It starts at 0, so a flush before any
		/// PrePrintText sends a font id of 0.
		/// </summary>
		private int _fontSize;
		private string _printerName;
		private static NormelorPrinter printer1;
		private static NormelorPrinter printer2;
		public static List<string> GetPrinters()
		{
			List<string> list = new List<string>();
			list.Add("printer1");
			list.Add("printer2");
			return list;
		}
		internal static List<string> GetPrinterModes()
		{
			List<string> list = new List<string>();
			list.Add("Tickets");
			list.Add("Label");
			return list;
		}
		/// <summary>
		/// Each number gets one shared instance, built on first request with the matching device
		/// name. Any number other than 1 or 2 returns null.
		/// </summary>
		public static NormelorPrinter GetPrinter(int printerNum)
		{
			NormelorPrinter result = null;
			switch (printerNum)
			{
			case 1:
				if (NormelorPrinter.printer1 == null)
				{
					NormelorPrinter.printer1 = new NormelorPrinter("IxnenorPOSPrinter1");
				}
				result = NormelorPrinter.printer1;
				break;
			case 2:
				if (NormelorPrinter.printer2 == null)
				{
					NormelorPrinter.printer2 = new NormelorPrinter("IxnenorPOSPrinter2");
				}
				result = NormelorPrinter.printer2;
				break;
			}
			return result;
		}
		private NormelorPrinter(string printername)
		{
			this._printerName = printername;
			this._printer = new OPOSPOSPrinterClass();
		}
		public override int ResultCode
		{
			get
			{
				return this._printer.ResultCode;
			}
		}
		public override int ResultCodeExtended
		{
			get
			{
				return this._printer.ResultCodeExtended;
			}
		}
		public override string ErrorString
		{
			get
			{
				return this._printer.ErrorString;
			}
		}
		public bool DeviceEnabled
		{
			get
			{
				if (this._printer == null)
				{
					return false;
				}
				return this._printer.DeviceEnabled;
			}
		}
		/// <summary>
		/// Claims the device only if Open succeeded, but sets DeviceEnabled in every case. The
		/// returned code therefore reflects the enable step, not the Open.
		/// </summary>
		public override int Initialize()
		{
			this._printer.Open(this._printerName);
			if (this._printer.ResultCode == 0)
			{
				this._printer.ClaimDevice(1000);
			}
			this._printer.DeviceEnabled = true;
			return this._printer.ResultCode;
		}
		/// <summary>
		/// Disables the device and releases the claim. The control is closed only when the release
		/// reports 0; otherwise the release error is returned. Returns -1 when there is no control.
		/// </summary>
		public override int Close()
		{
			int result = -1;
			if (this._printer != null)
			{
				this._printer.DeviceEnabled = false;
				this._printer.ReleaseDevice();
				if (this._printer.ResultCode == 0)
				{
					result = this._printer.Close();
				}
				else
				{
					result = this._printer.ResultCode;
				}
			}
			return result;
		}
		/// <summary>
		/// Returns 1 for "PRINTERTYPE=ticket", 2 for "PRINTERTYPE=label", and 3 for any other text.
		/// For example, a hardware field "PRINTERTYPE=label" splits into two parts and yields 2.
		/// </summary>
		public override int GetPrinterType()
		{
			int result = 3;
			string hardwareInfo = this.GetHardwareInfo(1);
			string[] array = hardwareInfo.Split(new char[]
			{
				'='
			});
			string printerType = (array.Length > 1 && array[0] == "PRINTERTYPE") ? array[1] : "unknown";
			if ("ticket" == printerType)
			{
				result = 1;
			}
			else
			{
				if ("label" == printerType)
				{
					result = 2;
				}
			}
			return result;
		}
		/// <summary>
		/// Splits the DirectIO reply on commas and returns the field at idx, or "unknown" if that
		/// field is empty. The reply needs more than idx fields, or indexing throws.
		/// </summary>
		private string GetHardwareInfo(int idx)
		{
			int data = 1;
			string text = "";
			this._printer.DirectIO(40, ref data, ref text);
			string[] array = text.Split(new char[]
			{
				','
			});
			return string.IsNullOrEmpty(array[idx]) ? "unknown" : array[idx];
		}
		/// <summary>
		/// Only modes 1 and 2 are sent. Mode 1 first cancels page mode. For any other value no call
		/// is made, and the returned code is whatever the last operation left.
		/// </summary>
		public override int SetPrinterMode(int mode)
		{
			if (1 == mode || 2 == mode)
			{
				if (1 == mode)
				{
					this._printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_CANCEL));
				}
				int data = Convert.ToInt32(mode);
				string text = "";
				this._printer.DirectIO(19, ref data, ref text);
			}
			return this._printer.ResultCode;
		}
		public override int SetPaperType(int paperType)
		{
			int data = paperType;
			string text = "";
			this._printer.DirectIO(49, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override int SetPaperWidth(int width)
		{
			// The width is scaled by 8 before sending, so 50 becomes 400.
			int data = width * 8;
			string text = "";
			this._printer.DirectIO(38, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override int LearningMode()
		{
			int data = 0;
			string text = "";
			this._printer.DirectIO(1, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override int SetLabelOffset(int offsetValue)
		{
			// Scaled by 8 like the paper width, so an offset of 3 is sent as 24.
			int data = offsetValue * 8;
			string text = "";
			this._printer.DirectIO(41, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override int SetReversingDistance(int length)
		{
			// Scaled by 80, so a length of 3 is sent as 240.
			int data = 80 * length;
			string text = "";
			this._printer.DirectIO(23, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override int CheckPrinterHeadTemperature()
		{
			int data = 0;
			string text = "";
			this._printer.DirectIO(15, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override int CheckHealth()
		{
			this._printer.CheckHealth(2);
			return this._printer.ResultCode;
		}
		public override int CutPaper(int mode, int distance)
		{
			// The mode argument is not used. Only distance reaches the control.
			this._printer.CutPaper(distance);
			return this._printer.ResultCode;
		}
		public override int FeedLine()
		{
			int data = 0;
			string text = "";
			this._printer.DirectIO(25, ref data, ref text);
			return this._printer.ResultCode;
		}
		public override unsafe int PrintText(byte* pTextByte, int fontSize, int fontType, int fontStyle)
		{
			string str = Printer.ConvertBytePointerToString(pTextByte);
			return this.PrintText(str, fontSize, fontType, fontStyle);
		}
		/// <summary>
		/// Any font outside 35 to 45 falls back to 42, so 30 prints with the prefix for font 42.
		/// GetPrefix is prepended and CRLF is appended to each call.
		/// </summary>
		public override int PrintText(string str, int FontSize, int fontType, int fontStyle)
		{
			if (FontSize < 35 || FontSize > 45)
			{
				FontSize = 42;
			}
			this._printer.PrintNormal(0, this.GetPrefix(FontSize) + str + "\r\n");
			// Set after printing, so it applies to later output, not to the line just sent.
			this._printer.RecLineChars = 18;
			return this._printer.ResultCode;
		}
		public override unsafe int PrintImage(byte* pByteImgFile)
		{
			string imageFile = Printer.ConvertBytePointerToString(pByteImgFile);
			return this.PrintImage(imageFile);
		}
		public override int PrintImage(string imageFile)
		{
			// Uses the same fixed width value and right alignment as the alignment overload's
			// default.
			this.PrintBitmap(imageFile, -11, Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_RIGHT));
			return this._printer.ResultCode;
		}
		public void PrintNormal(string PrintTxt)
		{
			this._printer.PageModePrint(1);
			this._printer.PrintNormal(0, PrintTxt);
		}
		/// <summary>
		/// Prefixes the text with ESC and a fixed marker, then prints it through PrintText. It
		/// returns 0 no matter what the printer reports.
		/// </summary>
		public int PrintTextWithCutter(string str, int FontSize)
		{
			char c = Convert.ToChar(27);
			str = c + "|[#]P" + str;
			this.PrintText(str, FontSize, 0, 0);
			return 0;
		}
		/// <summary>
		/// Sets the font and RecLineChars, then reads RecLineChars back and prints it inside a
		/// fixed sample receipt. This shows what the control accepted. The value is then raised by
		/// 4 and read back again for the total line.
		/// </summary>
		public void PrintRecLineChars(int fid, int num)
		{
			this._printer.PrintNormal(0, "\u001b|" + fid.ToString() + "fT");
			this._printer.PrintNormal(0, "\u001b|0sC");
			this._printer.RecLineChars = num;
			int recLineChars = this._printer.RecLineChars;
			this._printer.PrintNormal(0, "");
			this._printer.PrintNormal(0, "\u001b|cA\u001b|4CKundenbeleg");
			this._printer.PrintNormal(0, "\u001b|cA\u001b|4C");
			this._printer.PrintNormal(0, "");
			this._printer.PrintNormal(0, " Menge        Artikel        Preis  ");
			this._printer.PrintNormal(0, "----RecLineChars = " + recLineChars.ToString() + "------------");
			this._printer.PrintNormal(0, "     1 Stc 重量重量   \r\n\t\t\t0,30 € / Stck         0,30 € B\r\n\t\t\t1 Stc Laugenbrezel             \r\n\t\t\t1,02 € / Stck         1,02 € B\r\n\t\t\t1 Stc Croissant                \r\n\t\t\t0,82 € / Stck         0,82 € B\r\n\t\t\t1 Stc Kassler 1000G            \r\n\t\t\t3,40 € / Stck         3,40 € B\r\n\t\t\t1 Stc Bauernbrot               \r\n\t\t\t2,82 € / Stck         2,82 € B\r\n\t\t\t1 Stc Eiskruste                \r\n\t\t\t2,60 € / Stck         2,60 € B\r\n\t\t\t10 Stc Brötchen normal          \r\n\t\t\t2,50 € / 10 Stck      2,50 € B\r\n\t\t\t------------------------------------\r\n\t\t\tPosten: 7\r\n\t\t\t");
			this._printer.PrintNormal(0, "\u001b|59fT");
			this._printer.RecLineChars = num + 4;
			recLineChars = this._printer.RecLineChars;
			this._printer.PrintNormal(0, "\u001b|rA\u001b|bC\u001b|4C金额:  13,46 €RecLineChars = " + recLineChars.ToString());
			this._printer.PrintNormal(0, "Gegeben      20,00 € Bar            \r\n\t\t\t重量        6,54 € Bar            \r\n\t\t\tMwSt    BRUTTO  NETTO \r\n\t\t\tB  7%      0,88 €  13,46   12,58 \r\n\r\n\t\t\tEs bediente Sie: Herr Muster\r\n\t\t\t03.12.2014 19:41:43\r\n\t\t\tFilialnr. VT  Kassennr. CW2.2\r\n\t\t\tRechnungsnr.: 201412030003CW2.2\r\n\t\t\t");
		}
		public void ClearPrePrintBuffer()
		{
			this._preText.Remove(0, this._preText.Length);
		}
		/// <summary>
		/// Null text is rejected with -1. Otherwise the font is clamped like PrintText and stored.
		/// Since the last call's font wins, the whole buffer prints in one font.
		/// </summary>
		public int PrePrintText(string text, int FontSize)
		{
			if (text == null)
			{
				return -1;
			}
			if (FontSize < 35 || FontSize > 45)
			{
				FontSize = 42;
			}
			if (this._fontSize != FontSize)
			{
				this._fontSize = FontSize;
			}
			this._fontSize = FontSize;
			// Each entry ends in a newline. When BeginPrint splits the buffer, the final empty
			// piece becomes one extra blank line.
			this._preText.Append(text + "\n");
			return 0;
		}
		/// <summary>
		/// Sends the buffer in chunks of at most 110 lines, each prefixed with the stored font. For
		/// example, 250 buffered lines (251 pieces after the split) go out as 110, 110 and 31. An
		/// empty buffer still makes one call, with the prefix and a blank line. The printType
		/// argument has no effect on output.
		/// </summary>
		public int BeginPrint(int printType)
		{
			string[] lines = this._preText.ToString().Split(new char[]
			{
				'\n'
			});
			int lineIndex = 0;
			while (lineIndex < lines.Length)
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				int linesInChunk;
				for (linesInChunk = 0; linesInChunk < 110; linesInChunk++)
				{
					if (lineIndex >= lines.Length)
					{
						break;
					}
					stringBuilder.AppendLine(lines[lineIndex++]);
				}
				stringBuilder.Insert(0, this.GetPrefix(this._fontSize));
				this._printer.PrintNormal(0, stringBuilder.ToString());
			}
			// The buffer is cleared even if a chunk failed. The result code comes from the last
			// chunk sent.
			this._preText.Remove(0, this._preText.Length);
			return this._printer.ResultCode;
		}
		public string GetPrePrinterBuffer()
		{
			if (this._preText != null)
			{
				return this._preText.ToString();
			}
			return "";
		}
		public int BeginPrint()
		{
			return this.BeginPrint(0);
		}
		public void PrintBitmap(string filePath, int width, int alignment)
		{
			this._printer.PrintBitmap(0, filePath, width, alignment);
		}
		/// <summary>
		/// Maps the enum to the matching OPOS bitmap alignment. A value outside the enum keeps the
		/// right-aligned default.
		/// </summary>
		public void PrintBitmap(string filePath, NormelorPrinter.Aligenment aligenment)
		{
			OPOSPOSPrinterConstants oPOSPOSPrinterConstants = OPOSPOSPrinterConstants.PTR_BM_RIGHT;
			switch (aligenment)
			{
			case NormelorPrinter.Aligenment.RIGHT:
				oPOSPOSPrinterConstants = OPOSPOSPrinterConstants.PTR_BM_RIGHT;
				break;
			case NormelorPrinter.Aligenment.CENTER:
				oPOSPOSPrinterConstants = OPOSPOSPrinterConstants.PTR_BM_CENTER;
				break;
			case NormelorPrinter.Aligenment.LEFT:
				oPOSPOSPrinterConstants = OPOSPOSPrinterConstants.PTR_BM_LEFT;
				break;
			}
			this.PrintBitmap(filePath, -11, Convert.ToInt32(oPOSPOSPrinterConstants));
		}
		/// <summary>
		/// Stores the file as bitmap slot 1 at its own size and centered. PrintImageOnLabel depends
		/// on this slot.
		/// </summary>
		public void SetBitMap(string file)
		{
			unchecked
			{
				this._printer.SetBitmap(1, 0, file, Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_ASIS), Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_CENTER));
			}
		}
		/// <summary>
		/// Builds ESC followed by "|&lt;n&gt;fT", so 42 gives ESC|42fT. This selects the font
		/// typeface for the text that follows.
		/// </summary>
		private string GetPrefix(int iFont)
		{
			string arg = '\u001b'.ToString() + "|{0}" + 'f'.ToString() + 'T'.ToString();
			return string.Format(arg, iFont);
		}
		public override unsafe int SetLabelLayout(byte* pXmlFile)
		{
			string lable_layout_xml = Printer.ConvertBytePointerToString(pXmlFile);
			return this.SetLabelLayout(lable_layout_xml);
		}
		/// <summary>
		/// Sends the layout XML, then asks for its element id list. If the first call fails, it
		/// returns at once and leaves _elements as it was. On success the printer is put into page
		/// mode, ready for PrintLabel or PrintBLD.
		/// </summary>
		public override int SetLabelLayout(string lable_layout_xml)
		{
			int data = 0;
			string text = lable_layout_xml;
			this._printer.DirectIO(4, ref data, ref text);
			if (this._printer.ResultCode != 0)
			{
				return this._printer.ResultCode;
			}
			data = 0;
			text = "";
			this._printer.DirectIO(5, ref data, ref text);
			this._elements = text;
			this._printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_PAGE_MODE));
			return this._printer.ResultCode;
		}
		/// <summary>
		/// Loads at most the first three files into bitmap slots 1 to 3 by position. Empty entries
		/// and missing files leave their slot untouched. A name without a backslash is resolved
		/// against the current directory. A null array throws.
		/// </summary>
		public void SetLogoImages(string[] logoFiles)
		{
			try
			{
				for (int i = 0; i < logoFiles.Length && i < 3; i++)
				{
					string text = logoFiles[i];
					if (!string.IsNullOrEmpty(text))
					{
						if (text.IndexOf("\\") < 0)
						{
							text = Directory.GetCurrentDirectory() + "\\" + text;
						}
						if (File.Exists(text))
						{
							unchecked
							{
								this._printer.SetBitmap(i + 1, 0, text, Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_ASIS), Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_CENTER));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Needs a loaded layout, since _elements is read at once. For each element id it prints
		/// one "^[id; value" line in layout order, then saves the page. Ids must be numeric, or
		/// Convert.ToInt32 throws.
		/// </summary>
		public void PrintLabel(Product product)
		{
			try
			{
				char esc = Convert.ToChar(27);
				this._printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_PAGE_MODE));
				if (this._printer.ResultCode == 0)
				{
					// A blank element list prints nothing and skips the save.
					if (this._elements.Trim().Length != 0)
					{
						string[] elementIds = this._elements.Split(new char[]
						{
							','
						});
						for (int i = 0; i < elementIds.Length; i++)
						{
							string elementId = elementIds[i];
							int fieldId = Convert.ToInt32(elementId);
							string fieldText = string.Empty;
							// Reset to 21 on each element. For example, a 13-character Barcode1
							// makes the barcode sequence length 34.
							int barcodeDataLength = 21;
							int fieldIndex;
							switch (fieldId)
							{
							case 1:
								// NO_SHOWN_VALUE means the value is not set. The field tag is still
								// sent, as an empty string, so that layout slot gets output even when
								// it has no value.
								if (product.Weight != Product.NO_SHOWN_VALUE)
								{
									fieldText = "^[1; " + product.Weight.ToString("N3");
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 5:
								if (product.UnitPrice != Product.NO_SHOWN_VALUE)
								{
									fieldText = "^[5; " + product.UnitPrice.ToString("N2");
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 7:
								// Price reports 0, not NO_SHOWN_VALUE, when no price is set.
								if (product.Price > 0)
								{
									fieldText = "^[7; " + product.Price.ToString("N2");
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 9:
								if (product.Tare != Product.NO_SHOWN_VALUE)
								{
									fieldText = "^[9; " + product.Tare.ToString("F2");
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 11:
								this._printer.PrintNormal(0, "^[11; " + product.PluNum);
								break;
							case 16:
								this._printer.PrintNormal(0, "^[16; 123456789");
								break;
							case 21:
								if (product.UnitPriceUnit.UnitPrice != Product.NO_SHOWN_VALUE)
								{
									fieldText = product.UnitPriceUnit.ToPrintStr();
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 31:
								this._printer.PrintNormal(0, "^[31;" + esc + "|*35Rs204h030w300a-2t-13dWelcome to XYZe");
								barcodeDataLength += product.Barcode1.Length;
								this._printer.PrintNormal(0, string.Concat(new object[]
								{
									"^[31;",
									esc,
									"|*",
									barcodeDataLength,
									"Rs110h000w000a-2t-13d",
									product.Barcode1,
									"e"
								}));
								break;
							case 32:
								// Uses the same length rule as field 31, 21 + Barcode2 length.
								// barcodeDataLength is reset to 21 for each element, so the two
								// barcodes never add up.
								barcodeDataLength += product.Barcode2.Length;
								this._printer.PrintNormal(0, string.Concat(new object[]
								{
									"^[32;",
									esc,
									"|*",
									barcodeDataLength,
									"Rs110h000w000a-2t-13d",
									product.Barcode2,
									"e"
								}));
								break;
							case 36:
								// Unlike the other value fields, an empty time field sends nothing
								// at all.
								if (product.TimeField.Content.Length > 0)
								{
									this._printer.PrintNormal(0, product.TimeField.ToPrintStr());
								}
								break;
							case 51:
								this._printer.PrintNormal(0, "^[51;" + esc + "|1B");
								break;
							case 52:
								this._printer.PrintNormal(0, "^[52;" + esc + "|2B");
								break;
							case 53:
								this._printer.PrintNormal(0, "^[53;" + esc + "|3B");
								break;
							case 73:
								this._printer.PrintNormal(0, product.ArticleText.ToPrintStr());
								break;
							case 92:
								if (product.NetWeight != Product.NO_SHOWN_VALUE)
								{
									fieldText = "^[92; " + product.NetWeight.ToString("F2");
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 218:
								if (product.Mass != Product.NO_SHOWN_VALUE)
								{
									fieldText = "^[218; " + product.Mass.ToString("N2");
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 220:
								if (product.Piece != Product.NO_SHOWN_VALUE)
								{
									fieldText = "^[220; " + product.Piece;
								}
								this._printer.PrintNormal(0, fieldText);
								break;
							case 227:
								this._printer.PrintNormal(0, "^[227;" + esc + "|1B");
								break;
							case 236:
								this._printer.PrintNormal(0, string.Concat(new object[]
								{
									"^[236;",
									esc,
									"|*30Rs204h300w300a-2t-13d21TestOKe"
								}));
								break;
							default:
								// Ids in the text range map to TxtFields from index 0, so the
								// minimum text id uses slot 0. Ids in the date range map to
								// DateFields the same way. Each entry's ID is set before printing.
								// Date fields whose text is empty are skipped.
								fieldIndex = 0;
								if (fieldId >= BLDField.MIN_TEXT_FILED_ID && fieldId <= BLDField.MAX_TEXT_FILED_ID)
								{
									fieldIndex = fieldId - BLDField.MIN_TEXT_FILED_ID;
									product.TxtFields[fieldIndex].ID = fieldId;
									this._printer.PrintNormal(0, product.TxtFields[fieldIndex].ToPrintStr());
								}
								if (fieldId >= BLDField.MIN_DATE_FILED_ID && fieldId <= BLDField.MAX_DATE_FILED_ID)
								{
									fieldIndex = fieldId - BLDField.MIN_DATE_FILED_ID;
									product.DateFields[fieldIndex].ID = fieldId;
									string dateText = product.DateFields[fieldIndex].ToPrintStr();
									if (!string.IsNullOrEmpty(dateText))
									{
										this._printer.PrintNormal(0, dateText);
									}
								}
								break;
							}
						}
						// The page is saved only if the last print call succeeded. Otherwise the
						// page-mode data stays unprinted.
						if (this._printer.ResultCode == 0)
						{
							this._printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_PRINT_SAVE));
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public override unsafe int PrintImageOnLabel(byte* pImgFile)
		{
			string imgFile = Printer.ConvertBytePointerToString(pImgFile);
			return this.PrintImageOnLabel(imgFile);
		}
		/// <summary>
		/// Reuses whatever layout was loaded last. Only its element ids 51, 73 and 227 produce
		/// output.
		/// </summary>
		public override int PrintImageOnLabel(string ImgFile)
		{
			this.SetBitMap(ImgFile);
			this.PrintBLD();
			return this._printer.ResultCode;
		}
		public void PrintImageOnLabel(string ImgFile, bool b)
		{
			// Loads the layout by file name. A failed load prints nothing, rather than the previous
			// element list.
			if (this.SetLabelLayout("ImgLabel50x40.xml") != 0)
			{
				return;
			}
			this.SetBitMap(ImgFile);
			this.PrintBLD();
		}
		/// <summary>
		/// Prints only element ids 51, 73 and 227 from _elements and ignores all others. It saves
		/// the page without checking the result code, and needs _elements to be set.
		/// </summary>
		internal void PrintBLD()
		{
			char esc = Convert.ToChar(27);
			string[] elementIds = this._elements.Split(new char[]
			{
				','
			});
			for (int i = 0; i < elementIds.Length; i++)
			{
				string elementId = elementIds[i];
				int fieldId = Convert.ToInt32(elementId);
				switch (fieldId)
				{
				case 51:
					this._printer.PrintNormal(0, "^[51;" + esc + "|1B");
					break;
				case 73:
					this._printer.PrintNormal(0, "^[73; " + esc + "|45fTApple");
					break;
				case 227:
					this._printer.PrintNormal(0, "^[227;" + esc + "|1B");
					break;
				}
			}
			this._printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_PRINT_SAVE));
		}
		/// <summary>
		/// The DirectIO reply text is parsed as an integer. A non-numeric reply throws
		/// FormatException.
		/// </summary>
		internal int GetMaxDotsPerLine()
		{
			string text = "";
			int data = 0;
			this._printer.DirectIO(3, ref data, ref text);
			return Convert.ToInt32(text);
		}
		public void PrintQR()
		{
			// Sends the symbol settings and data in a single PrintNormal call.
			this._printer.PrintNormal(0, "QR\u001b|*17EBIZBCD;DOTWIDTH=9\u001b|*19EBIZBCD;SYMBOLSIZE=0\u001b|*14EBIZBCD;MASK=-1\u001b|*24EBIZBCD;CORRECTIONLEVEL=0\u001b|*17EBIZBCD;CLIP=FALSE\u001b|*35Rs204h030w300a-2t-13dWelcome to XYZe");
		}
	}
}
