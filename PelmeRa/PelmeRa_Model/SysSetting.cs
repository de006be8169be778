namespace PelmeRa_Model
{
    /// <summary>
    /// 系统设置: one row of the SysSetting table.
    /// </summary>
    public class SysSetting
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string ModifiableFlag { get; set; }
        public string Description { get; set; }
    }
}
