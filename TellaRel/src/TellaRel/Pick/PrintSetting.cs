/*
 * Lays out a two-column print settings page on SettingPage's grid, with label printing on the left
 * and sheet printing on the right, each control bound to a system setting id. SaveSetting checks
 * that command printing has a port, and for sheets also a command printer. It then writes every
 * field through WriteAll and reloads POS info so the new settings take effect. A standalone save
 * goes through SaveAlone, which shows the failure reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TellaRel.UpgradeService;

namespace TellaRel.Pick
{
    /// <summary>
    /// 打印设置：打印格式（"4" 为不打印），标签和单据各自的打印方式、驱动打印机、指令打印机（端口、纸宽）和字号，
    /// 标签切纸。写的是 VELTELIX 打印（FactoryPrint）读的设置；秤带打印机时标签总由秤打印。
    /// 保存后按新设置决定是否打印（AppStartUtil.LoadPosInfo）
    /// </summary>
    public class PrintSetting : SettingPage
    {
        private static readonly string[] Ports = { "LPT1", "LPT2", "COM1", "COM2", "COM3", "COM4", "USB001" };
        private static readonly string[] Widths = { "58", "58mm", "80", "80mm", "56", "56mm", "76", "76mm" };
        /// <summary>
        /// Value/text pairs for Choice; "无" stands for no command printer, which SaveSetting
        /// rejects for sheet command printing.
        /// </summary>
        private static readonly string[] CmdPrinters = { "无", "无", "1", "ESC/POS指令打印机" };

        public PrintSetting()
        {
            Text = "打印设置";
            // Each installed printer name is doubled into a value/text pair, e.g. "无","无",P,P, so
            // the stored value is the printer name itself.
            string[] printers = new[] { "无" }.Concat(LocalPrinter.GetLocalPrinters()).SelectMany(p => new[] { p, p }).ToArray();
            Field("PrintType", 0, 0, "打印格式", Choice("4", "不打印", "1", "打印"));
            Header(0, 1, "标签");
            Field("Retail_IsUsingCmdPrint", 0, 2, "打印方式", Choice("0", "驱动打印", "1", "指令打印"));
            Field("retailPrinter", 0, 3, "驱动打印机", Choice(printers));
            Field("Retail_CmdPrint_Type", 0, 4, "指令打印机", Choice(CmdPrinters));
            Field("Retail_CmdPrint_Port", 0, 5, "指令端口", Editable(Ports));
            Field("Retail_CmdPrint_PrintWidth", 0, 6, "纸宽", Choice(Widths));
            // 8 is only the starting value; OnLoad replaces it with the stored setting clamped to
            // 6–20.
            Field("System_Print_FontSize", 0, 7, "字号", new NumericUpDown { Minimum = 6, Maximum = 20, Value = 8 });
            Field("Print_Cut", 0, 8, "", new CheckBox { Text = "打印后切纸" });
            Header(1, 1, "单据");
            Field("Sheet_Print_Type", 1, 2, "打印方式", Choice("0", "驱动打印", "1", "指令打印", "2", "秤打印"));
            Field("SheetPrinter", 1, 3, "驱动打印机", Choice(printers));
            Field("Sheet_CmdPrint_Type", 1, 4, "指令打印机", Choice(CmdPrinters));
            Field("Sheet_CmdPrint_Port", 1, 5, "指令端口", Editable(Ports));
            Field("Sheet_CmdPrint_PrintWidth", 1, 6, "纸宽", Choice(Widths));
            Field("Sheet_Print_FontSize", 1, 7, "字号", new NumericUpDown { Minimum = 6, Maximum = 20, Value = 8 });
        }

        /// <summary>
        /// 指令打印要有端口（单据还要有指令打印机）；失败时原因在 message
        /// </summary>
        public bool SaveSetting(ref string message)
        {
            // Only the label port is required here; the label command printer type is not checked.
            if (Value("Retail_IsUsingCmdPrint") == "1" && Value("Retail_CmdPrint_Port") == "")
            {
                message = "请设置标签指令打印机的端口";
                return false;
            }
            if (Value("Sheet_Print_Type") == "1" && (Value("Sheet_CmdPrint_Type") == "无" || Value("Sheet_CmdPrint_Port") == ""))
            {
                message = "请设置单据的指令打印机和端口";
                return false;
            }
            try
            {
                WriteAll();
                // Runs only after the write succeeds; an exception from either step ends up in
                // message instead of propagating.
                new AppStartUtil().LoadPosInfo();
                return true;
            }
            catch (Exception ex)
            {
                message = "保存打印设置失败：" + ex.Message;
                return false;
            }
        }

        protected override bool SaveAlone()
        {
            string message = "";
            if (SaveSetting(ref message))
            {
                return true;
            }
            // On failure the reason is shown, and false keeps the page open.
            MessageHelper.ShowInfo(message);
            return false;
        }
    }
}
