using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.QB.QingBiaoEntity;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoService;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.QingBiao.Control.Common;
using Xunit;

namespace Tests.P011
{
    /// <summary>002 的清标服务（Service_* / BridgeInvokeHel / DownDllHelper）对服务替身</summary>
    [Collection("P011")]
    public class Services002Tests
    {
        private readonly QBServerFixture fx;

        public Services002Tests(QBServerFixture fx)
        {
            this.fx = fx;
            QingBiaoSettings.Init();
        }

        [Fact]
        public void Login_AcceptsTheConfiguredAccountAndRefusesAWrongPassword()
        {
            BridgeInvokeHel bridge = new BridgeInvokeHel();

            LoginEntity ok = bridge.Login("qbtest", "qbtest123", "127.0.0.1", "", "", "1.0.0.0", "");
            Service_Login wrong = new Service_Login(new Dictionary<string, object> { { "UserName", "qbtest" }, { "passWord", "nope" } });

            Assert.True(ok.IfLoginSuccess);
            Assert.Equal(QBServerFixture.UserGuid, ok.UserGuid);
            Assert.Equal("清标测试用户", ok.UserName);
            Assert.False(wrong.GetTask().Result);
            Assert.Equal("用户名或密码不正确", wrong.ExceptionInfo);
            Assert.Null(wrong.loginEntity.UserGuid);
        }

        [Fact]
        public void BalanceAndCost_BalanceIsZeroAndChargesAreRefused()
        {
            BridgeInvokeHel bridge = new BridgeInvokeHel();

            UserMoneyEntity money = bridge.GetUserMoney(QBServerFixture.UserGuid);
            CostMoneyEntity price = bridge.GetHowQingBiaoCoin(QBServerFixture.UserGuid, "1");

            Assert.Equal("0", money.UserMoney);
            Assert.Equal("0", money.QingBiaoMoney);
            Assert.Equal("1", price.CostQingBiaoMoney);
            Assert.Equal("10", price.CostAlvorioMoney);
            Assert.False(bridge.CostQingBiaoMoney(QBServerFixture.UserGuid, "1", "450100"));
            Assert.False(bridge.CostVirtualMoney(QBServerFixture.UserGuid, "1", "450100"));
        }

        [Fact]
        public void ReCharge_PointCardIsNotTaken()
        {
            Service_ReCharge recharge = new Service_ReCharge(new Dictionary<string, object> { { "pointCardNo", "PC-0001" }, { "userGuid", QBServerFixture.UserGuid } });

            Assert.False(recharge.GetTask().Result);
            Assert.Equal("充值出错!", recharge.ExceptionInfo);
            Assert.Equal(0, recharge.PointCardCnt);
        }

        [Fact]
        public void Usage_CountsTheUsesLoggedForTheUser()
        {
            string user = Guid.NewGuid().ToString();
            GlobalQingBiao.gUser.UserGuid = user;
            fx.Server.SetBalance(user, "0", "3");

            Assert.True(new BridgeInvokeHel().LogUseQingBiao(user, "450100", "1.0.0.1", "127.0.0.1", "", "", "1.0.0.0", "", "0"));
            Service_QingBiaoUsage usage = new Service_QingBiaoUsage();

            Assert.True(usage.GetTask().Result, usage.ExceptionInfo);
            Assert.Equal(1, usage.Used);
            Assert.Equal(3, usage.Remain);
        }

        [Fact]
        public void Questions_ComeFromTheDataFile()
        {
            List<QuestionInfo> questions = new BridgeInvokeHel().GetQuestionInfos(QBServerFixture.UserGuid);

            Assert.Single(questions);
        }

        [Fact]
        public void InitInfo_ReturnsTheAreaList()
        {
            Service_InitInfo init = new Service_InitInfo();

            Assert.True(init.GetTask().Result, init.ExceptionInfo);
            QingBiaoInfo area = Assert.Single(init.QingBiaoInfos);
            Assert.Equal("450100", area.AreaCode);
            Assert.Equal("1.0.0.1", area.DllVersion);
            Assert.Equal("ntbid", area.UnencryptedTBFileSuffix);
        }

        [Fact]
        public void VersionCheckAndDownload_UnpacksTheToolPackageIntoTheProgramFolder()
        {
            string unpacked = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P011_ZTBCore", "core.txt");
            if (File.Exists(unpacked)) File.Delete(unpacked);

            Assert.Equal("1.0.0.1", new BridgeInvokeHel().GetZtbcoreVersion());
            DownDllHelper.DownZTBCore();

            Assert.Equal("package P011_ZTBCore/core.txt", File.ReadAllText(unpacked));
        }

        [Fact]
        public void CheckThread_DownloadsThePackageOfItsAreaBeforeTheCheck()
        {
            // 地区列表：InitQingBiao 只在联网时取，且停在其前的 IP 查询（地址是隐藏字符串）：从取列表这一步开始
            Service_InitInfo init = new Service_InitInfo();
            Assert.True(init.GetTask().Result, init.ExceptionInfo);
            GlobalQingBiao.gInfo.listQingBiaoInfo = init.QingBiaoInfos;
            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QDDLL", "450100", "Alvorio.CloudQB.QDReportPlugin.dll");
            if (File.Exists(plugin)) File.Delete(plugin);

            // 没有清单文件：下载之后的清标不开始
            Assert.False(new MyThread("", "", "450100", null, null, null, null, null, null, "", "1").ThreadMain());

            Assert.True(File.Exists(plugin));
        }
    }
}
