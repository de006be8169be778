/*
 * Carries one FreshNeedReceiveItemEntity, not a list, along with the operator and branch uploading
 * it.
 */
namespace CybeLix
{
    /// <summary>
    /// Body of PickingClient.UploadFreshReceiveList.
    /// </summary>
    public class SaveFreshReceiveRequest
    {
        public string OperId { get; set; }
        public string OperBranchId { get; set; }
        public FreshNeedReceiveItemEntity FreshNeedReceiveItem { get; set; }
    }
}
