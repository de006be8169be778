namespace PelmeRa_Model
{
    /// <summary>
    /// 机构: a branch, store or storage of the Branch table.
    /// </summary>
    public class Branch
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        /// <summary>
        /// "1" distribution centre, "9" storage.
        /// </summary>
        public string Property { get; set; }
        public string DeliveryBranchId { get; set; }
        public string Managescope { get; set; }
        public double StoneWeightDiff { get; set; }
    }
}
