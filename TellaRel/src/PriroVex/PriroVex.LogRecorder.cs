/*
 * Defines operation status enums and a static logger that sends event, exception and invoice-print
 * messages, each under its own category name, to KTraceLib's log manager. All writes go through
 * one private method that swallows any exception, so a logging failure never reaches the caller.
 */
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

    /// <summary>
    /// 程序日志：写到程序目录下的 Log 文件夹（KTraceLib.LogManager）
    /// </summary>
    public static class LogRecorder
    {
        public static void EnsureLogDirExist()
        {
            // CreateDirectory does nothing when the folder already exists, so repeated calls are
            // harmless.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Log"));
        }

        public static void AddEventRec(string message)
        {
            Write(KTraceLib.LogManager.LogFile.Trace.ToString(), message);
        }

        public static void AddExceptionRec(string source, string method, string parms, string message, System.Exception ex)
        {
            // Builds "source.method(parms) message", then a CRLF and the exception's text, so
            // Src.Run(1) with message "failed" logs "Src.Run(1) failed" above the exception
            // details.
            Write(KTraceLib.LogManager.LogFile.Error.ToString(), string.Format("{0}.{1}({2}) {3}\r\n{4}", source, method, parms, message, ex));
        }

        public static void AddInvoicePrintLog(string sheetId, string code)
        {
            Write("InvoicePrint", sheetId + " " + code);
        }

        private static void Write(string category, string text)
        {
            try
            {
                KTraceLib.LogManager.GetInstance().WriteLog(category, text);
            }
            catch (System.Exception)
            {
                // 日志写不进去时不影响业务
            }
        }
    }
}
