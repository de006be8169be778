namespace CybeLix
{
    /// <summary>
    /// 商品类别: one row of ItemClient.GetItemClsEntityList, written to the local ItemCls table.
    /// </summary>
    public class ItemClsEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string ClsId { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public int ClsLevel { get; set; }
    }
}
