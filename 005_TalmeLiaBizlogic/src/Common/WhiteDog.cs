/*
 * Reads and validates an encryption lock through the AlvorioKey field. Each constructor puts one
 * module ID and its dqbj value in DqList, taken either from app settings, with dqbj decrypted by
 * Trip3DES, or from arguments. ReadWhiteLock checks in order the service, key presence, module
 * registration, numbers, unit name and validity dates. It returns the first failure as a
 * WhiteDogInfo with a message, or a filled info.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalmeLia.Bizlogic.Common
{
    public class WhiteDog
    {
        private uint moduleID;
        private string dqbj;

        Alvorio.GlobalSoft.AlvorioKey_ForS5 AlvorioKey = new Alvorio.GlobalSoft.AlvorioKey_ForS5();
        List<Alvorio.GlobalSoft.SoftDQ> DqList = new List<Alvorio.GlobalSoft.SoftDQ>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public WhiteDog()
        {
            // Convert.ToUInt32 gives 0 when the ModuleID setting is missing and throws
            // FormatException when it is not a number.
            moduleID = Convert.ToUInt32(System.Configuration.ConfigurationManager.AppSettings["ModuleID"]);
            // The Dqbj setting is stored as Base64 ciphertext and decrypted with the fixed
            // passphrase of DecryptString4One.
            dqbj = new Trip3DES().DecryptString4One(System.Configuration.ConfigurationManager.AppSettings["Dqbj"]);

            DqList.Add(new Alvorio.GlobalSoft.SoftDQ(moduleID, dqbj,false));
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mID"></param>
        /// <param name="dq"></param>
        public WhiteDog(uint mID, string dq)
        {
            this.moduleID = mID;
            this.dqbj = dq;
            DqList.Add(new Alvorio.GlobalSoft.SoftDQ(moduleID, dqbj,false));
        }

        /// <summary>
        /// 读取加密锁
        /// </summary>
        /// <returns></returns>
        public TalmeLia.Bizlogic.Model.WhiteDogInfo ReadWhiteLock()
        {
            // Every lock call below treats 0 as success; each failure returns at once with
            // IfReadSuccess false, so later reads never run unless the earlier checks pass.
            TalmeLia.Bizlogic.Model.WhiteDogInfo info = new TalmeLia.Bizlogic.Model.WhiteDogInfo();
            //是否安装加密锁服务
            if (AlvorioKey.IsS5ServiceOK().ToString() != "0")
            {
                info.IfReadSuccess = false;
                info.ErrorMsg = "加密锁服务异常，请重新安装加密锁驱动！";
                return info;
            }
            //是否已插入加密锁
            if (AlvorioKey.GetSense4Key() != 0)
            {
                info.IfReadSuccess = false;
                info.ErrorMsg = "未找到加密锁，请插入加密锁！";
                return info;

            }
            //是否允许此模块
            AlvorioKey.CheckKeyDq(DqList);
            // First cannot throw here, since each constructor adds exactly one entry with
            // moduleID; the flag is read only after the list has gone through CheckKeyDq.
            if (!DqList.Where(o=>o.ModuleID==moduleID).First().IsRegsvred)
            {
                info.IfReadSuccess = false;
                info.ErrorMsg = "加密锁无法使用该省投标一体机，请联系外销员购买后激活使用！";
                return info;
            }

            //读取加密锁内壳锁和序列号
            string DogNo = "";
            string SerialNo = "";
            if (AlvorioKey.GetNum(ref DogNo, ref SerialNo) != 0)
            {
                info.IfReadSuccess = false;
                info.ErrorMsg = "读取加密锁内壳锁号、内置序列号失败！";
                return info;
            }
            //读取加密锁内单位信息
            string DWName = "";
            if (AlvorioKey.GetDWName(ref DWName) != 0)
            {
                info.IfReadSuccess = false;
                info.ErrorMsg = "读取加密锁内单位名称失败！";
                return info;
            }

            string DogStartDate = "";
            string DogEndDate = "";
            string Dogmsg = "";
            if (AlvorioKey.IsBqVipOk(ref DogStartDate, ref DogEndDate, ref Dogmsg) != 0)
            {
                info.IfReadSuccess = false;
                info.ErrorMsg = "读取加密锁内标桥VIP有效期信息失败:" + Dogmsg;
                return info;
            }

            // Only a fully successful read fills the info and copies three of its values into the
            // GlobalCache singleton.
            info.IfReadSuccess = true;
            info.DogNo = DogNo;
            info.SerialNo = SerialNo;
            info.DWName = DWName;
            info.DogStartDate = DogStartDate;
            info.DogEndDate = DogEndDate;


            //单例模式，保存缓存
            GlobalCache.Instance.SerialNo = info.DogNo;
            GlobalCache.Instance.DanWeiName = info.DWName;
            GlobalCache.Instance.DogEndDate = info.DogEndDate;
            return info;
        }
    }
}
