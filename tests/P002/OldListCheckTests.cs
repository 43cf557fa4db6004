using System;
using System.IO;
using System.Reflection;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace Tests.P002
{
    [Collection("P002")]
    public class OldListCheckTests
    {
        /// <summary>
        /// 地区报表插件替身放到 QDDLL\450100\ 下（与程序目录中插件的位置相同）
        /// </summary>
        private static void InstallPlugin()
        {
            string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QDDLL", "450100", "Alvorio.CloudQB.QDReportPlugin.dll");
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
            {
                dir = dir.Parent;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(dir.FullName, "stubs", "Alvorio.CloudQB.QDReportPlugin", "bin", "Debug", "Alvorio.CloudQB.QDReportPlugin.dll"), target, true);
        }

        [Fact]
        public void OldQingDanPlug_ImportsThroughThePluginAndChecksBidItemsAgainstTheTender()
        {
            InstallPlugin();
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            string dir = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zb = ListCheckTests.WriteList(dir, "zb.xml", ListCheckTests.Item("0101", "平整场地", "0", "100"));
            string tb = ListCheckTests.WriteList(dir, "tb.xml", ListCheckTests.Item("0101", "平整场地", "12", "100"), ListCheckTests.Item("0199", "多出的项", "5", "1"));

            OldQingDanPlug plug = new OldQingDanPlug(null, null, null, null, Path.Combine(dir, "qb.db2"), "450100", zb, tb, "", "1", dir);
            // XSD检验需要隐藏字符串中的方法名与XSD代码：测试从其后开始
            typeof(OldQingDanPlug).GetField("_isZBNeedXsd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(plug, false);
            typeof(OldQingDanPlug).GetField("_isTBNeedXsd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(plug, false);
            Database db = (Database)typeof(OldQingDanPlug).GetField("db", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plug);

            Assert.Equal("1", plug.ImportZB()[0]);
            Assert.Equal("1", plug.ImportTB()[0]);
            Assert.True(plug.DoQingBiao());
            Assert.True(plug.GetOldQBQBResult(db, false));

            // 投标中有一项招标清单没有
            Assert.Single(GlobalQingBiao.gDate.DicQDDataErrors["PingBiao_Eval_QingDanAccordCheck"]);
            Assert.Equal(2, GlobalQingBiao.gDate.listQDTBQingDan.Count);
        }

        [Fact]
        public void OldQingDanPlug_StartQingBiao_FailsWhenTheImportStepThrows()
        {
            InstallPlugin();
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            // 没选地区时没有城市编码：清单版本查询抛出异常
            GlobalQingBiao.gPro.CityCode = null;
            string dir = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zb = ListCheckTests.WriteList(dir, "zb.xml", ListCheckTests.Item("0101", "平整场地", "0", "100"));
            string tb = ListCheckTests.WriteList(dir, "tb.xml", ListCheckTests.Item("0101", "平整场地", "12", "100"));

            OldQingDanPlug plug = new OldQingDanPlug(null, null, null, null, Path.Combine(dir, "qb.db2"), "450100", zb, tb, "", "1", dir);

            Assert.False(plug.StartQingBiao());
        }
    }
}
