/*
 * Contract for logging plain event messages and exceptions with their calling context.
 */
using System;

namespace PriroVex.Service
{
    public interface ILogRecorder
    {
        void AddEventRec(string message, string source);

        void AddExceptionRec(string source, string method, string parms, string message, Exception ex);
    }
}
