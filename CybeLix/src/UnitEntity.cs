namespace CybeLix
{
    /// <summary>
    /// 单位: one row of GetUnitEntityList.
    /// </summary>
    public class UnitEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string UnitId { get; set; }
        public string Name { get; set; }
        public string Memo { get; set; }
    }
}
