using System;
using System.Data;
using System.IO;
using System.Net;

namespace TalmeLia.Bizlogic.SoftUpdate
{
    /// <summary>
    /// Http 方式的升级服务：GET {MainUrl}/GetPackageList?AppName=..&amp;Version=.. 返回 DataSet XML，
    /// 每行一个比当前版本新的升级包（rowguid, Version, Size, MD5, XiaQu, Type），
    /// 包在 {MainUrl}/Download/{XiaQu}/{Type}/{rowguid}.file
    /// </summary>
    public class Http
    {
        public DataTable GetPackageList()
        {
            string url = UpConfig.Instance.MainUrl + "/GetPackageList?AppName=" + Uri.EscapeDataString(UpConfig.Instance.AppName ?? "")
                + "&Version=" + Uri.EscapeDataString(UpConfig.Instance.CurrentVersion ?? "");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                return Webs.ReadPackageTable(stream);
            }
        }
    }
}
