namespace TalmeLia.Bizlogic.Common
{
    /// <summary>
    /// 用户类型（UserInfo.UserType 存其数值），与 MyEnum.UserType 同号
    /// </summary>
    public enum USER_TYPE
    {
        //账号管理员
        ADMIN = 1,
        //标书制作员
        STAFF = 2,
        //领导
        BMANAGER = 3
    }
}
