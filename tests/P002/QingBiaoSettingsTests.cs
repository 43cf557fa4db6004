using System.Collections.Generic;
using System.Linq;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLSenDog5;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Xunit;

namespace Tests.P002
{
    [Collection("P002")]
    public class QingBiaoSettingsTests
    {
        [Fact]
        public void InitQingBiao_LoadsAreaCheckItemsAndSqlFromQBSet()
        {
            ReturnInfo info = GlobalQingBiao.InitQingBiao();

            Assert.Equal("450100", GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode);
            Assert.Equal(".zbid", GlobalQingBiao.gSet.Instance.CurAreaInfo.FileFilter);
            if (SysManage.NetWorkStatus())
            {
                // 能 ping 通外网时停在 IP 查询（地址是隐藏字符串）：检查项与 Sql 不再加载
                Assert.False(info.isSuccess);
                Assert.Null(GlobalQingBiao.gSql.newCheckSql);
                return;
            }
            Assert.True(info.isSuccess);
            Assert.Contains(GlobalQingBiao.gSet.listDQCheckInfo, c => c.AreaCode == "450100" && c.listDQCheckInfoMx.Count == 3);
            Assert.Contains(GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlBsjc, s => s.Table == "ztbqb_bsjc");
            Assert.Contains(GlobalQingBiao.gSql.oldCheckSql.listNewCheckSqlTbtz, s => s.Type == "projectType");
        }

        [Fact]
        public void InitQBProInfo_TakesFlagsAndCodesFromTheChosenArea()
        {
            GlobalQingBiao.InitQingBiao();
            QingBiaoInfo area = new QingBiaoInfo { AreaCode = "450100", CityCode = "Z450100", XsdCode = "45", IsAnBiao = "1", IsBPHBJ = "0" };

            GlobalQingBiao.InitQBProInfo(area);
            GlobalQingBiao.gPro.IsTecCheck = true;
            GlobalQingBiao.InitQBSetInfo();

            Assert.True(GlobalQingBiao.gPro.IsAllowAnBiao);
            Assert.False(GlobalQingBiao.gPro.IsAllowBPHBj);
            Assert.Equal("Z450100", GlobalQingBiao.gPro.CityCode);
            Assert.Same(area, GlobalQingBiao.gInfo.CurQBInfo);
            // 切换地区：检测状态回到初始，检查项重新读取
            Assert.False(GlobalQingBiao.gPro.IsTecCheck);
            Assert.Single(GlobalQingBiao.gSet.listDQCheckInfo);
        }

        [Fact]
        public void InitQB_WithNoAreaChosenOrListed_LeavesTheAreaCodeEmpty()
        {
            // 离线时没有地区信息：三个窗口的关闭按钮都先调 InitQB
            foreach (List<QingBiaoInfo> listed in new[] { new List<QingBiaoInfo>(), null })
            {
                QingBiaoSettings.Init();
                GlobalQingBiao.gInfo.CurQBInfo = null;
                GlobalQingBiao.gInfo.listQingBiaoInfo = listed;

                GlobalQingBiao.InitQB();

                Assert.Equal("", GlobalQingBiao.gPro.AreaCode);
            }
        }

        [Fact]
        public void Sense5_WithoutDongle_GetDWNameReturnsItsErrorCode()
        {
            GlobalQingBiao.InitQingBiao();
            string dwName = "";

            uint code = Sense5.GetDWName(ref dwName);

            Assert.Equal(1u, code);
            Assert.Equal("", dwName);
        }

        [Fact]
        public void WebBrowserFeatures_SetTheRequestedEmulationMode()
        {
            new Alvorio.QB.ZLGLCommon.WebBrowserBiz().SetWebBrowserFeatures(10);

            string exe = System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            Assert.Equal(10000, Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", exe, null));
        }
    }
}
