using System;

namespace CybeLix
{
    /// <summary>
    /// 文件模型  数据库操作 非文件操作
    /// </summary>
    [Serializable]
    public class BK_KMFile
    {
        /// <summary>
        /// 目录类型 
        /// WebUserFile,
        /// WebManagerFile,
        /// ServerForUpgradeFile,
        /// ClientUpgradeFile,
        /// POSSqlUpgradeFile,
        /// POSSqlDataClearFile,
        /// TransferFile,
        /// DataSynchronizationFile,
        /// ServerForUpgradeFile,
        /// OperateDirectory
        /// </summary>
        public string TypeName;

        /// <summary>
        /// 云端目录类型 
        /// WebUserFile,
        /// WebManagerFile,
        /// ServerForUpgradeFile,
        /// ClientUpgradeFile,
        /// POSSqlUpgradeFile,
        /// POSSqlDataClearFile,
        /// TransferFile,
        /// DataSynchronizationFile,
        /// ServerForUpgradeFile,
        /// OperateDirectory
        /// </summary>
        public string ServerTypeName;

        /// <summary>
        /// 目录id
        /// </summary>
        public string TypeId;
        /// <summary>
        /// Backing field for ClientFilePath; both names read and write the same value.
        /// </summary>
        public string FilePath;
        public bool IsRealtivePath;
        public bool IsDirectoryOnly;


        /// <summary>
        /// 文件相对路径
        /// </summary>
        public string ClientFilePath
        {
            // ClientFilePath has no storage of its own, so setting it overwrites FilePath, and
            // serializers that write both members emit the same path twice.
            get
            {
                return FilePath;
            }
            set
            {
                FilePath = value;
            }
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        public Int64 FileSize;


        /// <summary>
        /// 文件字节流
        /// </summary>
        public Byte[] FileByte;

        /// <summary>
        /// 文件修改时间
        /// </summary>
        public DateTime LastWriteTime;
    }
}
