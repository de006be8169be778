/*
 * Supplies an IMainUiNotify whose callbacks all do nothing, handed out as one shared object.
 */
namespace PriroVex.Service
{
    public class NullMainUiNotify : IMainUiNotify
    {
        private static NullMainUiNotify _instance = null;

        public static NullMainUiNotify Instance
        {
            get
            {
                // The object is built on the first read of Instance, and every later read returns
                // that same object.
                if (_instance == null)
                {
                    _instance = new NullMainUiNotify();
                }

                return NullMainUiNotify._instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private NullMainUiNotify()
        {
            
        }

        public void OnInternetUnAvalibale()
        {
            
        }

        public void OnInternetAvaliable()
        {
            
        }

        /// <summary>
        /// The status and message are discarded, as are the internet notifications above.
        /// </summary>
        public void OnRefreshAsyncStatus(bool success, string extraMsg)
        {
            
        }
    }
}
