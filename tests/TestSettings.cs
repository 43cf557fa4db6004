using System.Linq;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Xunit;

// The windows and the global QingBiao data are shared by the parts: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// 清标设置：能 ping 通外网时 InitQingBiao 停在 SysManage.GetIPAddress（地址是隐藏字符串），其后的检查项与 Sql
    /// 不再加载；这时从那一步之后接着加载，测试与本机能否联网无关
    /// </summary>
    internal static class QingBiaoSettings
    {
        public static void Init()
        {
            GlobalQingBiao.InitQingBiao();
            if (GlobalQingBiao.gSql.newCheckSql != null)
                return;
            Instance instance = GlobalQingBiao.gSet.Instance;
            GlobalQingBiao.InitQBSetInfo();
            GlobalQingBiao.gSet.Instance = instance;
            GlobalQingBiao.gSet.listLicenseID = DQCheckItemHelper.GetLicenseID();
            GlobalQingBiao.gSet.LicenseID = GlobalQingBiao.gSet.listLicenseID.FirstOrDefault();
            GlobalQingBiao.gSql.oldCheckSql = DQCheckSearchItemHelper.GetOldDQCheckSql();
            GlobalQingBiao.gSql.newCheckSql = DQCheckSearchItemHelper.GetNewDQCheckSql();
        }
    }
}
