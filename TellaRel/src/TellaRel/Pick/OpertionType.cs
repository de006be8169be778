namespace TellaRel.Pick
{
    /// <summary>
    /// 上传到服务端的 POS 操作类型
    /// </summary>
    public enum OpertionType
    {
        Login,
        Operation
    }

    /// <summary>
    /// 操作方式
    /// </summary>
    public enum OpertionPattern
    {
        Mannal
    }
}
