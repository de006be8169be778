namespace CybeLix
{
    /// <summary>
    /// 皮重设置: one row of GetTareSettingEntityList.
    /// </summary>
    public class TareSettingEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public double TareWeight { get; set; }
    }
}
