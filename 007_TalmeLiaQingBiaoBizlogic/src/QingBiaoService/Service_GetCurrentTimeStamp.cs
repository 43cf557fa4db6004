/*
 * Asks the server for its current timestamp. Unlike the other services it bypasses GetUserArea and
 * posts directly through _client. The raw reply text is stored in TimeStamp without parsing, and
 * an empty reply counts as failure.
 */
using System;
using System.Collections.Generic;
using TalmeLia.Bizlogic.Common;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{


    ///// <summary>
    ///// 类名：Service_GetCurrentTimeStamp
    ///// 描述：获取当前系统时间戳
    ///// </summary>
    public class Service_GetCurrentTimeStamp : Service_Base
    {
        public Service_GetCurrentTimeStamp(Dictionary<string, object> arguments)
            : base(arguments)
        { }

        public string TimeStamp { get; private set; }

        protected override bool Do()
        {
            try
            {
                // The path is appended to _restUrl as is, and the request body is empty.
                string returnTimeStamp = _client.UploadString(_restUrl + "tool/getCurrentTimeStamp", "POST", "");
                // The client is released as soon as the reply is read, before the result is
                // checked. If UploadString throws, these two lines are skipped.
                _client.Dispose();
                _client = null;

                if (!string.IsNullOrEmpty(returnTimeStamp))
                {
                    TimeStamp = returnTimeStamp;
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
