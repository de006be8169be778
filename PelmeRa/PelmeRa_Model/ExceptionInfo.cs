using System;

namespace PelmeRa_Model
{
    /// <summary>
    /// An error whose message is meant for the operator.
    /// </summary>
    public class ExceptionInfo : Exception
    {
        public ExceptionInfo(string message) : base(message)
        {
        }

        /// <summary>
        /// A cancel: no message.
        /// </summary>
        public ExceptionInfo(bool show) : base(string.Empty)
        {
        }
    }
}
