using System.Collections.Generic;

namespace PelmeRa_Model
{
    /// <summary>
    /// 配送路线 with the stores on it.
    /// </summary>
    public class DeliveryWayItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public List<DeliveryWayEntry> DeliveryWayList { get; set; }
    }
}
