namespace PelmeRa_Model
{
    /// <summary>
    /// 批次凭证: an entry of Item.BatchVoucherList.
    /// </summary>
    public class BatchVoucher
    {
    }
}
