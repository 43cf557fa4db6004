/*
 * Reads tender and project details for one bid from the evaluation database into a
 * BidFeatureEntity. Two query methods each run the same tender–project LEFT JOIN through the
 * helper's DBOptBase, and each returns at most one row. GetBidFeatureInfo takes the tender columns
 * from the first view's row and the project columns from the second's, then wraps the single
 * entity in a list.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    using Alvorio.ZTBIntelligentEvaluation;
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using Alvorio.ZTBIntelligentEvaluation.DataBase;
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    using Alvorio.ZTBIntelligentEvaluation.Model;
    using System.Data;
    using System.Runtime.CompilerServices;

    public class BidFeature
    {
        /// <summary>
        /// Shared helper whose DBOptBase runs every query here, so the database read is whichever
        /// one that helper opened.
        /// </summary>
        private ZTBIntelEvalHelper ztbHelper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BidFeature(ZTBIntelEvalHelper helper)
        {
            this.ztbHelper = helper;
        }

        /// <summary>
        /// Returns a view of at most one row, because the query ends in LIMIT 1 and has no ORDER BY
        /// to fix which tender comes back. Because of the LEFT JOIN, a tender without a matching
        /// ExtractionCode still appears, with its project columns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetBidFeatureDataView1()
        {
            string sqlCmd = "SELECT a.DanweiGuid, a.DanWeiName, a.EndBiaoShuDate\r\n                                                    , a.TBMakeMacAddress, a.CreateGuid\r\n                                                    , b.JianSheDanWei, b.BiaoDuanName, b.BiaoDuanNo, b.DaiLiName, b.PrjName\r\n                                                    FROM BidOpen_Tender a LEFT JOIN BidOpen_Project b\r\n                                                    ON a.ExtractionCode = b.ExtractionCode\r\n                                                    LIMIT 1";
            return ztbHelper.DBOptBase.ExecuteDataView(sqlCmd);
        }

        /// <summary>
        /// Runs the same query text as GetBidFeatureDataView1; GetBidFeatureInfo reads only the
        /// project columns from this view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataView GetBidFeatureDataView2()
        {
            string sqlCmd = "SELECT a.DanweiGuid, a.DanWeiName, a.EndBiaoShuDate\r\n                                                    , a.TBMakeMacAddress, a.CreateGuid\r\n                                                    , b.JianSheDanWei, b.BiaoDuanName, b.BiaoDuanNo, b.DaiLiName, b.PrjName\r\n                                                    FROM BidOpen_Tender a LEFT JOIN BidOpen_Project b\r\n                                                    ON a.ExtractionCode = b.ExtractionCode\r\n                                                    LIMIT 1";
            return ztbHelper.DBOptBase.ExecuteDataView(sqlCmd);
        }

        /// <summary>
        /// Always returns a list of exactly one entity, even when both views are empty; in that
        /// case no field is set and each keeps the entity's default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.List<BidFeatureEntity> GetBidFeatureInfo()
        {
            System.Collections.Generic.List<BidFeatureEntity> list = new System.Collections.Generic.List<BidFeatureEntity>();
            DataView dataView = this.GetBidFeatureDataView1();
            BidFeatureEntity entity = new BidFeatureEntity();
            if (dataView.Count > 0)
            {
                // Null columns, such as project fields on an unmatched tender, become empty
                // strings here because DBNull.ToString returns an empty string.
                entity.DanweiGuid = dataView[0]["DanweiGuid"].ToString();
                entity.DanWeiName = dataView[0]["DanWeiName"].ToString();
                entity.EndBiaoShuDate = dataView[0]["EndBiaoShuDate"].ToString();
                entity.TBMakeMacAddress = dataView[0]["TBMakeMacAddress"].ToString();
                entity.CreateGuid = dataView[0]["CreateGuid"].ToString();
            }
            DataView view2 = this.GetBidFeatureDataView2();
            if (view2.Count > 0)
            {
                entity.JianSheDanWei = view2[0]["JianSheDanWei"].ToString();
                entity.BiaoDuanName = view2[0]["BiaoDuanName"].ToString();
                entity.BiaoDuanNo = view2[0]["BiaoDuanNo"].ToString();
                entity.DaiLiName = view2[0]["DaiLiName"].ToString();
                entity.PrjName = view2[0]["PrjName"].ToString();
            }
            list.Add(entity);
            return list;
        }
    }
}
