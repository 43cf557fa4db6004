/*
 * Fetches a user's feedback questions. Do sends the UserGuid from the constructor arguments to
 * GetUserArea as "question" and parses the reply's QuestionInfo entry as a JSON array of
 * QuestionInfo. The parsed list is exposed through QuestionInfos.
 */
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.Bizlogic.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    /// <summary>
    /// 类名：Service_Question
    /// 描述：获取问题反馈
    /// </summary>
    public class Service_Question : Service_Base
    {

        /// <summary>
        /// Null until a Do gets as far as parsing. A failed first Do leaves it null.
        /// </summary>
        private List<QuestionInfo> _QuestionInfos;

        public Service_Question(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public List<QuestionInfo> QuestionInfos { get { return _QuestionInfos; } }

        protected override bool Do()
        {
            try
            {
                // Convert.ToString turns a null UserGuid into "". A missing key still throws into
                // the catch.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>()
                {
                    { "UserGuid",Convert.ToString( _arguments["UserGuid"])}
                };

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "question",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // Unlike the init services, an empty array still returns true. A missing
                    // QuestionInfo key or malformed JSON throws and is caught.
                    _QuestionInfos = JsonConvert.DeserializeObject<List<QuestionInfo>>(resultDictionary["QuestionInfo"].ToString());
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
