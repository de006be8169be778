/*
 * Batch payload: a List of items and the MaxFlowId the server reports.
 */
using System.Collections.Generic;

namespace CybeLix
{
    public class SyncListResponse<T>
    {
        public List<T> List { get; set; }
        public int MaxFlowId { get; set; }
    }
}
