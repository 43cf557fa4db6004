// Stand-in for Alvorio.GlobalSoft.AlvorioKey_ForS5, the WhiteDog (S5) dongle runtime, a device that can't be had here.
// The runtime service answers as installed; every call that needs the dongle answers "no device present"
// with a non-zero error code, so the caller's check stays in force. No key is made.
using System.Collections.Generic;

namespace Alvorio.GlobalSoft
{
    public class AlvorioKey_ForS5
    {
        /// <summary>成功</summary>
        public const int OK = 0;
        /// <summary>未找到加密锁</summary>
        public const int NoDevice = 1;

        /// <summary>加密锁服务是否正常：0 正常</summary>
        public int IsS5ServiceOK()
        {
            return OK;
        }

        /// <summary>查找加密锁：0 找到，非 0 未找到</summary>
        public int GetSense4Key()
        {
            return NoDevice;
        }

        /// <summary>核对锁内地区模块：无锁时所有模块均未注册</summary>
        public void CheckKeyDq(List<SoftDQ> dqList)
        {
            foreach (SoftDQ dq in dqList)
            {
                dq.IsRegsvred = false;
            }
        }

        /// <summary>读取壳锁号和序列号</summary>
        public int GetNum(ref string dogNo, ref string serialNo)
        {
            return NoDevice;
        }

        /// <summary>读取单位名称</summary>
        public int GetDWName(ref string dwName)
        {
            return NoDevice;
        }

        /// <summary>读取 VIP 有效期</summary>
        public int IsBqVipOk(ref string startDate, ref string endDate, ref string msg)
        {
            msg = "未找到加密锁";
            return NoDevice;
        }
    }
}
