/*
 * Reads an item's special prices for one branch from the local Promotion table, keeping dated
 * promotions, checked against today, apart from undated long-term prices.
 */
using System;
using PelmeRa_DAO;

namespace PelmeRa_BLL
{
    /// <summary>
    /// 促销：本地 Promotion 表（同步自总部），每行是一个商品在一个机构的特价，有开始、结束日期，或没有日期（长期特价）
    /// </summary>
    public class PromotionBLL
    {
        private static string Today
        {
            // yyyy-MM-dd text, so plain string comparison in SQL orders dates correctly.
            get { return DateTime.Today.ToString("yyyy-MM-dd"); }
        }

        /// <summary>
        /// 商品今天在本机构是否有按日期进行的促销
        /// </summary>
        public bool IsExistItemPSDate(string branchId, string itemId)
        {
            // A missing begin or end date counts as today, so a promotion with only an end date
            // runs until that day.
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(@"select count(*) from Promotion where BranchId=@BranchId and ItemId=@ItemId
                and (BeginDate is not null or EndDate is not null) and ifnull(BeginDate,@Today)<=@Today and ifnull(EndDate,@Today)>=@Today",
                "@BranchId", branchId ?? "", "@ItemId", itemId ?? "", "@Today", Today)) > 0;
        }

        /// <summary>
        /// 商品在本机构的长期特价（没有日期的促销）；0 为没有特价（调用处只用大于 0 且低于售价的特价）
        /// </summary>
        public double GetItemPS(string branchId, string itemId, double retailPrice)
        {
            object price = SQLiteHelper.ExecuteScalar(@"select min(SpecialPrice) from Promotion where BranchId=@BranchId and ItemId=@ItemId
                and BeginDate is null and EndDate is null", "@BranchId", branchId ?? "", "@ItemId", itemId ?? "");
            // min over no rows gives DBNull, mapped to 0; several undated prices yield the lowest.
            return price == null || price == DBNull.Value ? 0 : Convert.ToDouble(price);
        }
    }
}
