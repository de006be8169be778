using System;

namespace CybeLix
{
    /// <summary>
    /// 自定义的文件信息
    /// </summary>
    public class CustomFileInfo
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string type;


        /// <summary>
        /// 字节流
        /// </summary>
        public Byte[] byteFile;


        /// <summary>
        /// 后缀名
        /// </summary>
        public string extr;

        /// <summary>
        /// 文件名
        /// </summary>
        public string fileName;

    }
}
