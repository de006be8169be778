/*
 * Updates a WinForms label's text from any thread, moving the work to the UI thread when needed.
 */
using System;
using System.Windows.Forms;

namespace PelmeRa_Controls
{
    public static class CtrlTool
    {
        /// <summary>
        /// 设置标签文字；从后台线程调用时转到界面线程
        /// </summary>
        public static void SetLableText(Label label, string text)
        {
            if (label == null || label.IsDisposed)
            {
                return;
            }
            if (label.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once; the queued call checks for
                // disposal again on the UI thread.
                label.BeginInvoke(new Action(() => SetLableText(label, text)));
            }
            else
            {
                label.Text = text;
            }
        }
    }
}
