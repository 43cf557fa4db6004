using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.ZLGLCommon;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 清标服务调用基类：POST {QBServiceUrl}{接口名}/{方法名}，请求体为 {ValidateData, paras} 的json经3DES加密(Trip3DES)，
    /// 应答为 {ReturnInfo, BusinessInfo, UserArea} 的json，返回 UserArea 的键值。
    /// 子类在 Do 中完成一次调用；GetTask 启动并返回该调用的任务（调用前可先设置子类的属性）。
    /// </summary>
    public class Service_Base
    {
        /// <summary>服务地址（App.config 的 QBServiceUrl）</summary>
        protected string _baseUrl = ConfigurationManager.AppSettings["QBServiceUrl"];
        /// <summary>客户端参数</summary>
        protected Dictionary<string, object> _arguments;
        /// <summary>异常信息</summary>
        protected string _exceptionInfo;
        private readonly Task<bool> _task;
        private const string _validateData = "TBFW";

        public Service_Base(Dictionary<string, object> arguments)
        {
            _arguments = arguments;
            _task = new Task<bool>(Do);
        }

        /// <summary>异常信息</summary>
        public string ExceptionInfo
        {
            get { return _exceptionInfo; }
        }

        /// <summary>
        /// 启动（仅第一次）并返回服务调用任务
        /// </summary>
        public Task<bool> GetTask()
        {
            lock (_task)
            {
                if (_task.Status == TaskStatus.Created)
                {
                    _task.Start();
                }
            }
            return _task;
        }

        protected virtual bool Do()
        {
            if (SysManage.NetWorkStatus())
            {
                return true;
            }
            _exceptionInfo = "无法连接服务器，请检查网络是否正常……";
            return false;
        }

        internal Dictionary<string, object> CallUserArea(string interfaceName, string methodName, Dictionary<string, string> paras)
        {
            return GetUserArea(interfaceName, methodName, paras);
        }

        /// <summary>
        /// 调用服务方法，返回应答的 UserArea；服务报错时抛出异常
        /// </summary>
        protected Dictionary<string, object> GetUserArea(string interfaceName, string methodName, Dictionary<string, string> paras)
        {
            string url = _baseUrl + interfaceName + "/" + methodName;
            try
            {
                Dictionary<string, object> jsonData = new Dictionary<string, object>();
                jsonData.Add("ValidateData", _validateData);
                jsonData.Add("paras", paras);
                string body = new Trip3DES().EncryptString4One(JsonConvert.SerializeObject(jsonData));
                string returnJson;
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "application/json";
                    client.Encoding = Encoding.UTF8;
                    returnJson = client.UploadString(url, "POST", body);
                }
                dynamic jsonModel = JsonConvert.DeserializeObject<dynamic>(returnJson);
                if (jsonModel.ReturnInfo.Code == "0")
                {
                    throw new Exception("服务暂时不可用" + jsonModel.ReturnInfo.Description);
                }
                if (jsonModel.BusinessInfo.Code == "0")
                {
                    _exceptionInfo = Convert.ToString(jsonModel.BusinessInfo.Description);
                    return new Dictionary<string, object>();
                }
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonModel.UserArea.ToString());
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("调用清标服务" + url + "失败：" + ex.Message);
                throw;
            }
        }
    }
}
