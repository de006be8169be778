namespace TalriFen
{
    /// <summary>
    /// Printer kinds that GetPrinterType reports. SUSB, the SNBC USB receipt printer, is a ticket
    /// printer, the 1 that NormelorPrinter reports for a ticket printer.
    /// </summary>
    public enum PortType
    {
        SUSB = 1
    }
}
