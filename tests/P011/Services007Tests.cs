using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using TalmeLia.Bizlogic.Common;
using TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr;
using TalmeLia.QingBiao.Bizlogic.QingBiaoService;
using Xunit;

namespace Tests.P011
{
    /// <summary>007 的 REST 服务（tool/*，3DES 加密请求）与 DownDllHelper 对服务替身</summary>
    [Collection("P011")]
    public class Services007Tests
    {
        private readonly QBServerFixture fx;

        public Services007Tests(QBServerFixture fx)
        {
            this.fx = fx;
        }

        private static Dictionary<string, object> Args(params string[] kv)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            for (int i = 0; i < kv.Length; i += 2) args.Add(kv[i], kv[i + 1]);
            return args;
        }

        [Fact]
        public void Login_AcceptsTheConfiguredAccountAndRefusesAWrongPassword()
        {
            Service_Login ok = new Service_Login(Args("LoginID", "qbtest", "Password", "qbtest123"));
            Assert.True(ok.GetTask().Result, ok.ExceptionInfo);
            Assert.Equal(QBServerFixture.UserGuid, GlobalCache.Instance.UserGuid);
            Assert.Equal("清标测试用户", GlobalCache.Instance.UserName);

            Service_Login wrong = new Service_Login(Args("LoginID", "qbtest", "Password", "nope"));
            Assert.False(wrong.GetTask().Result);
            Assert.Equal("用户名或密码不正确", wrong.ExceptionInfo);
        }

        [Fact]
        public void BalanceAndCost_BalanceIsZeroAndChargesAreRefused()
        {
            Service_GetUserMoney money = new Service_GetUserMoney(Args("UserGuid", QBServerFixture.UserGuid));
            Service_GetHowQingBiaoCoin price = new Service_GetHowQingBiaoCoin(Args("UserGuid", QBServerFixture.UserGuid, "UseType", "1"));

            Assert.True(money.GetTask().Result, money.ExceptionInfo);
            Assert.Equal("0", money.UserMoney);
            Assert.Equal("0", money.QingBiaoMoney);
            Assert.True(price.GetTask().Result, price.ExceptionInfo);
            Assert.Equal("1", price.CostQingBiaoMoney);
            Assert.Equal("10", price.CostAlvorioMoney);
            Assert.False(new Service_CostQingBiaoCoin(Args("UserGuid", QBServerFixture.UserGuid, "UseType", "1", "AreaCode", "450100")).GetTask().Result);
            Assert.False(new Service_CostVirtualMoney(Args("UserGuid", QBServerFixture.UserGuid, "UseType", "1", "AreaCode", "450100")).GetTask().Result);
        }

        [Fact]
        public void ReCharge_PointCardIsNotTaken()
        {
            Service_ReCharge recharge = new Service_ReCharge(Args("UserGuid", QBServerFixture.UserGuid, "PointCardNo", "PC-0001"));

            Assert.False(recharge.GetTask().Result);
            Assert.Contains("投标服务业务出错：点卡无效或已使用", recharge.ExceptionInfo);
        }

        [Fact]
        public void Usage_CountsTheUsesLoggedForTheUser()
        {
            GlobalCache.Instance.UserGuid = Guid.NewGuid().ToString();

            Assert.True(new Service_UseQingBiao(Args("ZBHash", "zb", "TBHash", "tb", "AreaCode", "450100", "DllVersion", "1.0.0.1")).GetTask().Result);
            Service_QingBiaoUsage usage = new Service_QingBiaoUsage();

            Assert.True(usage.GetTask().Result, usage.ExceptionInfo);
            Assert.Equal(1, usage.Used);
            Assert.Equal(0, usage.Remain);
        }

        [Fact]
        public void Questions_ComeFromTheDataFile()
        {
            Service_Question question = new Service_Question(Args("UserGuid", QBServerFixture.UserGuid));

            Assert.True(question.GetTask().Result, question.ExceptionInfo);
            Assert.Single(question.QuestionInfos);
        }

        [Fact]
        public void InitInfo_ReturnsTheAreaList()
        {
            Service_InitInfo init = new Service_InitInfo();

            Assert.True(init.GetTask().Result, init.ExceptionInfo);
            QingBiaoInfo area = Assert.Single(init.QingBiaoInfos);
            Assert.Equal("450100", area.AreaCode);
            Assert.Equal("tbid", area.TBSuffix);
        }

        [Fact]
        public void VersionCheckAndDownload_UnpacksTheToolPackageIntoTheProgramFolder()
        {
            string unpacked = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P011_XSDCheck", "xsd.txt");
            if (File.Exists(unpacked)) File.Delete(unpacked);
            Service_GetQBVersion version = new Service_GetQBVersion(Args("AreaCode", "450100"));

            Assert.True(version.GetTask().Result, version.ExceptionInfo);
            Assert.Equal("1.0.0.1", version.GetVersion());
            DownDllHelper.DownAlvorioXSDCheck();

            Assert.Equal("package P011_XSDCheck/xsd.txt", File.ReadAllText(unpacked));
        }
    }
}
