namespace PelmeRa_Model
{
    /// <summary>
    /// 商品类别 used as the pick filter; an empty Id means no filter.
    /// </summary>
    public class ItemCls
    {
        public string Id { get; set; }
        public string ItemClsName { get; set; }
    }
}
