using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// 配送线路: one row of GetDeliveryWayEntityList with its stops.
    /// </summary>
    public class DeliveryWayEntity
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public List<DeliveryWayEntryEntity> DeliveryWayList { get; set; }
    }
}
