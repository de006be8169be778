namespace Quanerel.Core
{
    /// <summary>
    /// 系统快捷键枚举
    /// </summary>
    public enum ShortCutKeys
    {
        /// <summary>
        /// 选取确定
        /// </summary>
        PickConfirm,

        /// <summary>
        /// 选取关闭
        /// </summary>
        PickClose,

        /// <summary>
        /// 列表过滤
        /// </summary>
        ListSearch,

        /// <summary>
        /// 列表新增
        /// </summary>
        ListAdd,
        
        /// <summary>
        /// 列表修改
        /// </summary>
        ListUpdate,

        /// <summary>
        /// 列表删除
        /// </summary>
        ListDelete,

        /// <summary>
        /// 列表导出
        /// </summary>
        ListExport,

        /// <summary>
        /// 列表打印
        /// </summary>
        ListPrint,

        /// <summary>
        /// 列表设置
        /// </summary>
        ListSettingCol,

        /// <summary>
        /// 列表同步
        /// </summary>
        ListSyncPos,

        /// <summary>
        /// 列表批改
        /// </summary>
        ListBatchModify,

        /// <summary>
        /// 列表作废
        /// </summary>
        ListObsolete,

        /// <summary>
        /// 列表生成盘差
        /// </summary>
        ListGenerateInventoryDiff,

        /// <summary>
        /// 列表复制
        /// </summary>
        ListCopy,

        /// <summary>
        /// 记录保存
        /// </summary>
        InfoSave,

        /// <summary>
        /// 记录新增
        /// </summary>
        InfoAdd,

        /// <summary>
        /// 记录关闭
        /// </summary>
        InfoClose,

        /// <summary>
        /// 记录删除
        /// </summary>
        InfoDelete,

        /// <summary>
        /// 记录作废
        /// </summary>
        InfoNullify,

        /// <summary>
        /// 记录核准
        /// </summary>
        InfoApprove,

        /// <summary>
        /// 记录选取
        /// </summary>
        InfoSelect,

        /// <summary>
        /// 记录装载
        /// </summary>
        InfoLoad,

        /// <summary>
        /// 记录停止
        /// </summary>
        InfoStop,

        /// <summary>
        /// 记录编辑时间
        /// </summary>
        InfoEditDate,

        /// <summary>
        /// 记录查看日志
        /// </summary>
        InfoViewLog,

        /// <summary>
        /// 记录打印
        /// </summary>
        InfoPrint,

        /// <summary>
        /// 记录相关DQ
        /// </summary>
        InfoDQ2DR,

        /// <summary>
        /// 记录发送信息
        /// </summary>
        InfoSms,

        /// <summary>
        /// 记录导入文件
        /// </summary>
        InfoImport,

        /// <summary>
        /// 记录导入附件
        /// </summary>
        InfoAttachment,

        /// <summary>
        /// 列表恢复
        /// </summary>
        ColSettingRestore,

        /// <summary>
        /// 记录快速录入单品
        /// </summary>
        QuickInputItem,


        /// <summary>
        /// 记录列表导出
        /// </summary>
        InfoExport
    }
}
