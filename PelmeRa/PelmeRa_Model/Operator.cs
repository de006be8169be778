/*
 * Holds one row of the local Operator table, with members in the same order as the columns of its
 * create statement. Every member is a string, including DiscountRate, DiscountAmt and
 * SheetDiscountAmtRate, which the table declares NUMERIC, so a caller converts them, for example
 * with BaseUtil.VarToFloat, before doing arithmetic.
 */
namespace PelmeRa_Model
{
    /// <summary>
    /// 操作员: one row of the Operator table.
    /// </summary>
    public class Operator
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string BranchId { get; set; }
        public string Password { get; set; }
        public string SuperGrantFlag { get; set; }
        public string SubordinateGrantFlag { get; set; }
        public string ParticularGrantFlag { get; set; }
        public string CashierGrant { get; set; }
        /// <summary>
        /// "0": purchase prices are not hidden from this operator.
        /// </summary>
        public string HideCostPriceFlag { get; set; }
        public string SortingMan { get; set; }
        public string DiscountRate { get; set; }
        public string RequireValidateMacAddr { get; set; }
        public string RoleId { get; set; }
        public string DiscountAmt { get; set; }
        public string SheetDiscountAmtRate { get; set; }
        public string DiscountAmtFlag { get; set; }
        public string CashierFlag { get; set; }
        public string SalesmanFlag { get; set; }
        public string WeixinId { get; set; }
        public string WeixinPhoto { get; set; }
    }
}
