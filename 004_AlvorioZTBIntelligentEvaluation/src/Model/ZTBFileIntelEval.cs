/*
 * Runs an intelligent bid evaluation by handing one shared helper to a file importer and six
 * evaluation components. ExecValuation imports the tender file, the bid file and an optional
 * section file, then prunes old cache subfolders. Each Get method fetches one result list from its
 * component on the first call and returns the stored list afterwards. The importer is built only
 * when the cached area code is not "000000".
 */
using Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport;
using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Util;

namespace Alvorio.ZTBIntelligentEvaluation.Model
{
    /// <summary>
    /// 智能评标导入文件模型
    /// </summary>
    public class ZTBFileIntelEval
    {
        /// <summary>
        /// Set once by the constructor and passed to every component below.
        /// </summary>
        protected ZTBIntelEvalHelper m_ztbIntelEvalHelper = null;
        protected ZTBFileImport m_ztbFileImport = null;
        protected OriginalWarn orgWarn;//原始告警
        protected BidFeature bidF;//投标特征
        protected QualificationExpDate qeDate;//资质有效期
        protected ManagerConstruction pm;//项目经理
        protected EnterpriseCredit ec;//企业信用
        protected ScoreAndBid pfd;//放分系统

        /// <summary>
        /// Result caches for the Get methods. Null means the list has not been fetched yet, so a
        /// component that returns null is asked again on the next call.
        /// </summary>
        private List<OriginalWarnEntity> orgWarns = null;
        private List<BidFeatureEntity> bidFs = null;
        private List<QualificationInfoEntity> qeDates = null;
        private List<PMProjectEntity> pmPrjs = null;
        private List<BadBehaviorEntity> badBehaviors = null;
        private List<PFDEntity> pfds = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="p_ztbIntelEvalHelper"></param>
        public ZTBFileIntelEval(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            m_ztbIntelEvalHelper = p_ztbIntelEvalHelper;
            // The importer is set up before the components are built, and with area code "000000"
            // this field stays null.
            InitZTBImportModel(p_ztbIntelEvalHelper);
            orgWarn = new OriginalWarn(p_ztbIntelEvalHelper);
            bidF = new BidFeature(p_ztbIntelEvalHelper);
            qeDate = new QualificationExpDate(p_ztbIntelEvalHelper);
            pm = new ManagerConstruction(p_ztbIntelEvalHelper);
            ec = new EnterpriseCredit(p_ztbIntelEvalHelper);
            pfd = new ScoreAndBid(p_ztbIntelEvalHelper);
        }

        /// <summary>
        /// 初始化招标文件导入模块
        /// </summary>
        /// <param name="p_ztbIntelEvalHelper"></param>
        protected void InitZTBImportModel(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            string areaCode = ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode;
            // A null area code also counts as different from "000000", so the importer is created
            // in that case too.
            if (areaCode == null || areaCode != "000000")
            {
                m_ztbFileImport = new ZTBFileImport(p_ztbIntelEvalHelper);
            }
        }

        /// <summary>
        /// 执行智能评标
        /// </summary>
        /// <param name="p_sZBFilePath">招标文件地址</param>
        /// <param name="p_sTBFilePath">投标文件地址</param>
        /// <param name="p_sBDFilePath">标段文件地址</param>
        public void ExecValuation(string p_sZBFilePath, string p_sTBFilePath, string p_sBDFilePath)
        {
            // The tender file is imported first, then the bid file. The section file is optional
            // and is skipped when its path does not name an existing file.
            m_ztbFileImport.ImportZBFile(p_sZBFilePath);
            m_ztbFileImport.ImportTBFile(p_sTBFilePath);
            if (File.Exists(p_sBDFilePath))
            {
                m_ztbFileImport.ImportBDFile(p_sBDFilePath);
            }

            //删除7天前
            try
            {
                // Only subfolders of this user's cache folder (created with the session) are
                // examined, and files lying directly in it are left alone.
                DirectoryInfo[] files = new DirectoryInfo(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + @"\cachefiles\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid).GetDirectories();
                for (int i = 0; i < files.Length; i++)
                {
                    DirectoryInfo currentFolder = files[i];
                    // CreationTime is local time, which matches the DateTime.Now it is compared
                    // with below.
                    DateTime dtCreateDt = currentFolder.CreationTime;
                    DateTime dtNow = DateTime.Now;
                    TimeSpan tsDays = dtNow - dtCreateDt;
                    // Days counts whole days only, so a folder that is 7 days 23 hours old gives 7
                    // and is kept. Deletion starts at 8 full days, and Delete(true) removes the
                    // folder together with its contents.
                    if (tsDays.Days > 7)
                        currentFolder.Delete(true);
                }
            }
            catch (Exception ex)
            {
                // A cleanup failure, such as a missing cache folder, reaches the caller even
                // though the imports above have already finished.
                throw ex;
            }

        }

        /// <summary>
        /// 获取原始告警信息 
        /// </summary>
        /// <returns></returns>
        public List<OriginalWarnEntity> GetOriginalInfo()
        {
            // The list is filled on the first call and the same list is returned afterwards, so
            // later changes in the component are not seen here.
            if (orgWarns == null)
            {
                orgWarns = orgWarn.GetOriginalWarnInfo();
            }
            return orgWarns;
        }

        /// <summary>
        /// 获取投标特征
        /// </summary>
        /// <returns></returns>
        public List<BidFeatureEntity> GetBidFeatureInfo()
        {
            if (bidFs == null)
            {
                // This uses the same fetch-once caching as GetOriginalInfo.
                bidFs = bidF.GetBidFeatureInfo();
            }
            return bidFs;
        }

        /// <summary>
        /// 资质有效截止日期
        /// </summary>
        /// <returns></returns>
        public List<QualificationInfoEntity> GetZiZhiExpDate()
        {
            if (qeDates == null)
            {
                qeDates = qeDate.GetQualificationInfo();
            }
            return qeDates;
        }

        /// <summary>
        /// 获取项目经理与其在建工程（或类似工程）承担信息
        /// </summary>
        /// <returns></returns>
        public List<PMProjectEntity> GetPMProjects()
        {
            if (pmPrjs == null)
            {
                // This is fetched once from the project manager component and reused afterwards.
                pmPrjs = pm.GetPMProjectsInfo();
            }
            return pmPrjs;
        }

        /// <summary>
        /// 获取企业不良行为信息
        /// </summary>
        /// <returns></returns>
        public List<BadBehaviorEntity> GetCompanyBadBehavior()
        {
            if (badBehaviors == null)
            {
                badBehaviors = ec.GetBadBehaviorInfo();
            }
            return badBehaviors;
        }

        /// <summary>
        /// 放分系统得分
        /// </summary>
        /// <returns></returns>
        public List<PFDEntity> GetScoreAndBidInfo()
        {
            if (pfds == null)
            {
                // The score list is also cached after the first call and is not refreshed later.
                pfds = pfd.GetScoreAndBidInfo();
            }
            return pfds;
        }
    }
}
