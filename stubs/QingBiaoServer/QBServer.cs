// Stand-in for the maker's QingBiao web services (a server that can't be had here), bound to 127.0.0.1.
// Both clients POST Base64 of 3DES over {"ValidateData":"TBFW","paras":{...}} and read the plain JSON reply
// {ReturnInfo:{Code,Description}, BusinessInfo:{Code,Description}, UserArea:{...}} (Code "0" = error / refused):
//   007 TalmeLia.QingBiao.Bizlogic (App.config RestUrl):     POST {RestUrl}tool/{method}, 3DES-CBC with the key/IV of
//       005's TripleDES; tool/getCurrentTimeStamp answers the bare millisecond timestamp.
//   002 Alvorio.QB (App.config QBServiceUrl):                POST {QBServiceUrl}{interface}/{method}, 3DES-ECB keyed as
//       002's Trip3DES.EncryptString4One.
// Accounts, prices, areas, questions and package versions come from {dataDir}/data.json; the packages are zips in
// {dataDir}/packages ({Name}.zip; an area's package area/{AreaCode}.zip, its version the area's DllVersion), sent as
// Base64. Billing always answers unpaid: charges are refused, point cards are not taken, balances read 0 unless a
// test sets one in-process with SetBalance (no request sets it).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QingBiaoServer
{
    public class QBServer
    {
        private HttpListener listener;
        private string dataDir;
        private readonly ConcurrentDictionary<string, string[]> balances = new ConcurrentDictionary<string, string[]>();
        private readonly ConcurrentDictionary<string, int> uses = new ConcurrentDictionary<string, int>();

        /// <summary>服务地址，如 http://127.0.0.1:8090/</summary>
        public string Url { get; private set; }

        // 下载方法 -> 工具包名（packages\{包名}.zip）
        private static readonly Dictionary<string, string> ToolPackages = new Dictionary<string, string>
        {
            { "downloadpingbiaoqingbiaodll", "Alvorio.PingBiao.QingBiao" }, { "downloadztbcoredll", "Alvorio.ZTB.Core" },
            { "downloadxsddll", "Alvorio.XSDCheckCore" }, { "downloadstringcaldll", "StringCal" },
            { "GetPingBiaoQingBiaoInfo", "Alvorio.PingBiao.QingBiao" }, { "GetZTBCoreInfo", "Alvorio.ZTB.Core" },
            { "GetXSDInfo", "Alvorio.XSDCheckCore" }, { "GetPingBiaoQingBiaoToolAnBiaoFileAndInfo", "DataService" }
        };
        // 007 应答中的键前缀：{前缀}Info / {前缀}Version
        private static readonly Dictionary<string, string> ToolKeys = new Dictionary<string, string>
        {
            { "downloadpingbiaoqingbiaodll", "PingBiaoQingBiao" }, { "downloadztbcoredll", "ZTBCore" },
            { "downloadxsddll", "XSD" }, { "downloadstringcaldll", "StringCal" }
        };

        public void Start(int port, string dataDir)
        {
            this.dataDir = dataDir;
            Url = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(Url);
            listener.Start();
            Thread thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch { }
        }

        /// <summary>仅供测试在进程内设置账户余额（无对应的服务方法）</summary>
        public void SetBalance(string userGuid, string userMoney, string qingBiaoMoney)
        {
            balances[userGuid] = new[] { userMoney, qingBiaoMoney };
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try { Handle(ctx); }
                    catch { ctx.Response.StatusCode = 500; }
                    finally { try { ctx.Response.Close(); } catch { } }
                });
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string[] seg = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
            if (seg.Length < 2)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            string iface = seg[seg.Length - 2], method = seg[seg.Length - 1];
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            if (iface == "tool" && method == "getCurrentTimeStamp")
            {
                Write(ctx, NowStamp());
                return;
            }
            JObject reply = new JObject
            {
                { "ReturnInfo", Info("1", "") }, { "BusinessInfo", Info("1", "") }, { "UserArea", new JObject() }
            };
            try
            {
                bool rest = iface == "tool";
                JObject request = JObject.Parse(rest ? Decrypt007(body) : Decrypt002(body));
                if ((string)request["ValidateData"] != "TBFW")
                {
                    throw new Exception("校验数据不正确");
                }
                Dictionary<string, string> p = request["paras"] == null || request["paras"].Type == JTokenType.Null
                    ? new Dictionary<string, string>() : request["paras"].ToObject<Dictionary<string, string>>();
                JObject data = JObject.Parse(File.ReadAllText(Path.Combine(dataDir, "data.json"), Encoding.UTF8));
                reply["UserArea"] = rest ? Tool(method, p, data) : Qb(iface + "/" + method, p, data);
            }
            catch (Refusal ex)
            {
                reply["BusinessInfo"] = Info("0", ex.Message);
            }
            catch (Exception ex)
            {
                reply["ReturnInfo"] = Info("0", ex.Message);
            }
            Write(ctx, reply.ToString(Formatting.None));
        }

        /// <summary>007 的 tool/{method}</summary>
        private JObject Tool(string method, Dictionary<string, string> p, JObject data)
        {
            switch (method)
            {
                case "userlogin":
                    JToken user = Login(data, Get(p, "LoginID"), Get(p, "Password"), "用户名或密码不正确");
                    return new JObject { { "UserGuid", user["UserGuid"] }, { "UserName", user["UserName"] }, { "HeadPicUrl", "" } };
                case "getusermoney":
                    string[] money = Balance(Get(p, "UserGuid"));
                    return new JObject { { "UserMoney", money[0] }, { "QingBiaoMoney", money[1] } };
                case "howmoney":
                    return new JObject { { "CostQingBiaoMoney", data["Prices"]["QingBiaoMoney"] }, { "CostAlvorioMoney", data["Prices"]["AlvorioMoney"] } };
                case "costqingbiaomoney":
                case "costvirtualmoney":
                    return new JObject { { "Result", "false" }, { "Message", "余额不足" } };
                case "pointcardrecharge":
                    throw new Refusal("点卡无效或已使用");
                case "getqingbiaousage":
                    return new JObject { { "Used", Used(Get(p, "UserGuid")) }, { "Remain", Remain(Get(p, "UserGuid")) } };
                case "useqingbiao":
                    uses.AddOrUpdate(Get(p, "UserGuid"), 1, (k, n) => n + 1);
                    return new JObject { { "Result", "true" } };
                case "question":
                    return new JObject { { "QuestionInfo", data["Questions"] } };
                case "initinfo":
                    return new JObject { { "QingBiaoInfo", data["Areas"] } };
                case "zbfileinfo":
                    return new JObject { { "ZBFileInfo", data["Areas"] } };
                case "getqingbiaodllversion":
                    JToken area = Area(data, Get(p, "AreaCode"));
                    return new JObject { { "Version", area == null ? "" : (string)area["DllVersion"] } };
                case "downloadqingbiaodll":
                    return new JObject { { "DllInfo", AreaPackage(data, Get(p, "AreaCode")) } };
                default:
                    if (!ToolKeys.ContainsKey(method))
                    {
                        throw new Exception("未知的服务方法 tool/" + method);
                    }
                    return Package(data, ToolPackages[method], ToolKeys[method] + "Info", ToolKeys[method] + "Version", Get(p, "WithOutCnt"));
            }
        }

        /// <summary>002 的 {interface}/{method}</summary>
        private JObject Qb(string name, Dictionary<string, string> p, JObject data)
        {
            switch (name)
            {
                case "0014/SP_UserQingBiaoLogin":
                    JToken user = Login(data, Get(p, "w_UserName"), Get(p, "w_passWord"), "用户名或密码不正确");
                    return new JObject { { "UserGuid", user["UserGuid"] }, { "UserName", user["UserName"] }, { "HeadPicUrl", "" } };
                case "Service_QingBiaoMoney/GetMoney":
                    string[] money = Balance(Get(p, "UserName"));
                    return new JObject { { "UserMoney", money[0] }, { "QingBiaoMoney", money[1] } };
                case "Service_Teckinfo/GetMoney":
                    return new JObject { { "QingBiaoMoney", data["Prices"]["QingBiaoMoney"] }, { "AlvorioMoney", data["Prices"]["AlvorioMoney"] } };
                case "WS_DataExchange/CostVirtualMoney":
                    return new JObject { { "success", "0" }, { "message", "余额不足" } };
                case "0014/SP_ActivePointCard7Old":
                    throw new Refusal("点卡无效或已使用");
                case "0014/SP_UserQingBiaoRemain":
                    return new JObject { { "w_pUsed", Used(Get(p, "w_UserGuid")) }, { "w_pRemain", Remain(Get(p, "w_UserGuid")) } };
                case "0014/SP_UseQingBiao":
                case "0014/SP_UseQBForTBYS":
                case "0014/SP_UseAnBiao":
                    uses.AddOrUpdate(Get(p, "UserGuid"), 1, (k, n) => n + 1);
                    return new JObject { { "Result", "1" } };
                case "0014/SP_QingBiaoQuestion":
                    return new JObject { { "RetData", data["Questions"] } };
                case "Service_TenderTeckInfo/GetQB":
                    return new JObject { { "TenderTeckInfo", data["Areas"] } };
                case "Service_Teckinfo/GetVersion":
                    return new JObject { { "Version", data["QBVersion"] } };
                case "BZB_WS/GetCurrentTimeStamp":
                    return new JObject { { "TimeStamp", NowStamp() } };
                case "BZB_WS/GetPingBiaoQingBiaoToolFileANDInfo":
                    return new JObject { { "DllInfos", AreaPackage(data, Get(p, "QB_UserID")) } };
                default:
                    string method = name.Substring(name.IndexOf('/') + 1);
                    if (!name.StartsWith("BZB_WS/") || !ToolPackages.ContainsKey(method))
                    {
                        throw new Exception("未知的服务方法 " + name);
                    }
                    return Package(data, ToolPackages[method], Get(p, "B_PackageName"), "Version", Get(p, "isWithOutCnt"));
            }
        }

        private static JToken Login(JObject data, string loginId, string password, string error)
        {
            JToken user = data["Accounts"].FirstOrDefault(a => (string)a["LoginID"] == loginId && (string)a["Password"] == password);
            if (user == null || string.IsNullOrEmpty(loginId))
            {
                throw new Refusal(error);
            }
            return user;
        }

        private string[] Balance(string userGuid)
        {
            string[] money;
            return balances.TryGetValue(userGuid, out money) ? money : new[] { "0", "0" };
        }

        private int Used(string userGuid)
        {
            int n;
            return uses.TryGetValue(userGuid, out n) ? n : 0;
        }

        /// <summary>剩余次数：清标币余额（未付费为 0）</summary>
        private int Remain(string userGuid)
        {
            int n;
            return int.TryParse(Balance(userGuid)[1], out n) ? n : 0;
        }

        private static JToken Area(JObject data, string areaCode)
        {
            return data["Areas"].FirstOrDefault(a => (string)a["AreaCode"] == areaCode);
        }

        /// <summary>地区包 packages\area\{AreaCode}.zip，作为 [{Base64}] 列表；没有时为空串</summary>
        private JToken AreaPackage(JObject data, string areaCode)
        {
            string file = Path.Combine(dataDir, "packages", "area", areaCode + ".zip");
            if (Area(data, areaCode) == null || areaCode.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(file))
            {
                return "";
            }
            return new JArray(new JObject { { "Base64", Convert.ToBase64String(File.ReadAllBytes(file)) } });
        }

        /// <summary>工具包：版本取自 data.json 的 Packages，包在 packages\{name}.zip；withOutCnt 有值时只给版本</summary>
        private JObject Package(JObject data, string name, string infoKey, string versionKey, string withOutCnt)
        {
            JObject result = new JObject();
            string file = Path.Combine(dataDir, "packages", name + ".zip");
            if (data["Packages"][name] == null || !File.Exists(file))
            {
                return result;
            }
            result[versionKey] = data["Packages"][name];
            result[infoKey] = string.IsNullOrEmpty(withOutCnt) ? Convert.ToBase64String(File.ReadAllBytes(file)) : "";
            return result;
        }

        private static string Get(Dictionary<string, string> p, string key)
        {
            string value;
            return p.TryGetValue(key, out value) && value != null ? value : "";
        }

        private static JObject Info(string code, string description)
        {
            return new JObject { { "Code", code }, { "Description", description } };
        }

        private static string NowStamp()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
        }

        private static void Write(HttpListenerContext ctx, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>同 005 TripleDES.DES3Decrypt(data, GetSK192())：3DES-CBC/PKCS7</summary>
        private static string Decrypt007(string body)
        {
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            {
                return Decrypt(des.CreateDecryptor(Encoding.UTF8.GetBytes("PLACEHOLDER_KEY_24_BYTES"), Encoding.UTF8.GetBytes("12345678")), body);
            }
        }

        /// <summary>同 002 Trip3DES.DecryptString4One：密钥为 MD5 十六进制串按 Base64 解出，3DES-ECB/PKCS7</summary>
        private static string Decrypt002(string body)
        {
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("Alvorio")).Select(b => b.ToString("X2")));
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider { Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
            {
                des.Key = Convert.FromBase64String(md5);
                return Decrypt(des.CreateDecryptor(), body);
            }
        }

        private static string Decrypt(ICryptoTransform ct, string body)
        {
            byte[] data = Convert.FromBase64String(body.Trim());
            return Encoding.UTF8.GetString(ct.TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>业务拒绝（BusinessInfo.Code = "0"）</summary>
        private class Refusal : Exception
        {
            public Refusal(string message) : base(message) { }
        }
    }
}
