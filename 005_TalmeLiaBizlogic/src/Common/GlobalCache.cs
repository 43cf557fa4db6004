/*
 * Holds process-wide session state in one shared instance. This covers user identity and
 * credentials, machine details, working paths, a list of Progress objects, a name-to-Type map and
 * the SQLite database location. Every member is a plain get/set property with no locking, so the
 * last value written is what every reader sees.
 */
using System;
using System.Security.Cryptography;
using System.Web.Security;
using TalmeLia.Bizlogic.ServiceOut;
using System.Collections.Generic;
using System.Data.SQLite;
using TalmeLia.Bizlogic.Model;
namespace TalmeLia.Bizlogic.Common
{
    public class GlobalCache
    {
        /// <summary>
        /// Created once by the static initializer and handed out through Instance.
        /// </summary>
        private static readonly GlobalCache _instance = new GlobalCache();

        public static GlobalCache Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Starts as an empty list. The setter lets callers replace the whole list, and code still
        /// holding the old reference will not see the replacement.
        /// </summary>
        private List<TalmeLia.Bizlogic.ServiceOut.Progress> _openTBPrgInfos = new List<TalmeLia.Bizlogic.ServiceOut.Progress>();

        public List<TalmeLia.Bizlogic.ServiceOut.Progress> OpenTBPrgInfos
        {
            get { return _openTBPrgInfos; }
            set { _openTBPrgInfos = value; }
        }

        /// <summary>
        /// Maps string keys to Type objects. It starts empty and, like the progress list, can be
        /// replaced as a whole.
        /// </summary>
        private Dictionary<string, Type> _typeList = new Dictionary<string, Type>();

        public Dictionary<string, Type> TypeList
        {
            get { return _typeList; }
            set { _typeList = value; }
        }

        public string UserName { get; set; }

        public string UserGuid { get; set; }

        public string UserType { get; set; }

        public string DanWeiName { get; set; }

        public string SerialNo { get; set; }

        public string DogEndDate { get; set; }

        public string CallZJFilePath { get; set; }

        public string LoginID { get; set; }

        public string Password { get; set; }

        public string IP { get; set; }

        public string IPAreaName { get; set; }

        public string OSVersion { get; set; }

        public string SoftwareVersion { get; set; }

        public string Mac { get; set; }

        public string HeadPicUrl { get; set; }

        public string AreaCode { get; set; }

        public string AppStartupPath { get; set; }

        public string BiaoDuanGuid { get; set; }

        public string RootDirPath { get; set; }

        //数据库所在文件夹
        public string DBSourceFilePath { get; set; }

        /// <summary>
        /// DBSourceFilePath is inserted as the Data Source of a SQLite version 3 connection string.
        /// If it is null, the result is "Data Source=;Version=3;".
        /// </summary>
        public string GetConnectionString()
        {
            return "Data Source=" + DBSourceFilePath + ";Version=3;";
        }

        public string CurDriverPath { get; set; }
    }
}
