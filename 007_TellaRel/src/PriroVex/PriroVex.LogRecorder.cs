using PriroVex.Service;

namespace PriroVex
{
    /// <summary>
    /// Negative values mark failure or incomplete results, and positive values mark finished or
    /// busy states.
    /// </summary>
    public enum OperFinishType { CONN_FAILURE = -10, PART_FINISH = -9, ALL_FINISH = 1, ALREADY_LATEST = 2, IS_RUNNING = 4 };
    public enum OperProgressType { IN_QUEUE = -10, IN_PROGRESS = -9, FINISHED = 1 };
    public enum OperType { RETRIEVE_FROM_SERVER = 1, WRITE_TO_LOCAL = 2, UPLOAD_TO_SERVER = 3, ALL_FINISH = 4};
}
