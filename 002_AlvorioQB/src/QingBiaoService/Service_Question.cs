/*
 * Loads the questions tied to one answer by sending the AnswerGuid from the arguments to
 * SP_QingBiaoQuestion. It then deserializes the RetData output, a JSON array, into a list of
 * QuestionInfo with Newtonsoft.Json. Failures return false and leave either a fixed message or the
 * full exception text in _exceptionInfo.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    public class Service_Question : Service_Base
    {
        #region Fields
        /// <summary>
        /// Null until Do succeeds; a RetData holding JSON null also leaves it null.
        /// </summary>
        private List<QuestionInfo> _QuestionInfos;
        #endregion
        
        #region Properties
        
        public List<QuestionInfo> QuestionInfos
        {
            get
            {
                return _QuestionInfos;
            }
    	}      
    	#endregion
    
    	#region Constructors
       
        public Service_Question(Dictionary<string, object> arguments)
            : base(arguments)
    	{
    	}
    	#endregion     
    
        protected override bool Do()
        {
            try
            {              
                // The arguments must hold AnswerGuid; a missing key throws and is reported through
                // the catch block.
                Dictionary<string, string> dbNamedParams = new Dictionary<string, string>(){                       
                        {"w_AnswerGuid", Convert.ToString(_arguments["AnswerGuid"])}
                };

                Dictionary<string, object> outoutVars = GetUserArea("0014", "SP_QingBiaoQuestion", dbNamedParams);

                if (outoutVars.Count > 0)
                {
                    // Each element of the JSON array becomes one QuestionInfo; malformed JSON or a
                    // missing RetData key throws and ends in the catch.
                    _QuestionInfos = JsonConvert.DeserializeObject<List<QuestionInfo>>(outoutVars["RetData"].ToString());                                                           
                }
                else
                {
                    _exceptionInfo = "获取题目出错!";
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
