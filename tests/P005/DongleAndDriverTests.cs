using System;
using Microsoft.Win32;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.Model;
using TalmeLia.Bizlogic.Project;
using Xunit;

namespace Tests.P005
{
    [Collection("P005")]
    public class DongleAndDriverTests
    {
        [Fact]
        public void White_dog_check_stays_in_force_without_a_dongle()
        {
            P005Env.SetAppSetting("ModuleID", "12");
            P005Env.SetAppSetting("Dqbj", new Trip3DES().EncryptString4One("JS"));
            GlobalCache.Instance.SerialNo = null;

            WhiteDogInfo info = new WhiteDog().ReadWhiteLock();

            Assert.False(info.IfReadSuccess);
            Assert.Equal("未找到加密锁，请插入加密锁！", info.ErrorMsg);
            Assert.Null(GlobalCache.Instance.SerialNo);
        }

        [Fact]
        public void Driver_is_prepared_for_a_configured_area_without_its_driver()
        {
            P005Env.UseSoftWareList(P005Env.SoftWares);
            // 没有为该地区配置驱动：不准备
            Assert.False(EpDriver.IfDriverPrepare("3202"));
            Assert.False(EpDriver.PrepareDriver("3202"));

            // 已配置、本机未装任何驱动：需要准备。（Mono 的注册表把键名存成小写，已装驱动的键名比较在 Mono 下认不出）
            string uninstall = @"SOFTWARE\" + (Environment.Is64BitOperatingSystem ? @"WOW6432Node\" : "") + @"Microsoft\Windows\CurrentVersion\Uninstall";
            Registry.LocalMachine.CreateSubKey(uninstall).Close();
            Assert.True(EpDriver.IfDriverPrepare("3201"));
        }
    }
}
