/*
 * Holds one log entry's values as settable properties with no logic: a flow id, start, end and max
 * dates, count and time figures, an OperFinishType outcome and a failure count.
 */
using System;

namespace PriroVex.Entity
{
    public class TransLogInfo
    {
        public double flow_id { get; set; }

        public DateTime start_date { get; set; }

        public DateTime end_date { get; set; }

        public double count { get; set; }

        public double time { get; set; }

        public OperFinishType complete { get; set; }

        public double type { get; set; }

        public DateTime maxdate { get; set; }

        public int FailCount { get; set; }
    }
}
