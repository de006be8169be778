using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// 表结构
    /// </summary>
    public class TableStructRequest
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName;

        /// <summary>
        /// 表字段
        /// </summary>
        public List<FieldDBA> Fields;

    }

    /// <summary>
    /// 字段
    /// </summary>
    public class FieldDBA
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string FieldName;
    }
}
