using System;
using System.IO;
using System.Net.Sockets;
using System.Xml;
using Alvorio.KF11b.Bizlogic.Util;

namespace TalmeLia.Bizlogic.SoftUpdate
{
    /// <summary>
    /// 在线升级配置：读工具的 SoftUpdate\UPconfig.xml，形如
    /// &lt;UpConfig&gt;&lt;AppName&gt;工具名&lt;/AppName&gt;&lt;MainUrl&gt;升级服务地址（含 .asmx 为 WebService，否则为 Http）&lt;/MainUrl&gt;
    /// &lt;PackageSize&gt;分块大小KB&lt;/PackageSize&gt;&lt;IsUseSocket&gt;false&lt;/IsUseSocket&gt;&lt;/UpConfig&gt;
    /// </summary>
    public class UpConfig
    {
        private static readonly UpConfig _instance = new UpConfig();

        public static UpConfig Instance
        {
            get { return _instance; }
        }

        /// <summary>配置文件路径</summary>
        public string ConfigPath { get; set; }

        /// <summary>本地当前版本</summary>
        public string CurrentVersion { get; set; }

        /// <summary>升级包所属的程序名</summary>
        public string AppName { get; set; }

        /// <summary>升级服务地址</summary>
        public string MainUrl { get; set; }

        /// <summary>分块下载的块大小（KB）</summary>
        public int PackageSize { get; set; }

        /// <summary>是否用 Socket 直接下载</summary>
        public bool IsUseSocket { get; set; }

        /// <summary>
        /// 读配置文件，文件不存在或格式不对返回 false
        /// </summary>
        public bool Init()
        {
            try
            {
                if (!File.Exists(ConfigPath))
                {
                    Log.Write2LogFiles("升级配置文件不存在：" + ConfigPath);
                    return false;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(ConfigPath);
                XmlElement root = doc.DocumentElement;
                AppName = root.SelectSingleNode("AppName").InnerText.Trim();
                MainUrl = root.SelectSingleNode("MainUrl").InnerText.Trim().TrimEnd('/');
                XmlNode sizeNode = root.SelectSingleNode("PackageSize");
                PackageSize = sizeNode == null ? 500 : Convert.ToInt32(sizeNode.InnerText.Trim());
                XmlNode socketNode = root.SelectSingleNode("IsUseSocket");
                IsUseSocket = socketNode != null && socketNode.InnerText.Trim().ToLower() == "true";
                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("读取升级配置文件失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 升级服务器能否连通
        /// </summary>
        public bool CheckNetwork()
        {
            try
            {
                Uri uri = new Uri(MainUrl);
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(uri.Host, uri.Port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(5000) || !client.Connected)
                    {
                        Log.Write2LogFiles("连接升级服务器失败：" + MainUrl);
                        return false;
                    }
                    client.EndConnect(ar);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("连接升级服务器失败：" + ex.Message);
                return false;
            }
        }
    }
}
