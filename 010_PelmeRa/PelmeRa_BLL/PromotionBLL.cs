namespace PelmeRa_BLL
{
    /// <summary>
    /// 促销。本地库不保存促销资料，所以商品都没有促销：没有促销日期，也没有秤码特价
    /// </summary>
    public class PromotionBLL
    {
        /// <summary>
        /// 商品是否有促销日期
        /// </summary>
        public bool IsExistItemPSDate(string branchId, string itemId)
        {
            return false;
        }

        /// <summary>
        /// 商品的特价；0 为没有特价（调用处只用大于 0 且低于售价的特价）
        /// </summary>
        public double GetItemPS(string branchId, string itemId, double retailPrice)
        {
            return 0;
        }
    }
}
