using System.Data;
using System.IO;
using System.Text;
using System.Web.Security;

namespace TalmeLia.Bizlogic.SoftUpdate
{
    /// <summary>
    /// WebService（.asmx）方式的升级服务：GetPackageList(AppName, Version) 返回与 Http 方式相同的 DataSet XML
    /// </summary>
    public class Webs
    {
        public DataTable GetPackageList()
        {
            ZXGXInterface zxgxInterface = new ZXGXInterface(UpConfig.Instance.MainUrl);
            EncrySoapHeaders header = new EncrySoapHeaders();
            header.SoftName = "Alvorio";
            header.ValidateCode = FormsAuthentication.HashPasswordForStoringInConfigFile("<validate-key>", "MD5");
            zxgxInterface.EncrySoapHeaderValue = header;
            string xml = zxgxInterface.GetPackageList(UpConfig.Instance.AppName, UpConfig.Instance.CurrentVersion);
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml ?? "")))
            {
                return ReadPackageTable(ms);
            }
        }

        /// <summary>
        /// 读升级包列表，没有包时返回空表
        /// </summary>
        internal static DataTable ReadPackageTable(Stream stream)
        {
            DataSet ds = new DataSet();
            if (stream.CanSeek && stream.Length == 0)
            {
                return new DataTable();
            }
            ds.ReadXml(stream);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }
}
