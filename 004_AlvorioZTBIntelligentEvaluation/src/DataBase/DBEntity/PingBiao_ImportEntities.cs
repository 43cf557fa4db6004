using System;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 招标经济文件（表名：PingBiao_ZB_EcoFile）；Poid、BiaoDuanInfo_Guid 即 RowGuid、BiaoDuanGuid
    /// </summary>
    public class PingBiao_ZB_EcoFile : PingBiaoEntity<PingBiao_ZB_EcoFile>
    {
        private int _beginPaxh, _lastPaxh;
        private string _beginSheetName, _lastSheetName, _biaoDuanGuid, _fileName;
        private long _fileSize;
        private DateTime _pubUploadTime;
        public string Poid { get { return RowGuid; } set { RowGuid = value; } }
        public int BeginPaxh { get { return _beginPaxh; } set { Record("BeginPaxh", DbType.Int32, value); _beginPaxh = value; } }
        public string BeginSheetName { get { return _beginSheetName; } set { Record("BeginSheetName", DbType.String, value); _beginSheetName = value; } }
        public int LastPaxh { get { return _lastPaxh; } set { Record("LastPaxh", DbType.Int32, value); _lastPaxh = value; } }
        public string LastSheetName { get { return _lastSheetName; } set { Record("LastSheetName", DbType.String, value); _lastSheetName = value; } }
        public string BiaoDuanInfo_Guid { get { return _biaoDuanGuid; } set { Record("BiaoDuanGuid", DbType.String, value); _biaoDuanGuid = value; } }
        public string FileName { get { return _fileName; } set { Record("FileName", DbType.String, value); _fileName = value; } }
        public long FileSize { get { return _fileSize; } set { Record("FileSize", DbType.Int64, value); _fileSize = value; } }
        public DateTime PubUploadTime { get { return _pubUploadTime; } set { Record("PubUploadTime", DbType.DateTime, value); _pubUploadTime = value; } }
    }

    /// <summary>
    /// 评标指标项（表名：PingBiao_Review）
    /// </summary>
    public class PingBiao_Review : PingBiaoEntity<PingBiao_Review>
    {
        private string _xh, _reviewName, _pingBiaoBF;
        public List<PingBiao_ReviewScore> ReviewScoreList { get; set; } = new List<PingBiao_ReviewScore>();
        public string XH { get { return _xh; } set { Record("XH", DbType.String, value); _xh = value; } }
        public string ReviewName { get { return _reviewName; } set { Record("ReviewName", DbType.String, value); _reviewName = value; } }
        public string PingBiaoBF { get { return _pingBiaoBF; } set { Record("PingBiaoBF", DbType.String, value); _pingBiaoBF = value; } }
    }

    /// <summary>
    /// 评标指标项等级评分（表名：PingBiao_ReviewScore）
    /// </summary>
    public class PingBiao_ReviewScore : PingBiaoEntity<PingBiao_ReviewScore>
    {
        private string _reviewGuid, _scoreName, _score, _pingBiaoBF;
        public string ReviewGuid { get { return _reviewGuid; } set { Record("ReviewGuid", DbType.String, value); _reviewGuid = value; } }
        public string ScoreName { get { return _scoreName; } set { Record("ScoreName", DbType.String, value); _scoreName = value; } }
        public string Score { get { return _score; } set { Record("Score", DbType.String, value); _score = value; } }
        public string PingBiaoBF { get { return _pingBiaoBF; } set { Record("PingBiaoBF", DbType.String, value); _pingBiaoBF = value; } }
    }

    /// <summary>
    /// 废标原因（表名：PingBiao_FBYY）
    /// </summary>
    public class PingBiao_FBYY : PingBiaoEntity<PingBiao_FBYY>
    {
        private string _biaoDuanGuid, _xh, _feiBiaoID, _feiBiaoMC, _feiBiaoYYType;
        public string BiaoDuanGuid { get { return _biaoDuanGuid; } set { Record("BiaoDuanGuid", DbType.String, value); _biaoDuanGuid = value; } }
        public string XH { get { return _xh; } set { Record("XH", DbType.String, value); _xh = value; } }
        public string FeiBiaoID { get { return _feiBiaoID; } set { Record("FeiBiaoID", DbType.String, value); _feiBiaoID = value; } }
        public string FeiBiaoMC { get { return _feiBiaoMC; } set { Record("FeiBiaoMC", DbType.String, value); _feiBiaoMC = value; } }
        public string FeiBiaoYYType { get { return _feiBiaoYYType; } set { Record("FeiBiaoYYType", DbType.String, value); _feiBiaoYYType = value; } }
    }

    /// <summary>
    /// 投标单位基本信息及报价明细（表名：PingBiao_ZBInfo）；各列名即属性名
    /// </summary>
    public class PingBiao_ZBInfo : PingBiaoEntity<PingBiao_ZBInfo>
    {
        private string Get(string name) { return DataCmdParameter.ContainsKey(name) ? (string)DataCmdParameter[name].Value : null; }
        private void Set(string name, string value) { Record(name, DbType.String, value); }
        public string BiaoDuanGuid { get { return Get("BiaoDuanGuid"); } set { Set("BiaoDuanGuid", value); } }
        public string XH { get { return Get("XH"); } set { Set("XH", value); } }
        public string ZBDWMC { get { return Get("ZBDWMC"); } set { Set("ZBDWMC", value); } }
        public string ZBDWID { get { return Get("ZBDWID"); } set { Set("ZBDWID", value); } }
        public string AuthorCompany { get { return Get("AuthorCompany"); } set { Set("AuthorCompany", value); } }
        public string BidGroup { get { return Get("BidGroup"); } set { Set("BidGroup", value); } }
        public string GcbrGuid { get { return Get("GcbrGuid"); } set { Set("GcbrGuid", value); } }
        public string GcbrXm { get { return Get("GcbrXm"); } set { Set("GcbrXm", value); } }
        public string GcbrConnectTel { get { return Get("GcbrConnectTel"); } set { Set("GcbrConnectTel", value); } }
        public string BidSectionCode { get { return Get("BidSectionCode"); } set { Set("BidSectionCode", value); } }
        public string Project_Name { get { return Get("Project_Name"); } set { Set("Project_Name", value); } }
        public string Project_Code { get { return Get("Project_Code"); } set { Set("Project_Code", value); } }
        public string Register_Company { get { return Get("Register_Company"); } set { Set("Register_Company", value); } }
        public string Register_Linkman { get { return Get("Register_Linkman"); } set { Set("Register_Linkman", value); } }
        public string Reg_Company_Telephone { get { return Get("Reg_Company_Telephone"); } set { Set("Reg_Company_Telephone", value); } }
        public string AuthorName { get { return Get("AuthorName"); } set { Set("AuthorName", value); } }
        public string TabSavePath { get { return Get("TabSavePath"); } set { Set("TabSavePath", value); } }
        public string TabBG { get { return Get("TabBG"); } set { Set("TabBG", value); } }
        public string strZBCode { get { return Get("strZBCode"); } set { Set("strZBCode", value); } }
        public string Tenderee_Name { get { return Get("Tenderee_Name"); } set { Set("Tenderee_Name", value); } }
        public string SolicitorFun { get { return Get("SolicitorFun"); } set { Set("SolicitorFun", value); } }
    }
}
