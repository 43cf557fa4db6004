/*
 * Reads version and date facts about an installed bid tool from its executable path.
 * getTBToolVersion looks in the application config file beside the executable for the Version
 * setting and decrypts it with Trip3DES when it is not plain text. getTBToolUpdateDate reports the
 * executable's file creation date.
 */
using TalmeLia.Bizlogic.Common;
using System;
using System.Linq;
using System.Xml;

namespace TalmeLia.Bizlogic.MySoftWare
{
    /// <summary>
    /// 软件相关操作业务
    /// </summary>
    public class MySoftWareBiz
    {
        /// <summary>
        /// 读取网上投标工具的版本信息
        /// </summary>
        /// <param name="exepath"></param>
        /// <returns></returns>
        public string getTBToolVersion(string exepath) {
            string version = "";

            //读取config文件
            string path = exepath + ".config";
            XmlDocument xmlConfig = new XmlDocument();
            xmlConfig.XmlResolver = null;
            xmlConfig.Load(path);
            string curVersion ="";

            // Takes the value of the first add element whose key is exactly "Version"; if there is
            // none, curVersion stays empty.
            foreach (XmlNode xNode in xmlConfig.GetElementsByTagName("add")) {
                if (xNode.Attributes["key"] != null && !string.IsNullOrEmpty(xNode.Attributes["key"].Value)) {
                    if (xNode.Attributes["key"].Value == "Version") {
                        curVersion = xNode.Attributes["value"].Value;
                        break;
                    }
                }
            }

            // A value with at least one dot, such as "5.2.1", is used as is; a value without dots
            // is treated as 3DES cipher text and decrypted with "Version" as the second argument.
            if (curVersion.Split('.').Count()>1)
            {
                version = curVersion;
            } else
            {
                //初始化3DES加解密类对象
                Trip3DES aES = new Trip3DES();
                //解密版本号字串
                version = aES.DecryptString(curVersion, "Version");
            }
            
            return version;
        }

        /// <summary>
        /// 读取网上投标工具的更新日期
        /// </summary>
        /// <param name="exepath"></param>
        /// <returns></returns>
        public string getTBToolUpdateDate(string exepath)
        {
            System.IO.FileInfo file = null;
            string lastUpdateTime = "";

            file = new System.IO.FileInfo(exepath);
            if (file != null)
            {
                // The creation time, not the last write time, is reported, formatted as a short
                // date in the current culture.
                lastUpdateTime = file.CreationTime.ToShortDateString();
            }
            return lastUpdateTime;
        }
    }
}
