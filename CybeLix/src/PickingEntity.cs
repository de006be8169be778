using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// 拣货区: one row of GetPickingEntityList with its items and operators.
    /// </summary>
    public class PickingEntity
    {
        /// <summary>
        /// "D" (either case) marks a row the server deleted.
        /// </summary>
        public string Func { get; set; }
        public string PickingNo { get; set; }
        public string PickingName { get; set; }
        public List<PickingItemEntity> PickingItem { get; set; }
        public List<PickingOperatorEntity> PickingOperator { get; set; }
    }
}
