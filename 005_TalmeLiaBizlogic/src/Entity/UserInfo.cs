namespace TalmeLia.Bizlogic.Entity
{
    /// <summary>
    /// A user account record. UserType ("1"/"2") and IfBid ("0"/"1") keep their codes as strings,
    /// so compare them with strings, not integers.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 用户guid
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 类型:1管理员，2操作员
        /// </summary>
        public string UserType { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string TelePhone { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }

        /// <summary>
        /// 是否可操作，0不可以，1可以
        /// </summary>
        public string IfBid { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>
        public string AddDate { get; set; }

        /// <summary>
        /// 添加人guid
        /// </summary>
        public string AddUserGuid { get; set; }
    }
}
