/*
 * Fetches the string-check package and its version. Do sends the "downloadstringcaldll" operation
 * through GetUserArea with a fixed UserGuid entry, plus WithOutCnt when the caller has set
 * isWithOutCnt beforehand. StringCalInfo and StringCalVersion are filled from the reply only for
 * keys it contains. With no flag, a missing or empty StringCalInfo counts as failure. With the
 * flag set, any non-empty reply succeeds.
 */
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;
using System;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Newtonsoft.Json;
namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    ///// <summary>
    ///// 类名：Service_DownStringCal
    ///// 描述：下载字符检测包
    ///// </summary>
    public class Service_DownStringCal : Service_Base
    {
        /// <summary>
        /// Holds the reply's StringCalInfo text after Do. It is untouched when the key is absent,
        /// so on a new instance it stays null.
        /// </summary>
        public string StringCalInfo { get; set; }

        public string StringCalVersion { get; set; }

        /// <summary>
        /// Caller-set flag. When non-empty, it is sent as WithOutCnt and lets Do succeed even
        /// without StringCalInfo.
        /// </summary>
        public string isWithOutCnt { get; set; }
        public Service_DownStringCal(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        protected override bool Do()
        {
            try
            {
                // Nothing comes from _arguments here. The request always starts with the same
                // fixed UserGuid entry.
                Dictionary<string, string> ArgumentS = new Dictionary<string, string>() { { "UserGuid", "UserGuid" } };

                if (!string.IsNullOrEmpty(isWithOutCnt))
                {
                    ArgumentS.Add("WithOutCnt", isWithOutCnt);
                }

                Dictionary<string, object> resultDictionary = GetUserArea("tool",
                                                                                     "downloadstringcaldll",
                                                                                     ArgumentS);

                if (resultDictionary.Count > 0)
                {
                    // A null value under either key throws in ToString and is handled by the
                    // catch.
                    if (resultDictionary.ContainsKey("StringCalInfo"))
                    {
                        StringCalInfo = resultDictionary["StringCalInfo"].ToString();
                    }

                    if (resultDictionary.ContainsKey("StringCalVersion"))
                    {
                        StringCalVersion = resultDictionary["StringCalVersion"].ToString();
                    }

                    // Example: flag null and reply {StringCalVersion:"v"} gives false with no
                    // message. Flag "0" and the same reply gives true, because any non-empty flag
                    // passes this test.
                    if (string.IsNullOrEmpty(isWithOutCnt) && string.IsNullOrEmpty(StringCalInfo))
                    {
                        return false;
                    }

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
