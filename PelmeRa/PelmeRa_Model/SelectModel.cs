namespace PelmeRa_Model
{
    /// <summary>
    /// One choice of a selection list (item, category, supplier, purchaser).
    /// </summary>
    public class SelectModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        public string BarCode { get; set; }
        public string ValuationFlag { get; set; }
        public bool IsSelect { get; set; }
    }
}
