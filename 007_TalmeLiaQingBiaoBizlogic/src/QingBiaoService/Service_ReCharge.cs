/*
 * Redeems a point card for a user. Do sends UserGuid and PointCardNo from the constructor
 * arguments to GetUserArea as "pointcardrecharge". It then stores the reply's Count, RechargeDate
 * and RechargeResult in the private fields behind the public properties. The PointCardNo property
 * is neither read nor written by Do.
 */
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.Bizlogic.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    /// <summary>
    /// 类名：Service_ReCharge
    /// 描述：充值
    /// </summary>
    public class Service_ReCharge : Service_Base
    {
        /// <summary>
        /// The count is 0 and the strings are null until a successful Do.
        /// </summary>
        private int _pointCardCnt;
        private string _rechargeResult, _rechargeDate, _pointCardNo;

        /// <summary>
        /// Supplies an empty argument dictionary, so the UserGuid lookup in Do throws and Do fails
        /// through the catch.
        /// </summary>
        public Service_ReCharge()
            : base(new Dictionary<string, object>())
        {
        }

        public Service_ReCharge(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public int PointCardCnt { get { return _pointCardCnt; } }

        /// <summary>充值留下的日志编号</summary>
        public string RechargeResult { get { return _rechargeResult; } set { _rechargeResult = value; } }

        /// <summary>充值日期yyyy-MM-dd hh:mm:ss</summary>
        public string RechargeDate { get { return _rechargeDate; } set { _rechargeDate = value; } }

        /// <summary>充值卡</summary>
        public string PointCardNo { get { return _pointCardNo; } set { _pointCardNo = value; } }

        protected override bool Do()
        {
            try
            {
                // The card number sent comes from _arguments, not from the PointCardNo property.
                // Setting the property does not change the request.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() {
                    { "UserGuid",Convert.ToString( _arguments["UserGuid"])},
                    { "PointCardNo",Convert.ToString( _arguments["PointCardNo"])}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "pointcardrecharge",
                                                                                     ArgumentS);

                // Count, RechargeDate and RechargeResult must all be present. A missing key throws
                // partway through, leaving earlier fields updated while Do returns false.
                if (resultDictionary.Count > 0)
                {
                    //返回结果是cnt
                    _pointCardCnt = Convert.ToInt32(resultDictionary["Count"]);
                    // Convert.ToString gives "" for a null value, and Convert.ToInt32 above gives
                    // 0 for null. Non-numeric Count text throws into the catch.
                    _rechargeDate = Convert.ToString(resultDictionary["RechargeDate"]);
                    _rechargeResult = Convert.ToString(resultDictionary["RechargeResult"]);
                    return true;
                }
                else
                {
                    _exceptionInfo = "返回数据为空";
                    return false;
                }

            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
