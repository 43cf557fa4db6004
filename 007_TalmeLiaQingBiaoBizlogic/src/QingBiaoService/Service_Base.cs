/*
 * Runs REST service calls as lazily started Task<bool> objects: the public constructor stores the
 * arguments and wraps the virtual Do in an unstarted task, which GetTask starts on first request
 * so that subclass properties can be set beforehand. The base Do only checks network availability
 * and records a message on failure. DoHttpPost wraps the parameters with a fixed validation value
 * and a request timestamp, serializes them to JSON, encrypts them with TripleDES and posts them.
 * It returns the reply's UserArea as a dictionary, and any failure is logged and rethrown.
 */
using TalmeLia.Bizlogic.Common;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoService
{
    public class Service_Base
    {
        /// <summary>
        /// rest服务地址
        /// </summary>
        protected string _restUrl = ConfigurationManager.AppSettings["RestUrl"];
        protected WebClient _client;
        /// <summary>
        /// 记录异常信息
        /// </summary>
        protected string _exceptionInfo;
        /// <summary>
        /// 记录异常信息
        /// </summary>
        public string ExceptionInfo
        {
            get
            {
                return _exceptionInfo;
            }
        }

        /// <summary>
        /// Sent unchanged as ValidateData in every request body.
        /// </summary>
        private string _validateData = "TBFW";
        protected Task<bool> _task;
        /// <summary>
        /// Sets up only the client; _task and _arguments stay unassigned.
        /// </summary>
        private Service_Base()
        {
            _client = new WebClient();
            _client.Headers["Content-Type"] = "application/json";
            _client.Encoding = Encoding.UTF8;
        }
        /// <summary>
        /// 获得task（第一次取时启动，调用前可先设置子类属性）
        /// </summary>
        /// <returns></returns>
        public Task<bool> GetTask()
        {
            // The lock keeps concurrent first callers from starting the task twice, since Start on
            // a task that is no longer Created throws.
            lock (_task)
            {
                if (_task.Status == TaskStatus.Created)
                {
                    _task.Start();
                }
            }
            return _task;
        }


        protected Dictionary<string, object> _arguments;
        public Service_Base(Dictionary<string, object> arguments)
        {
            _client = new WebClient();
            _client.Headers["Content-Type"] = "application/json";
            _client.Encoding = Encoding.UTF8;
            _arguments = arguments;

            // Created unstarted; Do runs only once GetTask starts it.
            _task = new Task<bool>(Do);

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

        protected Dictionary<string, object> GetUserArea(string interfaceName, string methodName, Dictionary<string, string> paras)
        {
            // No separator is inserted before interfaceName, so the RestUrl setting must end with
            // a slash.
            string url = _restUrl + interfaceName + "/" + methodName;
            return DoHttpPost(url, paras);
        }

        protected Dictionary<string, object> DoHttpPost(string url, Dictionary<string, string> paras)
        {
            try
            {
                var jsonData = new Dictionary<string, object>();
                jsonData.Add("ValidateData", _validateData);
                string currentTime = string.Empty;
                // Prefers the server's timestamp, fetched through a nested service task, and falls
                // back to local UTC milliseconds since the Unix epoch, e.g. 1.5 s after the epoch
                // gives "1500".
                var service = new Service_GetCurrentTimeStamp(new Dictionary<string, object>());
                if (service.GetTask().Result)
                {
                    currentTime = service.TimeStamp;
                }
                else
                {
                    currentTime = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
                }
                // Adds to the caller's dictionary, so passing the same dictionary again throws on
                // the duplicate key.
                paras.Add("RequestTimeStamp", currentTime);
                jsonData.Add("paras", paras);
                string jsonStr = JsonConvert.SerializeObject(jsonData);
                jsonStr = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(jsonStr), TripleDES.GetSK192());
                string returnJson = _client.UploadString(url, "POST", jsonStr);
                // The client is released after one post, so each instance makes a single request.
                _client.Dispose();
                _client = null;
                dynamic jsonmodel = JsonConvert.DeserializeObject<dynamic>(returnJson);
                // A Code of "0" means failure, and the program-level result is checked before the
                // business-level one.
                if (jsonmodel.ReturnInfo.Code == "0")
                {
                    _logger.Error("投标服务程序部分出错：" + jsonmodel.ReturnInfo.Description);
                    throw new Exception("投标服务程序部分出错：" + jsonmodel.ReturnInfo.Description);
                }
                if (jsonmodel.BusinessInfo.Code == "0")
                {
                    _logger.Error("投标服务业务出错：" + jsonmodel.BusinessInfo.Description);
                    throw new Exception("投标服务业务出错：" + jsonmodel.BusinessInfo.Description);
                }
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonmodel.UserArea.ToString());
            }
            catch (Exception ex)
            {
                // Also catches the exceptions thrown above, so the URL is logged with every
                // failure.
                _logger.Error("调用标桥服务" + url + "：", ex);
                throw ex;
            }
        }



        private static readonly ILog _logger = LogManager.GetLogger(typeof(Service_Base));

    }
}
