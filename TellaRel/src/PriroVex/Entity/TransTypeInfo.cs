/*
 * Settable record for a type entry with its Level and ParentId hierarchy, nullable Last* values
 * and spacing settings; its only logic is StatusName, which turns the numeric Status into text.
 */
using System;
using Quanerel.Core.Helper;

namespace PriroVex.Entity
{
    public class TransTypeInfo
    {
        public double Id { get; set; }
        public String Name { get; set; }
        public int Level { get; set; }
        public double ParentId { get; set; }
        public String SystemName { get; set; }
        public String ModuleName { get; set; }
        public int Status { get; set; }
        public Boolean? LastStatus { get; set; }
        public double? LastCount { get; set; }
        public DateTime? LastDate { get; set; }
        public int SpaceTime { get; set; }
        public int SpaceType { get; set; }
        public int MaxFlowId { get; set; }
        public double? LastTime { get; set; }
        public String BranchCode { get; set; }
        public String FunName { get; set; }

        public string StatusName
        {
            get 
            {
                // Recomputed on every read by passing Status to Translator.Translate with
                // OperFinishType as the type argument; nothing is stored.
                return Translator.Translate<OperFinishType>(Status);
            }
        }
    }
}
