/*
 * Appends error records to a daily text log in a Log folder under the current working directory,
 * and prunes old or large files in that folder before each write. Both WriteLog overloads end in
 * the three-argument one. It first runs DeleteFiles on the folder, then opens the day's file for
 * appending in GB2312 and writes one framed record. The two-argument overload writes the same
 * record without the exception lines.
 */
using System;
using System.IO;
using System.Text;

namespace CalculateWeightScale
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class Log
    {
        #region 日志类相关方法

        #region 写日志方法

        /// <summary>
        /// 写日志方法
        /// </summary>
        /// <param name="errorSource">错误源</param>
        /// <param name="errorMethod">错误方法</param>
        public static void WriteLog(string errorSource, string errorMethod)
        {
            // Passing null as the exception leaves the message and call-stack lines out of the
            // record.
            WriteLog(errorSource, errorMethod, null);
        }

        /// <summary>
        /// 写日志方法(带异常的)
        /// </summary>
        /// <param name="errorSource">错误源 源名称</param>
        /// <param name="errorMethod">错误方法 方法名称</param>
        /// <param name="e">异常对象</param>
        public static void WriteLog(string errorSource, string errorMethod, Exception e)
        {
            //取得当前工作目录， 拼接成log文件的路径
            string logPath = Environment.CurrentDirectory + "\\" + "Log";
            // Pruning, creating the folder and writing all happen inside this try, and the empty
            // catch swallows any failure, so a failed log write does not reach the scale code that
            // called it.
            try
            {
                // Pruning runs before every write, so the folder is listed again on each log call.
                DeleteFiles(logPath);
                DirectoryInfo info = Directory.CreateDirectory(logPath);
                //如果不存在log文件夹则创建
                if (!info.Exists) { 
                    info.Create();
                }
            
                //定义一个文件写入器
                StreamWriter writer = new StreamWriter(logPath+@"\电子秤"+string.Format("{0}.log",DateTime.Now.ToString("yyyyMMdd"))
                                                    , true, Encoding.GetEncoding("gb2312"));
                // The same timestamped banner opens and closes each record, with a blank line on
                // either side, so records in the shared daily file can be told apart.
                string messageHeader = string.Format("================================{0}================================",
                                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteLine(string.Empty);
                writer.WriteLine(messageHeader);
                writer.WriteLine(string.Format("错 误 源: {0}", errorSource));
                writer.WriteLine(string.Format("错误方法: {0}", errorMethod));
                //异常对象不为null写入错误消息
                if (e != null) {
                    // The inner exception's message is appended directly after the outer one, with
                    // no separator between them.
                    writer.WriteLine(string.Format("错误消息: {0}", e.Message + (e.InnerException==null?"":e.InnerException.Message)));
                    writer.WriteLine(string.Format("调用堆栈: {0}", e.StackTrace));
                }
                writer.WriteLine(messageHeader);
                writer.WriteLine(string.Empty);
                writer.Flush();
                //关闭写入器
                writer.Close();
            }
            catch
            {

            }        
        }

        /// <summary>
        /// 删除过期文件
        /// </summary>
        /// <param name="filePath"></param>
        private static void DeleteFiles(string filePath) {
            // CreateDirectory returns the folder whether it already existed or was just made, so
            // the listing below has a folder to read.
            DirectoryInfo folder = Directory.CreateDirectory(filePath);
            if (folder.Exists) {
                FileInfo[] files = folder.GetFiles();
                foreach (var file in files)
                {
                    long filesize = file.Length;
                    // 1024 * 1024 bytes is 1 MiB; a daily file that grows past this is deleted on
                    // the next log call, and the writer then starts a new file with the same name.
                    if (filesize > 1024 * 1024) {
                        //大于1M的文件,删除
                        file.Delete();
                    }

                    DateTime filecreatetime = file.CreationTime;
                    // Creation time is compared with now minus 15 days, so a file created 16 days
                    // ago is removed and one created 14 days ago is kept.
                    if (filecreatetime<DateTime.Now.AddDays(-15)) {
                        //超过15天的,删除
                        file.Delete();
                    }
                }
            }
        }
        #endregion

        #endregion

    }
}
