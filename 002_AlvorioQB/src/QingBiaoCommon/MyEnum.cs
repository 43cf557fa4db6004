namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 清标枚举（008 的结果界面使用；编号同 007 的 MyEnum）
    /// </summary>
    public class MyEnum
    {
        /// <summary>
        /// 进入比较的页面：标书检查、控制价比较、自检表、从检查完成界面进入
        /// </summary>
        public enum FromPage
        {
            BSJC = 1,
            KZJBJ = 2,
            ZJB = 3,
            From_Label = 4
        }

        /// <summary>
        /// 控制价类型：汇总 1（投标总价），投标单价 2，人材机 3，措施费 4（合计），措施费单价 5
        /// </summary>
        public enum KzjType
        {
            汇总 = 1,
            投标 = 2,
            国家特定工程 = 2,
            分部分项 = 3,
            技术参数条文 = 3,
            措施费 = 4,
            自行采集计算统计 = 5
        }
    }
}
