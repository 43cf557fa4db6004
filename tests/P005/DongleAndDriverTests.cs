using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Windows.Forms;
using Microsoft.CSharp;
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
        private static readonly string Uninstall = @"SOFTWARE\" + (Environment.Is64BitOperatingSystem ? @"WOW6432Node\" : "") + @"Microsoft\Windows\CurrentVersion\Uninstall";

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

            // 已配置、本机未装任何驱动：需要准备
            Registry.LocalMachine.CreateSubKey(Uninstall).Close();
            Assert.True(EpDriver.IfDriverPrepare("3201"));
        }

        [Fact]
        public void Driver_installed_from_the_area_folder_is_confirmed()
        {
            P005Env.UseSoftWareList(P005Env.SoftWares);
            Registry.LocalMachine.CreateSubKey(Uninstall).Close();
            string key = Uninstall + @"\Alvorio driver For XY";
            string location = P005Env.TempDir();
            // Drivers\<地区> 下的驱动安装程序：登记卸载键（Mono 的注册表把键名存成小写）
            string dir = Path.Combine(Application.StartupPath, "Drivers", "3201");
            Directory.CreateDirectory(dir);
            CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "setup.exe") },
                "class Setup { static void Main() { using (var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"" + key + "\")) {"
                + " k.SetValue(\"UninstallString\", @\"" + location + "/uninst.exe\"); k.SetValue(\"InstallLocation\", @\"" + location + "\"); } } }");
            Assert.False(cr.Errors.HasErrors);
            try
            {
                Assert.True(EpDriver.PrepareDriver("3201"));
                Assert.Equal(location, GlobalCache.Instance.CurDriverPath);
                Assert.False(EpDriver.IfDriverPrepare("3201"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                Directory.Delete(dir, true);
            }
        }
    }
}
