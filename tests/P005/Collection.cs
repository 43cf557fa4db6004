using Xunit;

namespace Tests.P005
{
    /// <summary>005 的测试共用 GlobalCache 与 appSettings，不并行</summary>
    [CollectionDefinition("P005", DisableParallelization = true)]
    public class P005Collection
    {
    }
}
