namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 连续称重：开着时每次取重累加到 PickMainControl.SumWeight，下一次称重只算新放上的部分
    /// </summary>
    public static class SuccessionWeight
    {
        public static bool IsContinuWeight { get; set; }
    }
}
