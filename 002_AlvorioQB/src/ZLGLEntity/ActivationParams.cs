using System.Web;

namespace Alvorio.QB.ZLGLEntity
{
    /// <summary>
    /// Carries an activation request: the serialized encrypted string plus the request parameters.
    /// </summary>
    public class ActivationParams
    {
        /// <summary>
        /// 序列化后的加密字符串
        /// </summary>
        public string ValidateData { get; set; }

        /// <summary>
        /// 请求参数集合vm
        /// </summary>
        public Paras paras { get; set; }
    }
}
