namespace TalmeLia.Bizlogic.ServiceOut
{
    /// <summary>
    /// 已打开的投标工具进程信息（GlobalCache.OpenTBPrgInfos 的元素）
    /// </summary>
    public class Progress
    {
    }
}
