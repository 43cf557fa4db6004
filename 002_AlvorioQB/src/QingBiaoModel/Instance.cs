using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 地区设置实例：从程序目录 QBSet\AreaSet.json 读取地区列表与当前地区
    /// </summary>
    public class Instance
    {
        public Instance()
        {
            AreasInfo = new List<AreaInfo>();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QBSet", "AreaSet.json");
            if (File.Exists(file))
            {
                Instance set = JsonConvert.DeserializeObject<Instance>(File.ReadAllText(file));
                CurAreaCode = set.CurAreaCode;
                AreasInfo = set.AreasInfo ?? new List<AreaInfo>();
            }
            CurAreaInfo = AreasInfo.FirstOrDefault(a => a.AreaCode == CurAreaCode) ?? AreasInfo.FirstOrDefault();
        }

        [JsonConstructor]
        private Instance(string CurAreaCode, List<AreaInfo> AreasInfo)
        {
            this.CurAreaCode = CurAreaCode;
            this.AreasInfo = AreasInfo;
        }

        /// <summary>当前地区编码</summary>
        public string CurAreaCode { get; set; }
        /// <summary>当前地区</summary>
        [JsonIgnore]
        public AreaInfo CurAreaInfo { get; set; }
        /// <summary>全部地区</summary>
        public List<AreaInfo> AreasInfo { get; set; }
    }

    /// <summary>
    /// 地区设置
    /// </summary>
    public class AreaInfo
    {
        public string AreaCode { get; set; }
        public string AreaName { get; set; }
        /// <summary>清标地区编码</summary>
        public string QBAreaCode { get; set; }
        /// <summary>招标文件后缀过滤</summary>
        public string FileFilter { get; set; }
        /// <summary>投标文件后缀过滤</summary>
        public string TBFileFilter { get; set; }
    }
}
