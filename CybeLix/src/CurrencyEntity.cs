namespace CybeLix
{
    /// <summary>
    /// Returned by RetailClient.GetCurrencyEntityList; nothing reads its members.
    /// </summary>
    public class CurrencyEntity
    {
    }
}
