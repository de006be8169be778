/*
 * Row shape for a combo item's options, filled from JSON by SysClient.GetCombineEntryList; it
 * holds data only.
 */
namespace CybeLix
{
    /// <summary>
    /// 组合菜品注意
    /// </summary>
    public class ItemCombineEntry
    {
        public string combineNo { get; set; }
        public string combineName { get; set; }
        public string optionNo { get; set; }
        public string optionValue { get; set; }
        /// <summary>
        /// The numeric members are nullable decimals, so a JSON null or absent value stays null
        /// instead of becoming 0.
        /// </summary>
        public decimal? qty { get; set; }
        public decimal? qtyMax { get; set; }
        public decimal? overRate { get; set; }
        public decimal? silvreCut { get; set; }
        public decimal? silvreRate { get; set; }
        public decimal? discount { get; set; }
        public decimal? isetAdd { get; set; }
        public decimal? profitRate { get; set; }
        public decimal? isselect { get; set; }
        public string itemIdNew { get; set; }
        public string itemNameNew { get; set; }
        public string memo { get; set; }
    }
}
