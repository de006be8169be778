namespace CybeLix
{
    /// <summary>
    /// Body of SheetClient.GetSheetDataList: SQL fragments of the query the server runs.
    /// </summary>
    public class SheetParamRequest
    {
        public string Columns { get; set; }
        public string FromTables { get; set; }
        public string Filter { get; set; }
    }
}
