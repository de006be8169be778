namespace CybeLix
{
    /// <summary>
    /// Sent by SheetClient.SaveAndApproveSalesTicket; nothing reads its members.
    /// </summary>
    public class SaveAndApproveSalesTicketRequest
    {
    }
}
