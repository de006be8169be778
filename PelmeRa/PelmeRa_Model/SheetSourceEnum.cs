/*
 * Members take the values 0, 1 and 2 in declaration order.
 */
namespace PelmeRa_Model
{
    /// <summary>
    /// 收货明细的来源
    /// </summary>
    public enum SheetSourceEnum
    {
        MainSheet,
        配送单收货,
        商品部验收新建
    }
}
