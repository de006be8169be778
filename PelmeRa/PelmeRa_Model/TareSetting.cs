namespace PelmeRa_Model
{
    /// <summary>
    /// 皮重设置: a crate or box and its weight in kg.
    /// </summary>
    public class TareSetting
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public double TareWeight { get; set; }
        public bool IsSelect { get; set; }
    }
}
