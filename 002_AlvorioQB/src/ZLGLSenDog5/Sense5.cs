/*
 * Finds hardware license keys through the SlmRuntime native API, keeps those that carry any of the
 * license IDs named in the configuration, and answers later questions from that cached set.
 * GetSense5Key must run first: it clears and refills the static Sense5Keys list, which
 * IsRegsvredZY, GetNum and GetDWName then read. Every session is opened by EPslm_init with a
 * password built by InitPin and StringToHex. The native calls return JSON text through pointers,
 * and that text is freed with EPslm_free after parsing. EnumKey and DownLoadD2c work without the
 * cached list.
 */
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZZJDB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Alvorio.QB.ZLGLSenDog5
{
    public class Sense5
    {
        /// <summary>
        /// One key accepted by GetSense5Key: identity fields taken from the device JSON plus the
        /// license IDs found on it; as filled there, KeyGuid holds the SN value and KeyShellnum the
        /// Module GUID.
        /// </summary>
        class SENSE5_Key
        {
            public SENSE5_Key()
            {
            }

            /// <summary>
            /// 加密狗GUID
            /// </summary>
            public string KeyGuid
            {
                get;
                set;
            }

            /// <summary>
            /// 加密狗编号
            /// </summary>
            public byte[] KeyNum
            {
                get;
                set;
            }
            /// <summary>
            /// 加密狗编号
            /// </summary>
            public string KeyShellnum
            {
                get;
                set;
            }

            /// <summary>
            /// 授权ID列表
            /// </summary>
            public List<uint> lstLicenseID
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Shared cache of accepted keys; it stays empty until GetSense5Key runs, and it is
        /// replaced on each call.
        /// </summary>
        static List<SENSE5_Key> Sense5Keys;
        static string strUser_Pin;
        /// <summary>
        /// Runs once before the first use of the class, so the configured license IDs are read a
        /// single time; lstZlglLicenseID is public and can still be reassigned later.
        /// </summary>
        static Sense5()
        {
            lstZlglLicenseID = GetLicenseID();
            Sense5Keys = new List<SENSE5_Key>();
            strUser_Pin = "Abc-123-Abc";
        }

        /// <summary>
        /// Native Triple-DES routine; InitPin calls it with encrypt set to 0, over a 32-byte
        /// buffer.
        /// </summary>
        [DllImport("crypt.dll")]
        private static extern uint TDES(byte[] key, int encrypt, byte[] output, byte[] input, int inputLen); //解密

        /// <summary>
        /// 从配置文件中获取智立购加密狗需要搜索的授权ID
        /// </summary>
        /// <returns></returns>
        private static List<uint> GetLicenseID()
        {
            // Adds each non-empty service code of the four settings in order; Convert.ToUInt32
            // throws on non-numeric or out-of-range text. A null LicenseID section yields an empty
            // list, which makes GetSense5Key accept every device.
            List<uint> _lstlicenseid = new List<uint>();
            if (GlobalQingBiao.gSet.LicenseID != null)
            {
                if (!string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode))
                {
                    _lstlicenseid.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.QingBiaoServiceCode));
                }
                if (!string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode))
                {
                    _lstlicenseid.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.AnBiaoServiceCode));
                }
                if (!string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode))
                {
                    _lstlicenseid.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ChengXiKuServiceCode));
                }
                if (!string.IsNullOrEmpty(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode))
                {
                    _lstlicenseid.Add(Convert.ToUInt32(GlobalQingBiao.gSet.LicenseID.ZaoJiaServiceCode));
                }
            }
            return _lstlicenseid;
        }

        /// <summary>
        /// 对用户给出的PIN进行初步加工
        /// </summary>
        /// <param name="strPIN"></param>
        /// <returns></returns>
        private static string InitPin(object strPin)
        {
            // The decoded PIN needs at least 32 bytes, because the loops read bytes 0..31 and the
            // last 16 bytes.
            byte[] pszPIN = Convert.FromBase64String((string)strPin);
            byte[] K = new byte[16];
            byte[] runtimeKey = new byte[32];
            byte[] output = new byte[32];
            for (int i = 0; i < 16; i++)
            {
                // K is the first 16 bytes XORed with the last 16, e.g. byte 0 = 0x10 and byte
                // len-16 = 0x01 give K[0] = 0x11.
                K[i] = (byte)(pszPIN[pszPIN.Length - 16 + i] ^ pszPIN[i]);
            }

            for (int i = 0; i < runtimeKey.Length; i++)
            {
                // Subtraction binds tighter than XOR, so this is (pszPIN[i] - i) ^ K[i % 16]; e.g.
                // pszPIN[1] = 0x05 and K[1] = 0x03 give 0x04 ^ 0x03 = 0x07.
                runtimeKey[i] = (byte)(pszPIN[i] - i ^ K[i % 16]);
            }

            int count = runtimeKey.Length;
            TDES(K, 0, output, runtimeKey, count);

            // The decrypted bytes are read as text that callers hand to StringToHex, so they are
            // expected to be hex characters.
            return Encoding.Default.GetString(output);
        }

        /// <summary>
        ///  检查加密锁服务是否正常启动
        /// </summary>
        /// <returns></returns>
        public static uint IsS5ServiceOK()
        {
            // Returns the raw EPslm_init status, 0 meaning the runtime accepted the
            // initialisation.
            uint result = 0;
            ST_INIT_PARAM p_param = new ST_INIT_PARAM();
            p_param.version = 2;
            p_param.password = StringToHex(InitPin(strUser_Pin));
            result = SlmRuntime.EPslm_init(ref p_param);
            return result;
        }

        /// <summary>
        /// 获取加密锁中的密钥
        /// </summary>
        /// <param name="pfn"></param>
        /// <returns>0.成功
        ///          1.加密锁服务未安装或未启动
        ///          2.未插入加密锁
        ///          3.枚举授权ID错误
        ///          4.没有找到有效授权ID</returns>
        public static int GetSense5Key(callback pfn)
        {
            uint ret = 0;
            Sense5Keys.Clear();
            ST_INIT_PARAM p_param = new ST_INIT_PARAM();
            // The callback is registered, with flag 1, only when one is supplied.
            if (pfn != null)
            {
                p_param.pfn = pfn;
                p_param.flag = 1;
            }
            p_param.version = 2;
            p_param.password = StringToHex(InitPin(strUser_Pin));
            ret = SlmRuntime.EPslm_init(ref p_param);
            // Each native failure maps to a fixed code (1 init, 2 device enumeration, 3 license
            // enumeration) instead of the native error.
            if (ret != 0) //1
            {
                return 1;
            }
            IntPtr p_cfg = IntPtr.Zero;
            ret = SlmRuntime.EPslm_enum_device(ref p_cfg); //2    
            if (ret != 0)
            {
                return 2;
            }
            // The device list is a JSON array; each element is passed back as JSON text to
            // enumerate that device's license IDs.
            JArray devices = (JArray)JsonConvert.DeserializeObject(Marshal.PtrToStringAnsi(p_cfg));
            for (int i = 0; i < devices.Count; i++)
            {
                IntPtr p = IntPtr.Zero;
                ret = SlmRuntime.EPslm_enum_license_id(devices[i].ToString(), ref p); //3
                if (ret != 0)
                {
                    return 3;
                }
                List<uint> lstLicenseID = GetLicenseIDlist(Marshal.PtrToStringAnsi(p));
                // A device is skipped only when none of the configured IDs is on it; e.g.
                // configured {101,102} against a key with {102,300} gives a count of 1, not 2, so
                // the key is kept. An empty configured list keeps every device.
                if (lstZlglLicenseID.Count > 0)
                {
                    int unContantCnt = 0;
                    lstZlglLicenseID.ForEach(
                        delegate(uint rv)
                        {
                            if (!lstLicenseID.Contains(rv))
                            {
                                unContantCnt++;
                            }
                        }
                    );

                    //该锁不含任何需要的授权ID
                    if (unContantCnt == lstZlglLicenseID.Count)
                    {
                        SlmRuntime.EPslm_free(p);
                        continue;
                    }
                }

                string strShellnum = devices[i].SelectToken("SN").ToString();
                string strGuid = devices[i].SelectToken("Module").SelectToken("GUID").ToString();

                SENSE5_Key key = new SENSE5_Key();
                key.KeyGuid = strShellnum;
                key.KeyShellnum = strGuid;
                // KeyNum, the hex-decoded SN, is the serial later passed to LogInKey to pick this
                // device.
                key.KeyNum = StringToHex(strShellnum);
                key.lstLicenseID = lstLicenseID;
                Sense5Keys.Add(key);
                SlmRuntime.EPslm_free(p);
            }
            SlmRuntime.EPslm_free(p_cfg);
            // Code 4 means enumeration succeeded but no device was kept.
            if (Sense5Keys.Count <= 0)
            {
                return 4;
            }
            return 0;
        }

        //判断LicID对应的产品是否注册
        public static uint IsRegsvredZY(uint LicID)
        {
            // Returns 1 when no key is cached and 2 when no cached key lists LicID; otherwise the
            // login status from the first key listing it, which replaces the preset 1.
            uint ret = 0;
            if (Sense5Keys.Count <= 0)
            {
                return 1;
            }
            foreach (var item in Sense5Keys)
            {
                if (item.lstLicenseID.Contains(LicID))
                {
                    ret = 1;
                    LogInKey(LicID, item.KeyNum, ref ret);
                    return ret;
                }
            }
            return 2;
        }

        /// <summary>
        /// 将HEX字符串转为byte[]
        /// </summary>
        /// <param name="HexString"></param>
        /// <returns></returns>
        private static byte[] StringToHex(object HexString)
        {
            // Two hex characters become one byte, so "0A1F" gives {0x0A, 0x1F}; an odd trailing
            // character is dropped, and non-hex text makes Convert.ToByte throw.
            byte[] retA = new byte[((string)HexString).Length / 2];
            for (int i = 0; i < retA.Length; i++)
            {
                retA[i] = Convert.ToByte(((string)HexString).Substring(i * 2, 2), 16);
            }
            return retA;
        }

        /// <summary>
        /// 通过PtrToStringAnsi()获取的授权ID列表字符串转为List<uint>
        /// </summary>
        /// <param name="strLicenseID"></param>
        /// <returns></returns>
        private static List<uint> GetLicenseIDlist(object strLicenseID)
        {
            // Drops the first and last characters (the array brackets) and splits on commas, so
            // "[1,2]" gives {1,2}; for "[]" the single empty piece makes uint.Parse throw.
            List<uint> lstLicenseID = new List<uint>();
            foreach (var item in ((string)strLicenseID).Substring(1, ((string)strLicenseID).Length - 2).Split(','))
            {
                lstLicenseID.Add(uint.Parse(item));
            }
            return lstLicenseID;
        }

        /// <summary>
        /// 登录加密锁获取注册状态
        /// </summary>
        /// <param name="license_id"></param>
        /// <param name="sn">对应加密锁的特征码</param>
        /// <param name="rv"></param>
        /// <returns></returns>
        private static uint LogInKey(uint license_id, object sn, ref uint rv)
        {
            ST_LOGIN_PARAM login_param = new ST_LOGIN_PARAM();
            // The structure size is filled in before the call; the mode and flag values are fixed
            // for every login here.
            login_param.size = (uint)Marshal.SizeOf(login_param);
            login_param.license_id = license_id;
            login_param.login_mode = 1;
            login_param.login_flag = 8;
            login_param.sn = (byte[])sn;
            uint login_handle = 0;
            IntPtr result = IntPtr.Zero;
            // The login status goes back through rv and the session handle is the return value; no
            // result buffer is passed.
            rv = SlmRuntime.EPslm_login(ref login_param, INFO_FORMAT_TYPE.STRUCT, ref login_handle, result);
            return login_handle;
        }

        /// <summary>
        /// 获取加密锁的外壳号及锁ID
        /// </summary>
        /// <param name="strShellnum"></param>
        /// <param name="strLoclId"></param>
        /// <returns></returns>
        public static uint GetNum(ref string strShellnum, ref string strLoclId)
        {
            // Only the first cached key is reported; 1 means GetSense5Key has found no key.
            if (Sense5Keys.Count != 0)
            {
                strShellnum = Sense5Keys[0].KeyShellnum;
                strLoclId = Sense5Keys[0].KeyGuid;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 下载D2C文件
        /// </summary>
        /// <param name="SN"></param>
        /// <param name="D2cFile"></param>
        /// <returns>0.成功
        ///          其他.升级失败返回的错误码</returns>
        public static uint DownLoadD2c(string SN, string D2cFile)
        {
            IntPtr view_info = IntPtr.Zero;
            JArray dev_infos = null;

            //下载
            SlmRuntime.EPslm_update_ex(StringToHex(SN), D2cFile, ref view_info);
            // The status of EPslm_update_ex is not checked; the outcome is read from the JSON
            // array it writes.
            dev_infos = (JArray)JsonConvert.DeserializeObject(Marshal.PtrToStringAnsi(view_info));

            //检查每一项的升级结果
            for (int i = 0; i < dev_infos.Count; i++)
            {
                string code = dev_infos[i].SelectToken("RESULT_TOKEN").ToString();
                // The first entry whose result is not the success string ends the loop, and its
                // text is parsed as the error code; non-numeric text makes uint.Parse throw. The
                // buffer is freed on both exit paths.
                if (code != "SUCCESS_VALUE")
                {
                    SlmRuntime.EPslm_free(view_info);
                    return uint.Parse(code);
                }
            }
            SlmRuntime.EPslm_free(view_info);
            return 0;
        }

        /// <summary>
        /// 需要搜索的授权ID
        /// </summary>
        public static List<uint> lstZlglLicenseID;

        /// <summary>
        /// 搜索所有版本的加密锁
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> EnumKey()
        {
            // Lists every device whatever its licenses and does not touch Sense5Keys; an init or
            // enumeration failure returns an empty dictionary.
            Dictionary<string, string> dicKey = new Dictionary<string, string>();
            ST_INIT_PARAM p_param = new ST_INIT_PARAM();
            p_param.password = StringToHex(InitPin(strUser_Pin));
            p_param.version = 2;
            if (SlmRuntime.EPslm_init(ref p_param) != 0)
            {
                return dicKey;
            }
           
            IntPtr view_info = IntPtr.Zero;
            //枚举设备信息
            if (SlmRuntime.EPslm_enum_device(ref view_info) != 0)
            {
                return dicKey;
            }

            JArray dev_infos = (JArray)JsonConvert.DeserializeObject(Marshal.PtrToStringAnsi(view_info));
            for (int i = 0; i < dev_infos.Count; i++)
            {
                string strShellnum = dev_infos[i].SelectToken("SN").ToString();
                string strGuid = dev_infos[i].SelectToken("Module").SelectToken("GUID").ToString();
                // Maps GUID to SN; Dictionary.Add throws if two devices report the same GUID.
                dicKey.Add(strGuid, strShellnum);
            }
            SlmRuntime.EPslm_free(view_info);
            return dicKey;
        }

        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <param name="IsCut1Day">加密狗上的时间是否需要减一天，比如服务端的过期时间是2023-01-02,加密狗上的时间就是2023-01-01</param>
        /// <returns></returns>
        private static string GetTime(object timeStamp, bool IsCut1Day = false)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//获取时间戳
            // The timestamp is in seconds; appending seven zeros multiplies by 10^7, turning
            // seconds into 100-ns ticks, e.g. "86400" becomes 864000000000 ticks, one day past the
            // epoch.
            long lTime = long.Parse((string)timeStamp + "0000000");
            if (IsCut1Day)
            {
                lTime -= TimeSpan.TicksPerDay;
            }
            TimeSpan toNow = new TimeSpan(lTime);
            // The epoch was converted to local time first, and the date is formatted in the
            // current culture's short form.
            return dateTimeStart.Add(toNow).ToShortDateString();//得到时间
        }

        /// <summary>
        /// 获取单位名称
        /// </summary>
        /// <param name="Dwmc"></param>
        /// <returns></returns>
        public static uint GetDWName(ref string Dwmc)
        {            
            uint L_code = 0, mem_size = 0;
            byte[] buff = new byte[100];
            List<SENSE5_Key> tempLstKey = Sense5Keys;
            if (tempLstKey.Count == 0)
            {
                return 1;
            }
            SENSE5_Key key = tempLstKey[0];

            // Logs into the first cached key with license ID 0; a failed login returns the native
            // status unchanged.
            uint handle = LogInKey(0,key.KeyNum, ref L_code);
            if (L_code != 0)
            {
                return L_code;
            }
            L_code = SlmRuntime.EPslm_user_data_getsize(handle, LIC_USER_DATA_TYPE.ROM, ref mem_size);
            if (L_code != 0)
            {
                SlmRuntime.EPslm_logout(handle);
                return L_code;
            }
            // An empty ROM returns 4 and one shorter than the 100 bytes read returns 2; a failed
            // read returns 3, and every path after a successful login logs out.
            if (mem_size == 0)
            {
                SlmRuntime.EPslm_logout(handle);
                return 4;
            }
            if (mem_size < 100)
            {
                SlmRuntime.EPslm_logout(handle);
                return 2;
            }
            L_code = SlmRuntime.EPslm_user_data_read(handle, LIC_USER_DATA_TYPE.ROM, buff, 0, 100);
            if (L_code != 0)
            {
                SlmRuntime.EPslm_logout(handle);
                return 3;
            }
            // new char[1] is a single NUL character, so trailing padding zeros are trimmed from
            // the 100-byte name.
            Dwmc = Encoding.Default.GetString(buff).Trim(new char[1]);
            SlmRuntime.EPslm_logout(handle);
            return 0;
        }
    }
}
