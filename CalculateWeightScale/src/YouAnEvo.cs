namespace CalculateWeightScale
{
    /// <summary>
    /// 友安PC电子秤打印接口: the print calls that VELTELIX YouAnEvoPrint makes. The YouAn scale's
    /// own library is not known, so these go to the pos_ad_dll print interface of the Toledo
    /// iSmart, which has the same calls under the same names. It is no weighing driver and so
    /// is not among the scale types.
    /// </summary>
    public static class YouAnEvo
    {
        public static int SetPrintContrast(int contrast)
        {
            return ToledoISmartEvo.SetPrintContrast(contrast);
        }

        public static int PrintTextByPaperWidth(string str, int FontSize, int PaperWidth)
        {
            return ToledoISmartEvo.PrintTextByPaperWidth(str, FontSize, PaperWidth);
        }

        public static int BeginPrint(int PrintType)
        {
            return ToledoISmartEvo.BeginPrint(PrintType);
        }
    }
}
