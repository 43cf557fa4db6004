namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// 原始告警：招标文件的评审目录中，投标文件没有对应文件（路径含该目录名）的各项
    /// </summary>
    public class OriginalWarn
    {
        private ZTBIntelEvalHelper ztbHelper;

        public OriginalWarn(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        public List<OriginalWarnEntity> GetOriginalWarnInfo()
        {
            string sqlCmd = "SELECT z.FirstZbCatalogName, z.ZbCatalogName, z.ZbContentName FROM PingBiao_ZB_TechFile z"
                + " WHERE z.BIAODUAN_GUID = @BiaoDuanGuid AND IFNULL(z.ZbCatalogName, '') <> ''"
                + " AND NOT EXISTS (SELECT 1 FROM PingBiao_TB_TechFile t WHERE t.BiaoDuanGuid = @BiaoDuanGuid AND instr(t.Path, z.ZbCatalogName) > 0)"
                + " ORDER BY z.SortNo";
            DataView view = ztbHelper.DBOptBase.ExecuteDataView(sqlCmd, new DBCmdParameter("BiaoDuanGuid", ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid));
            List<OriginalWarnEntity> list = new List<OriginalWarnEntity>();
            foreach (DataRowView row in view)
            {
                list.Add(new OriginalWarnEntity
                {
                    Xu = list.Count + 1,
                    Index = list.Count + 1,
                    PageNo = "",
                    ExpertType = row["FirstZbCatalogName"].ToString(),
                    WarnContent = "投标文件缺少：" + row["ZbCatalogName"],
                    Details = row["ZbContentName"].ToString()
                });
            }
            return list;
        }
    }

    /// <summary>
    /// 项目经理：各投标人所报的项目经理及本标段的工程
    /// </summary>
    public class ManagerConstruction
    {
        private ZTBIntelEvalHelper ztbHelper;

        public ManagerConstruction(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        public List<PMProjectEntity> GetPMProjectsInfo()
        {
            string sqlCmd = "SELECT a.XiangMuJL, a.GongQi, b.ProjectName, b.BiaoDuanName FROM PingBiao_KaiBiaoTouBiao a"
                + " LEFT JOIN PingBiao_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid"
                + " WHERE a.BiaoDuanGuid = @BiaoDuanGuid AND IFNULL(a.XiangMuJL, '') <> '' ORDER BY a.DanWeiName";
            DataView view = ztbHelper.DBOptBase.ExecuteDataView(sqlCmd, new DBCmdParameter("BiaoDuanGuid", ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid));
            List<PMProjectEntity> list = new List<PMProjectEntity>();
            foreach (DataRowView row in view)
            {
                string projectName = row["ProjectName"].ToString();
                list.Add(new PMProjectEntity
                {
                    Xu = list.Count + 1,
                    Name = row["XiangMuJL"].ToString(),
                    PMName = row["XiangMuJL"].ToString(),
                    ProjectName = projectName != "" ? projectName : row["BiaoDuanName"].ToString(),
                    GongQi = row["GongQi"].ToString()
                });
            }
            return list;
        }
    }

    /// <summary>
    /// 企业信用：信用记录表（Credit_BadBehavior，由信用平台下载）中本标段投标人的不良行为
    /// </summary>
    public class EnterpriseCredit
    {
        private ZTBIntelEvalHelper ztbHelper;

        public EnterpriseCredit(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        public List<BadBehaviorEntity> GetBadBehaviorInfo()
        {
            string sqlCmd = "SELECT c.CompanyName, c.Behavior, c.Result, c.BadBehaviorTitle, c.Person, c.PubDate FROM Credit_BadBehavior c"
                + " WHERE c.CompanyName IN (SELECT DanWeiName FROM PingBiao_KaiBiaoTouBiao WHERE BiaoDuanGuid = @BiaoDuanGuid)"
                + " ORDER BY c.CompanyName, c.PubDate DESC";
            DataView view = ztbHelper.DBOptBase.ExecuteDataView(sqlCmd, new DBCmdParameter("BiaoDuanGuid", ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid));
            List<BadBehaviorEntity> list = new List<BadBehaviorEntity>();
            foreach (DataRowView row in view)
            {
                list.Add(new BadBehaviorEntity
                {
                    Xu = list.Count + 1,
                    Index = list.Count + 1,
                    CompanyName = row["CompanyName"].ToString(),
                    Behavior = row["Behavior"].ToString(),
                    Result = row["Result"].ToString(),
                    BadBehaviorTitle = row["BadBehaviorTitle"].ToString(),
                    Person = row["Person"].ToString(),
                    PubDate = row["PubDate"].ToString()
                });
            }
            return list;
        }
    }

    /// <summary>
    /// 放分系统：本标段的评分点（PingBiao_PFD），按序号
    /// </summary>
    public class ScoreAndBid
    {
        private ZTBIntelEvalHelper ztbHelper;

        public ScoreAndBid(ZTBIntelEvalHelper helper)
        {
            ztbHelper = helper;
        }

        public List<PFDEntity> GetScoreAndBidInfo()
        {
            string sqlCmd = "SELECT PFDName, IFNULL(PFDType, 0) PFDType, IFNULL(D1Min, 0) D1Min, IFNULL(D1Max, 0) D1Max FROM PingBiao_PFD"
                + " WHERE BiaoDuanGuid = @BiaoDuanGuid ORDER BY XH";
            DataView view = ztbHelper.DBOptBase.ExecuteDataView(sqlCmd, new DBCmdParameter("BiaoDuanGuid", ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid));
            List<PFDEntity> list = new List<PFDEntity>();
            foreach (DataRowView row in view)
            {
                list.Add(new PFDEntity
                {
                    PFDName = row["PFDName"].ToString(),
                    PFDType = System.Convert.ToInt32(row["PFDType"]),
                    D1Min = System.Convert.ToDecimal(row["D1Min"]),
                    D1Max = System.Convert.ToDecimal(row["D1Max"])
                });
            }
            return list;
        }
    }
}
