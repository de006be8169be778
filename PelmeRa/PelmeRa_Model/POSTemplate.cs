namespace PelmeRa_Model
{
    /// <summary>
    /// 小票模板
    /// </summary>
    public class POSTemplate
    {
        public string Id { get; set; }
    }
}
