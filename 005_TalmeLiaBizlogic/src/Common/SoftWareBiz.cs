using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using TalmeLia.Bizlogic.Model;

namespace TalmeLia.Bizlogic.Common
{
    /// <summary>
    /// 一体机后台配置的软件（投标工具、造价软件、驱动）及其支持地区
    /// </summary>
    public class SoftWareBiz
    {
        private static List<SoftWare> _softWares;

        /// <summary>
        /// 从后台取软件列表（appSettings 的 SoftWareListUrl，JSON 数组），取到后缓存
        /// </summary>
        public static List<SoftWare> GetSoftWares()
        {
            if (_softWares == null)
            {
                string url = System.Configuration.ConfigurationManager.AppSettings["SoftWareListUrl"];
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    string json = client.DownloadString(url);
                    _softWares = new Serialize().Json2Obj<List<SoftWare>>(json);
                }
            }
            return _softWares;
        }

        /// <summary>
        /// 按地区编码和配置类型（TB 投标工具、ZaoJia 造价软件、DR 驱动）找软件，没有则返回 null
        /// </summary>
        public static SoftWare GetSoftInfoByCondition(string areaCode, string configType)
        {
            return GetSoftWares().FirstOrDefault(o => o.CofigType == configType
                && o.DQInfoList != null && o.DQInfoList.Any(d => d.AreaCode == areaCode));
        }

        /// <summary>
        /// 地区编码转地区名称，找不到返回空串
        /// </summary>
        public static string GetAreaName(string areaCode)
        {
            DQInfo dq = GetSoftWares().Where(o => o.DQInfoList != null).SelectMany(o => o.DQInfoList)
                .FirstOrDefault(d => d.AreaCode == areaCode);
            return dq == null ? "" : dq.AreaName;
        }
    }
}
