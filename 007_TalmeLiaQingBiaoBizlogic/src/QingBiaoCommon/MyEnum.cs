/*
 * Nested enums give fixed integer codes, each list starting at 1, for the entry page of a
 * comparison, the tool used, control-price kinds, user roles and project kinds.
 */
namespace TalmeLia.QingBiao.Bizlogic.QingBiaoCommon
{
    public class MyEnum
    {
        /// <summary>
        /// 进入比较的页面
        /// </summary>
        public enum FromPage
        {
            /// <summary>
            /// The values are set explicitly; casting 0 or any other unlisted int to one of these
            /// enums gives an unnamed value instead of an error.
            /// </summary>
            标书检查 = 1,
            控制价比较 = 2,
            自检表 = 3
        }

        /// <summary>
        /// 使用软件
        /// </summary>
        public enum FromTool
        {
            投标文件制作软件 = 1,
            造价软件 = 2
        }

        /// <summary>
        /// 控制价类型
        /// </summary>
        public enum KzjType
        {
            投标总价 = 1,
            投标单价 = 2,
            人工材料机械管理 = 3,
            措施费合计 = 4,
            措施费单价 = 5
        }


        /// <summary>
        /// 用户类型（账号管理员、制作员）
        /// </summary>
        public enum UserType
        {
            账号管理员 = 1,
            标书制作员 = 2,
            领导 = 3
        }

        /// <summary>
        /// 项目类型
        /// </summary>
        public enum ProjectType
        {
            房屋与市政 = 1,
            交通 = 2,
            水利 = 3,
            政府采购 = 4,
            土地整理 = 5,
            铁路 = 6
        }
    }
}
