namespace Quanerel.Core
{
    /// <summary>
    /// 定义一个无参数无返回值的委托
    /// </summary>
    public delegate void SimpleEventHandler();
}
