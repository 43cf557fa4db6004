/*
 * Wraps a set of remote service calls in synchronous methods. Each method packs its arguments into
 * a dictionary of named parameters and passes it to a new service object. It then blocks on
 * GetTask().Result and either copies the result properties out or handles the failure. Failure
 * handling varies by method: most throw an Exception carrying ExceptionInfo, the two cost methods
 * log and return false, the usage-logging methods just return the bool, Login reports through
 * flags on the entity, and GetCurrentTimeStamp falls back to the local clock. No state is kept
 * between calls, because every method builds its own service object.
 */
using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoService;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Security.Cryptography;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.QB.QingBiaoEntity;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// The class has no fields, so one instance can serve any number of calls, and calls do not
    /// affect each other.
    /// </summary>
    public class BridgeInvokeHel
    {
        /// <summary>
        /// Both outcomes return a LoginEntity with IfLoginSuccess and ErrorMsg set, so callers
        /// check the flag instead of catching exceptions.
        /// </summary>
        public LoginEntity Login(string loginID, string Pwd, string IP, string IPAreaName, string OSVersion, string SoftWareVersion, string MAC)
        {
            LoginEntity loginEntity = new LoginEntity();

            // The hard disk serial number is always sent as an empty string, whatever the machine.
            Service_Login service_Login = new Service_Login(new Dictionary<string, object>()
            {
                {"UserName", loginID},
                {"passWord", Pwd},
                {"IP", IP},
                {"IPAreaName", IPAreaName},
                {"OSVersion", OSVersion},
                {"SoftWareVersion", SoftWareVersion},
                {"HardDiskSerialNumber", ""},
                {"MAC", MAC}
            });

            // Reading Result blocks the calling thread until the service task completes.
            if (service_Login.GetTask().Result)
            {
                // On success the object the service filled replaces the empty one created above,
                // so the caller receives all the fields the service populated.
                loginEntity = service_Login.loginEntity;
                loginEntity.IfLoginSuccess = true;
                // The error message is cleared so a successful result never carries leftover error
                // text.
                loginEntity.ErrorMsg = "";
            }
            else
            {
                loginEntity.IfLoginSuccess = false;
                // On failure only the flag and the service's error text are returned; the other
                // fields stay at the defaults of the new entity.
                loginEntity.ErrorMsg = service_Login.loginEntity.ErrorMsg;
            }

            return loginEntity;
        }

        /// <summary>
        /// The userGuid argument is sent under the key "UserName", not under a GUID-named key.
        /// </summary>
        public UserMoneyEntity GetUserMoney(string userGuid)
        {
            UserMoneyEntity userMoneyEntity = new UserMoneyEntity();

            Service_GetUserMoney service_GetUserMoney = new Service_GetUserMoney(new Dictionary<string, object>()
            {
                {"UserName", userGuid}
            });
            
            if (service_GetUserMoney.GetTask().Result)
            {
                userMoneyEntity.UserMoney = service_GetUserMoney.UserMoney;
                userMoneyEntity.QingBiaoMoney = service_GetUserMoney.QingBiaoMoney;
            }
            else
            {
                // The exception message is the service's ExceptionInfo, so callers must catch
                // Exception to handle a failed query.
                throw new Exception(service_GetUserMoney.ExceptionInfo);
            }


            return userMoneyEntity;
        }

        /// <summary>
        /// userGuid is sent as "UserName" and userType as "SegName"; on success both cost figures
        /// are copied into a new CostMoneyEntity.
        /// </summary>
        public CostMoneyEntity GetHowQingBiaoCoin(string userGuid, string userType)
        {
            CostMoneyEntity costMoneyEntity = new CostMoneyEntity();

            Service_GetHowQingBiaoCoin service_GetHowQingBiaoCoin = new Service_GetHowQingBiaoCoin(new Dictionary<string, object>()
            {
                {"UserName", userGuid},
                {"SegName", userType}
            });

            if (service_GetHowQingBiaoCoin.GetTask().Result)
            {
                costMoneyEntity.CostAlvorioMoney = service_GetHowQingBiaoCoin.CostAlvorioMoney;
                costMoneyEntity.CostQingBiaoMoney = service_GetHowQingBiaoCoin.CostQingBiaoMoney;
            }
            else
            {
                throw new Exception(service_GetHowQingBiaoCoin.ExceptionInfo);
            }

            return costMoneyEntity;
        }

        /// <summary>
        /// The argument names do not match the keys: userGuid goes to QB_UserID, userType to
        /// QB_Token, and areaCode to PingFenFileID. A failure is logged and returned as false
        /// rather than thrown.
        /// </summary>
        public bool CostVirtualMoney(string userGuid, string userType, string areaCode)
        {
            Service_CostVirtualMoney service_CostVirtualMoney = new Service_CostVirtualMoney(new Dictionary<string, object>()
            {
                { "QB_UserID", userGuid },
                { "QB_Token", userType },
                { "PingFenFileID", areaCode }
            });
            if (service_CostVirtualMoney.GetTask().Result == false)
            {
                // The log entry ends with a newline so that each failure sits on its own line in
                // the log file.
                Log.Write2LogFiles("BridgeInvokeHel CostVirtualMoney" + service_CostVirtualMoney.ExceptionInfo + Environment.NewLine);
                return false;
            }
            return true;
        }


        /// <summary>
        /// This follows the same pattern as CostVirtualMoney but calls a different service, and
        /// areaCode is sent as BuildTenderFileID instead of PingFenFileID.
        /// </summary>
        public bool CostQingBiaoMoney(string userGuid, string userType, string areaCode)
        {
            Service_CostQingBiaoCoin service_CostQingBiaoCoin = new Service_CostQingBiaoCoin(new Dictionary<string, object>()
            {
                {"QB_UserID", userGuid},
                {"QB_Token", userType},
                {"BuildTenderFileID", areaCode}
            });

            if (service_CostQingBiaoCoin.GetTask().Result == false)
            {
                Log.Write2LogFiles("BridgeInvokeHel CostQingBiaoMoney" + service_CostQingBiaoCoin.ExceptionInfo + Environment.NewLine);
                return false;
            }
            return true;
        }

        /// <summary>
        /// No parameters are sent; the empty dictionary only satisfies the service constructor.
        /// </summary>
        public List<QingBiaoInfo> GetInitInfo()
        {
            Service_InitInfo service_InitInfo = new Service_InitInfo(new Dictionary<string, object>()
            {
            });

            if (service_InitInfo.GetTask().Result)
            {
                return service_InitInfo.QingBiaoInfos;
            }
            else
            {
                throw new Exception(service_InitInfo.ExceptionInfo);
            }
        }

        /// <summary>
        /// This has the same shape as GetInitInfo but is backed by Service_InitInfo2, and it also
        /// returns that service's QingBiaoInfos list.
        /// </summary>
        public List<QingBiaoInfo> GetInitInfo2()
        {
            Service_InitInfo2 service_InitInfo = new Service_InitInfo2(new Dictionary<string, object>()
            {
            });

            if (service_InitInfo.GetTask().Result)
            {
                return service_InitInfo.QingBiaoInfos;
            }
            else
            {
                throw new Exception(service_InitInfo.ExceptionInfo);
            }
        }



        /// <summary>
        /// The areaCode argument is sent under the key QB_UserID.
        /// </summary>
        public List<DllInfo> DownQBDLL(string areaCode)
        {
            Service_DownQB service_DownQB = new Service_DownQB(new Dictionary<string, object>()
            {
                { "QB_UserID", areaCode }
            });

            if (service_DownQB.GetTask().Result)
            {
                return service_DownQB.DllInfos;
            }
            else
            {
                throw new Exception(service_DownQB.ExceptionInfo);
            }
        }

        /// <summary>
        /// The Get...Version and Get...Dll methods come in pairs over one service type. The Version
        /// method sets isWithOutCnt to "WithOutCnt" and reads a version property. The Dll method
        /// sets it to an empty string and reads the info property instead.
        /// </summary>
        public string GetPingBiaoQingBiaoVersion()
        {
            Service_DownPingBiaoQingBiao service_DownPingBiaoQingBiao = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>()
            {
            });
            // The flag is assigned after construction and before GetTask; within a pair, this
            // value and the property read afterwards are the only differences.
            service_DownPingBiaoQingBiao.isWithOutCnt = "WithOutCnt";
            if (service_DownPingBiaoQingBiao.GetTask().Result)
            {
                return service_DownPingBiaoQingBiao.PingBiaoQingBiaoVersion;
            }
            else
            {
                throw new Exception(service_DownPingBiaoQingBiao.ExceptionInfo);
            }
        }

        public string GetPingBiaoQingBiaoDll()
        {
            Service_DownPingBiaoQingBiao service_DownPingBiaoQingBiao = new Service_DownPingBiaoQingBiao(new Dictionary<string, object>()
            {
            });
            // An empty flag here, unlike the "WithOutCnt" in GetPingBiaoQingBiaoVersion, pairs
            // with reading PingBiaoQingBiaoInfo.
            service_DownPingBiaoQingBiao.isWithOutCnt = "";
            if (service_DownPingBiaoQingBiao.GetTask().Result)
            {
                return service_DownPingBiaoQingBiao.PingBiaoQingBiaoInfo;
            }
            else
            {
                throw new Exception(service_DownPingBiaoQingBiao.ExceptionInfo);
            }
        }

        /// <summary>
        /// This is the version half of the XSD pair and works the same way as
        /// GetPingBiaoQingBiaoVersion.
        /// </summary>
        public string GetXSDVersion()
        {
            Service_DownXSD service_DownXSD = new Service_DownXSD(new Dictionary<string, object>()
            {
            });
            service_DownXSD.isWithOutCnt = "WithOutCnt";
            if (service_DownXSD.GetTask().Result)
            {
                return service_DownXSD.XSDVersion;
            }
            else
            {
                throw new Exception(service_DownXSD.ExceptionInfo);
            }
        }

        /// <summary>
        /// This is the content half of the XSD pair; it returns XSDInfo after setting an empty
        /// flag.
        /// </summary>
        public string GetXSDDll()
        {
            Service_DownXSD service_DownXSD = new Service_DownXSD(new Dictionary<string, object>()
            {
            });
            service_DownXSD.isWithOutCnt = "";
            if (service_DownXSD.GetTask().Result)
            {
                return service_DownXSD.XSDInfo;
            }
            else
            {
                throw new Exception(service_DownXSD.ExceptionInfo);
            }
        }

        /// <summary>
        /// This is the version half of the ZTBCore pair; it returns ZTBCoreVersion.
        /// </summary>
        public string GetZtbcoreVersion()
        {
            Service_DownZTBCore service_DownZTBCore = new Service_DownZTBCore(new Dictionary<string, object>()
            {
            });
            service_DownZTBCore.isWithOutCnt = "WithOutCnt"; 
            if (service_DownZTBCore.GetTask().Result)
            {
                return service_DownZTBCore.ZTBCoreVersion;
            }
            else
            {
                throw new Exception(service_DownZTBCore.ExceptionInfo);
            }
        }

        /// <summary>
        /// This is the content half of the ZTBCore pair; it returns ZTBCoreInfo.
        /// </summary>
        public string GetZtbcoreDll()
        {
            Service_DownZTBCore service_DownZTBCore = new Service_DownZTBCore(new Dictionary<string, object>()
            {
            });

            service_DownZTBCore.isWithOutCnt = "";
            if (service_DownZTBCore.GetTask().Result)
            {
                return service_DownZTBCore.ZTBCoreInfo;
            }
            else
            {
                throw new Exception(service_DownZTBCore.ExceptionInfo);
            }
        }

        /// <summary>
        /// This is the only method here that never reports a service failure; it always returns
        /// some timestamp string.
        /// </summary>
        public string GetCurrentTimeStamp()
        {
            string result = "";

            Service_GetCurrentTimeStamp service_GetCurrentTimeStamp = new Service_GetCurrentTimeStamp(new Dictionary<string, object>()
            {
            });

            if (service_GetCurrentTimeStamp.GetTask().Result)
            {
                result = service_GetCurrentTimeStamp.TimeStamp;
            }
            else
            {
                //获取失败 再使用本地时间
                TimeSpan ts = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                // The fallback counts milliseconds since the Unix epoch in UTC, so the local time
                // zone does not change it. For example, 1.5 seconds after the epoch gives
                // TotalMilliseconds 1500 and the string "1500". Convert.ToInt64 rounds a
                // fractional value to the nearest integer, with halves going to the even
                // neighbour.
                long TimeStamp = Convert.ToInt64(ts.TotalMilliseconds);
                result = TimeStamp.ToString();
            }

            return result;
        }

        /// <summary>
        /// The userGuid argument is sent under the key "AnswerGuid".
        /// </summary>
        public List<QuestionInfo> GetQuestionInfos(string userGuid)
        {
            Service_Question service_Question = new Service_Question(new Dictionary<string, object>()
            {
                {"AnswerGuid", userGuid}
            });
            bool resule = service_Question.GetTask().Result;
            if (resule)
            {
                return service_Question.QuestionInfos;
            }
            else
            {
                throw new Exception(service_Question.ExceptionInfo);
            }


        }


        /// <summary>
        /// ProjectGuid and BulletinGuid are always sent empty. The service result is returned as
        /// is, and ExceptionInfo is neither read nor logged on failure.
        /// </summary>
        public bool LogUseQingBiao(string userGuid, string areaCode, string dllVersion, string ip, string ipAreaName, string osVersion, string softWareVersion, string mac,string isAdvance)
        {

            Service_UseQingBiao service_UseQingBiao = new Service_UseQingBiao(new Dictionary<string, object>()
            {
                { "UserGuid",userGuid},
                { "ProjectGuid","" },
                { "BulletinGuid","" },
                { "AreaCode",areaCode},
                { "DLLVersion", dllVersion},
                { "IP",ip},
                { "IPAreaName",ipAreaName},
                { "OSVersion",osVersion},
                { "SoftWareVersion",softWareVersion},
                { "IsAdvance",isAdvance},
                { "MAC",mac}
            });
            bool resule = service_UseQingBiao.GetTask().Result;
            return resule;

        }

        /// <summary>
        /// ProjectSeq is taken from the AreaCode of the shared ZTBIntelligentEvaluationGlobalCache
        /// instance at call time, not from an argument. ProjectType is a fixed literal.
        /// </summary>
        public bool LogUseTBPriceCalc(string dllVersion)
        {

            Service_UseQBForTBYS service_UseTBPriceCalc = new Service_UseQBForTBYS(new Dictionary<string, object>()
            {
               { "ProjectGuid", ""},
                { "BulletinGuid","" },
                { "ProjectSeq",ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode},
                { "DLLVersion", dllVersion},
                        { "ProjectType","工程建设"},

            });
            bool resule = service_UseTBPriceCalc.GetTask().Result;
            return resule;

        }

         /// <summary>
         /// UserGuid is always sent empty, and the result is returned without any logging or
         /// exception.
         /// </summary>
         public bool LogUseAnBiao(string areaCode, string dllVersion, string anBioaDllVersion, string projectType, string useType)
         {

             Service_UseAnBiao service_UseAnBiao = new Service_UseAnBiao(new Dictionary<string, object>()
            {
                { "UserGuid","" },
                { "DLLVersion", dllVersion},
                { "AnBiaoDLLVersion",anBioaDllVersion},
                { "AreaCode",areaCode},
                { "ProjectType",projectType},
                { "UseType",useType}
            });
             bool resule = service_UseAnBiao.GetTask().Result;
             return resule;

         }



    }
}
