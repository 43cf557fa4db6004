using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;

namespace Alvorio.QB.QingBiaoBizlogic.CommonHelp
{
    /// <summary>
    /// 导出Excel时按本次清标的内容决定输出哪些表
    /// </summary>
    public static class CommondHelper
    {
        /// <summary>本地区有检查项（地区检查）</summary>
        public static bool XXCJ_Dqjc()
        {
            return GlobalQingBiao.gSet != null && GlobalQingBiao.gSet.showDQCheckInfo != null && GlobalQingBiao.gSet.showDQCheckInfo.Count > 0;
        }

        /// <summary>允许爆破文件功能（成本测算及限价响应表）</summary>
        public static bool XXCJ_Bfhbj()
        {
            return GlobalQingBiao.gPro != null && GlobalQingBiao.gPro.IsAllowBPHBj;
        }

        /// <summary>已导入控制价（控制价比较各表）</summary>
        public static bool XXCJ_ZdgsMany()
        {
            return GlobalQingBiao.gPro != null && GlobalQingBiao.gPro.IsKzj;
        }

        /// <summary>允许暗标功能（暗标格式审查）</summary>
        public static bool XXCJ_Abyh()
        {
            return GlobalQingBiao.gPro != null && GlobalQingBiao.gPro.IsAllowAnBiao;
        }

        /// <summary>有清单复核修改痕迹记录（按“操作类别”等列存放）</summary>
        public static bool XXCJ_Qdfhxjc()
        {
            return GlobalQingBiao.gDate != null && GlobalQingBiao.gDate.DicQDDataErrors.ContainsKey("操作类别");
        }

        /// <summary>广东地区</summary>
        public static bool IsGuangDongQinR()
        {
            return AreaCodeHelper.GetApplicationAreaProvinceCode() == "440000";
        }
    }
}
