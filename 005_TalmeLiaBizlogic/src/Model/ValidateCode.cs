namespace TalmeLia.Bizlogic.Model
{
    /// <summary>
    /// 验证码加密类
    /// </summary>
    public class ValidateCode
    {
        /// <summary>
        /// 客户guid
        /// </summary>
        public string CustomerGuid;
        /// <summary>
        /// 加密狗号
        /// </summary>
        public string DogNum;
        /// <summary>
        /// 日期
        /// </summary>
        public string Time;
    }
}
