/*
 * Fetches how many points the current user has used and has left by calling SP_UserQingBiaoRemain
 * with the UserGuid of GlobalQingBiao.gUser. It exposes the two counts as the read-only Used and
 * Remain. Do never reads the arguments dictionary, so the parameterless constructor, which passes
 * null to the base, is enough.
 */
using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_QingBiaoUsage : Service_Base
    {
       	#region Fields
        /// <summary>
        /// Both counts stay 0 until Do succeeds.
        /// </summary>
        private int _used;
        private int _remain;
        #endregion
        
        #region Properties
        
        public int Used
        {
            get
            {
                return _used;
            }
    	}
        
        public int Remain
        {
            get
            {
                return _remain;
            }
    	}      
    	#endregion
    
    	#region Constructors
       	public Service_QingBiaoUsage()
            : base(null)
    	{
    	}
        
        public Service_QingBiaoUsage(Dictionary<string, object> arguments)
            : base(arguments)
    	{
    	}
    	#endregion     
    
        protected override bool Do()
        {
            try
            {              
                Dictionary<string, string> dbNamedParams = new Dictionary<string, string>(){
                        {"w_UserGuid", Convert.ToString(GlobalQingBiao.gUser.UserGuid)}
                };

                Dictionary<string, object> outoutVars = GetUserArea("0014", "SP_UserQingBiaoRemain", dbNamedParams);

                // An empty result sets a fixed message in _exceptionInfo and returns false,
                // leaving the counts from any earlier run unchanged.
                if (outoutVars.Count > 0)
                {                    
                    // Convert.ToInt32 turns a null value into 0 but throws on text that is not a
                    // whole number. The catch turns that into a false result with the full
                    // exception text.
                    _used = Convert.ToInt32(outoutVars["w_pUsed"]);
                    _remain = Convert.ToInt32(outoutVars["w_pRemain"]);                                                           
                }
                else
                {
                    _exceptionInfo = "获取剩余点数出错!";
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
