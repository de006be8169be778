/*
 * Callbacks that tell the main window about connectivity changes and refresh results.
 */
namespace PriroVex.Service
{
    public interface IMainUiNotify
    {
        void OnInternetUnAvalibale();

        void OnInternetAvaliable();

        void OnRefreshAsyncStatus(bool success, string extraMsg);
    }
}
