/*
 * Appends text lines to log files that sit under one shared, process-wide settings object.
 * GetInstance creates that object once; its constructor routes "Log" through the LogPath setter,
 * so the folder is resolved and created before any write. Each WriteLog call builds the file name
 * from the folder, a name, an optional day stamp and the extension. It then opens that file in
 * append mode, writes one line with an optional time prefix, and closes the file. The enum
 * overload passes the member name as the file name.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;

namespace KTraceLib
{
    public class LogManager
    {
        #region 公共常量

        /// <summary>
        /// Values are single bits so they can be combined. CashDrawer 0xF0 equals
        /// PORT|Report|Scale|Printer (0x10+0x20+0x40+0x80), and ALL 0xFF sets all eight bits.
        /// </summary>
        public enum LogFile
        {
            [Description("不启用")]
            None  = 0x00,
            [Description("追踪")]
            Trace = 0x01,
            [Description("异常")]
            Error = 0x02,
            [Description("SQL")]
            SQL = 0x04,
            [Description("GLM_I")]
            GLM_I = 0x08,
            [Description("PORT")]
            PORT = 0x10,
            [Description("报告")]
            Report = 0x20,
            [Description("Scale")]
            Scale = 0x40,
            [Description("Printer")]
            Printer = 0x80,
            [Description("Printer")]
            CashDrawer = 0xF0, /*包括Printer*/
            [Description("全部启用")]
            ALL = 0xFF

        }


        #endregion

        #region 实例变量

        /// <summary>
        /// Rebuilt on every WriteLog call, so it holds only the path of the most recent write.
        /// </summary>
        private String m_logFileName;
        /// <summary>
        /// WriteLog reads this field directly rather than the property. It is filled from the
        /// constructor onward.
        /// </summary>
        private String m_logPath;
        private String m_logFileExtName;
        private bool m_writeLogTime;
        private bool m_logFileNameEndWithDate;
        private Encoding m_logFileEncoding;

        #endregion

        #region 构造函数

        private LogManager()
        {
            // Goes through the setter, so "Log" becomes BaseDirectory + "Log", the directory is
            // created, and a trailing backslash is added.
            LogPath = "Log";
            this.m_logFileExtName = "log";
            this.m_writeLogTime = true;
            this.m_logFileNameEndWithDate = true;
            this.m_logFileEncoding = System.Text.Encoding.UTF8;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 日志所保存的路径
        /// </summary>
        public String LogPath
        {
            get
            {
                // Covers an empty value. The setter's empty-value branch stores BaseDirectory
                // without appending a backslash.
                if (m_logPath == null || m_logPath.Length == 0)
                {
                    this.m_logPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                return this.m_logPath;
            }
            set
            {
                this.m_logPath = value;
                if (this.m_logPath == null || this.m_logPath.Length == 0)
                {
                    this.m_logPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                else
                {
                    try
                    {
                        //如果不是绝对路径（没有盘符分隔符），则自动在前面补上程序目录
                        if (this.m_logPath.IndexOf(Path.VolumeSeparatorChar) < 0)
                        {
                            // A relative value is joined to the program directory by plain
                            // concatenation, with no separator inserted. For example, "Log"
                            // becomes "C:\App\Log" when BaseDirectory is "C:\App\".
                            this.m_logPath = AppDomain.CurrentDomain.BaseDirectory + this.m_logPath;
                        }

                        if (!Directory.Exists(this.m_logPath)) //如果目录不存在则自动创建
                        {
                            Directory.CreateDirectory(this.m_logPath);
                        }

                    }
                    catch
                    {
                        //设置成默认的目录
                        this.m_logPath = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    // WriteLog concatenates the folder straight onto the file name, so this
                    // separator must be present.
                    if (!this.m_logPath.EndsWith("\\"))
                    {
                        this.m_logPath = this.m_logPath + "\\";
                    }
                }
            }

        }

        /// <summary>
        /// 记录日志的文件拓展名
        /// </summary>
        public String LogFileExtName
        {
            get
            {
                return this.m_logFileExtName;
            }
            set
            {
                this.m_logFileExtName = value;
            }
        }

        /// <summary>
        /// 是否在日志文件中写时间
        /// </summary>
        public bool WriteLogTime
        {
            get
            {
                return this.m_writeLogTime;
            }
            set
            {
                this.m_writeLogTime = value;
            }
        }

        /// <summary>
        /// 文件名是否加后缀时间
        /// </summary>
        public bool LogFileNameEndWithDate
        {
            get
            {
                return this.m_logFileNameEndWithDate;
            }
            set
            {
                this.m_logFileNameEndWithDate = value;
            }
        }

        /// <summary>
        /// 文件的编码格式
        /// </summary>
        public Encoding LogFileEncoding
        {
            get
            {
                return this.m_logFileEncoding;
            }
            set
            {
                this.m_logFileEncoding = value;
            }
        }

        #endregion


        #region 实例方法

        private static LogManager _logManager;

        /// <summary>
        /// 获取 LogManager类的实例
        /// </summary>
        /// <returns>返回LogManager实例</returns>
        public static LogManager GetInstance()
        {
            // Created on first call and then shared. Property changes made by any caller affect
            // every later WriteLog.
            if (_logManager == null)
            {
                _logManager = new LogManager();
            }
            return _logManager;
        }


        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="logFile">日志文件名</param>
        /// <param name="msg">日志信息</param>
        public void WriteLog(String logFile, String msg)
        {

            // Serializes writes through the shared instance so two lines never interleave in one
            // file.
            lock (this)
            {
                StreamWriter s = null;
                try
                {
                    String tmpString = "";
                    // An empty name still gets the stamp, so the file is called e.g. "yyMMdd.log"
                    // rather than just ".log". A null name throws here and is rethrown by the
                    // catch.
                    if (this.m_logFileNameEndWithDate || logFile.Length == 0)
                    {
                        DateTime dateTime = System.DateTime.Now;
                        tmpString = dateTime.ToString("yyMMdd");
                    }

                    // With the defaults, "Trace" becomes "C:\App\Log\Trace" + six-digit stamp +
                    // ".log", giving one file per name per day.
                    this.m_logFileName = String.Format("{0}{1}{2}.{3}", this.m_logPath, logFile, tmpString, this.m_logFileExtName);
                    // The true argument opens the file for append, creating it if absent.
                    s = new StreamWriter(this.m_logFileName, true, this.m_logFileEncoding);
                    if (this.m_writeLogTime)
                    {
                        // The line starts with "yyyy-MM-dd HH:mm:ss: " and is followed by the
                        // message.
                        s.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss: ") + msg);
                    }
                    else
                    {
                        s.WriteLine(msg);
                    }
                    s.Close();
                }
                catch (Exception ioex)
                {
                    throw ioex;
                }
                finally
                {
                    // Closes the writer if an exception skipped the earlier Close.
                    if (s != null) { s.Close(); s = null; }

                }
            }
        }

        /// <summary>
        /// 记录日志记录
        /// </summary>
        /// <param name="logFile">日志文件名</param>
        /// <param name="msg">信息</param>
        public void WriteLog(LogFile logFile, String msg)
        {
            // The enum is not marked as flags, so a named value gives its name (SQL gives "SQL").
            // An unnamed combination such as Trace|Error gives the number "3" as the file name.
            WriteLog(logFile.ToString(), msg);
        }

        #endregion
    }
}
