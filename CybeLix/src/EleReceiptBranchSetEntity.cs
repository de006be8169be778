/*
 * Plain data holder of per-branch settings: a BranchId and string fields for a two-dimensional
 * code address, a shape and three prompt lines.
 */
namespace CybeLix
{
    public class EleReceiptBranchSetEntity
    {
        public string BranchId { get; set; }
        public string TwoDimensionalCodeAdress { get; set; }
        public string TwoDimensionalCodeShape { get; set; }
        public string TwoDimensionalCodePrompt1 { get; set; }
        public string TwoDimensionalCodePrompt2 { get; set; }
        public string TwoDimensionalCodePrompt3 { get; set; }
    }
}
