/*
 * Activates a point card for a user by passing the card number and user GUID from the arguments to
 * SP_ActivePointCard7Old, then stores the returned card count, date and error text. Do returns
 * true whenever the procedure returns any output. Callers therefore have to check RechargeResult
 * to learn whether the card was accepted.
 */
using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_ReCharge : Service_Base
    {
      	#region Fields
        /// <summary>
        /// Filled from the procedure outputs; PointCardNo is not written by Do.
        /// </summary>
        private int _pointCardCnt;
        private string _rechargeResult;
        private string _rechargeDate;
        private string _pointCardNo;

        #endregion
        
        #region Properties        
        public int PointCardCnt
        {
            get
            {
                return _pointCardCnt;
            }
        }

        public string RechargeResult
        {
            get { return _rechargeResult; }
            set { _rechargeResult = value; }
        }

        public string RechargeDate
        {
            get { return _rechargeDate; }
            set { _rechargeDate = value; }
        }

        public string PointCardNo
        {
            get { return _pointCardNo; }
            set { _pointCardNo = value; }
        }

    	#endregion
    
    	#region Constructors

        /// <summary>
        /// Passes null arguments to the base, yet Do still reads pointCardNo and userGuid from
        /// _arguments.
        /// </summary>
        public Service_ReCharge()
            : base(null)
    	{
    	}
        

        public Service_ReCharge(Dictionary<string, object> arguments)
            : base(arguments)
    	{
    	}
    	#endregion     
    
        protected override bool Do()
        {
            try
            {     
                Dictionary<string, string> dbNamedParams = new Dictionary<string, string>(){
                        {"w_pointCardNo", Convert.ToString(_arguments["pointCardNo"])}, 
                        {"w_userGuid", Convert.ToString(_arguments["userGuid"])}                       
                };

                Dictionary<string, object> outoutVars = GetUserArea("0014", "SP_ActivePointCard7Old", dbNamedParams);

                if (outoutVars.Count > 0)
                {
                    // PointCardCnt becomes 0 when the output is null. w_DateTime and w_error are
                    // copied as strings, and a null value becomes an empty string under
                    // Convert.ToString.
                    _pointCardCnt = Convert.ToInt32(outoutVars["PointCardCnt"]);
                    _rechargeDate = Convert.ToString(outoutVars["w_DateTime"]);
                    _rechargeResult = Convert.ToString(outoutVars["w_error"]);
                }
                else
                {
                    // An empty result is the only failure that arises without an exception.
                    _exceptionInfo = "充值出错!";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to _exceptionInfo.
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
