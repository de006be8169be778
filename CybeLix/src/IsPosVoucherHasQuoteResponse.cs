namespace CybeLix
{
    /// <summary>
    /// Returned by SheetClient.IsPosVoucherHasQuote; nothing reads its members.
    /// </summary>
    public class IsPosVoucherHasQuoteResponse
    {
    }
}
