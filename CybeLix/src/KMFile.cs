using System;

namespace CybeLix
{
    /// <summary>
    /// 文件模型
    /// </summary>
    [Serializable]
    public class KMFile
    {
        /// <summary>
        /// 云端路径 相对路径
        /// </summary>
        public string FilePath;

        /// <summary>
        /// 是否下载相对路径，否则用本地路径
        /// </summary>
        public bool IsRealtivePath;

        /// <summary>
        /// 是否只下载文件目录
        /// </summary>
        public bool IsDirectoryOnly;

        /// <summary>
        /// 客户端本地路径 绝对路径
        /// </summary>
        public string ClientFilePath;

        /// <summary>
        /// 服务端绝对路径
        /// </summary>
        public string ServerAbsoluteFilePath;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize;

        /// <summary>
        /// 文件字节流
        /// </summary>
        public byte[] FileByte;

        /// <summary>
        /// 文件修改时间
        /// </summary>
        public DateTime LastWriteTime;
    }
}
