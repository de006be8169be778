/*
 * Two small helpers: Alert shows an information message box with a single OK button, and
 * ExceptionAnalyst reduces an exception chain to one message.
 */
using System;
using System.Windows.Forms;

namespace PriroVex.Util
{
    public static class Notify
    {
        public static void Alert(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public static class ExceptionAnalyst
    {
        /// <summary>
        /// 异常的简短说明：最内层异常的消息
        /// </summary>
        public static string Simplify(Exception ex)
        {
            // Walks to the innermost exception, so a wrapper around a socket error yields the
            // socket error's message. A null ex throws NullReferenceException here.
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            return ex.Message;
        }
    }
}
