namespace CybeLix
{
    /// <summary>
    /// 保存POS: body of BranchClient.SavePos. LoginIp carries the MAC address.
    /// </summary>
    public class SavePosRequest
    {
        public string BranchId { get; set; }
        public string LoginIp { get; set; }
        public string MachineName { get; set; }
        public string POSId { get; set; }
    }
}
