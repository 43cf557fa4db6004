using System.Data;
using System.Data.Common;
using System.IO;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// 导入各部分共用的成员
    /// </summary>
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 评标系统数据库
        /// </summary>
        protected DBOperateBase sysDatabase
        {
            get { return ziEvalHelper.DBOptBase; }
        }

        /// <summary>
        /// 招标文件不分经济、技术部分时，整个文件即经济部分；各地区可在此对文件另作处理
        /// </summary>
        protected virtual void SetFileSaved(XmlDocument doc)
        {
        }

        /// <summary>
        /// 读取评标指标项
        /// </summary>
        public PingBiao_Review InitReadReviewInfo(XmlNode node)
        {
            PingBiao_Review review = new PingBiao_Review();
            review.RowGuid = System.Guid.NewGuid().ToString();
            review.XH = CommonFunctions.GetAttributeName(node, "XH", "");
            review.ReviewName = CommonFunctions.GetAttributeName(node, "ReviewName", "");
            return review;
        }

        /// <summary>
        /// 读取评标指标项等级评分
        /// </summary>
        public PingBiao_ReviewScore InitReadReviewScoreInfo(XmlNode node)
        {
            PingBiao_ReviewScore reviewScore = new PingBiao_ReviewScore();
            reviewScore.ScoreName = CommonFunctions.GetAttributeName(node, "ScoreName", "");
            reviewScore.Score = CommonFunctions.GetAttributeName(node, "Score", "0");
            return reviewScore;
        }

        /// <summary>
        /// 配置了框架数据库（appSettings 的 FrameAppKey）时用它，否则用本次评标的数据库
        /// </summary>
        protected virtual bool isLocalDb()
        {
            return !string.IsNullOrEmpty(AlvorioFrameDotNet.ConfigurationUtil.GetString("FrameAppKey", ""));
        }

        /// <summary>
        /// 地区清标插件：程序目录下 QDDLL\地区编码\Alvorio.CloudQB.QDReportPlugin.dll
        /// </summary>
        protected virtual string GetDLLPath()
        {
            return Path.Combine(Path.Combine(Path.Combine(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath, "QDDLL"), ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode ?? ""), "Alvorio.CloudQB.QDReportPlugin.dll");
        }

        protected virtual void CloseDBConnection(DbConnection cn)
        {
            if (cn != null && cn.State != ConnectionState.Closed)
            {
                cn.Close();
            }
        }
    }
}
