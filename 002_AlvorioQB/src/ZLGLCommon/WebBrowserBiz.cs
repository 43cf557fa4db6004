/*
 * Configures how embedded browser controls in the running program render pages, by writing
 * per-executable values under the machine-wide Internet Explorer FeatureControl registry keys.
 * SetWebBrowserFeatures maps the requested version number to an emulation value through
 * GeoEmulationModee, then writes that value and a clip-children flag. Nothing is kept between
 * calls, and each call rewrites both values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Alvorio.QB.ZLGLCommon
{
    public class WebBrowserBiz
    {
        /// <summary>
        /// 设置webBrowser为指定的浏览器版本
        /// </summary>
        /// <param name="ieVersion"></param>
        public void SetWebBrowserFeatures(int ieVersion)
        {
            // Returns before touching the registry when running inside a designer, so opening a
            // form in the designer writes nothing.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // Only the file name without its directory is kept, because these feature values are
            // keyed by executable name, for example "App.exe".
            string FileName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            uint SetEmulationMode = GeoEmulationModee(ieVersion);

            string browserKeys = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\";
            // Writes under HKEY_LOCAL_MACHINE, so the process needs write access to that hive or
            // SetValue throws.
            Registry.SetValue(browserKeys + "FEATURE_BROWSER_EMULATION", FileName, SetEmulationMode, RegistryValueKind.DWord);
            // A DWORD of 1 switches the clip-children optimization on for this executable.
            Registry.SetValue(browserKeys + "FEATURE_ENABLE_CLIPCHILDREN_OPTIMIZATION", FileName, 1, Microsoft.Win32.RegistryValueKind.DWord);
        }
        /// <summary>
        /// 获取当前浏览器的IE版本号
        /// </summary>
        /// <returns></returns>
        private static int GetBrowserVersion()
        {
            int BrowserVersion = 0;
            using (var Regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer", RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues))
            {
                //获取主版本信息，避免有beta版本
                var version = Regkey.GetValue("svcVersion");
                if (version == null)
                    version = Regkey.GetValue("Version");
                if (version == null)
                    throw new ApplicationException(""); //检测失败
                int.TryParse(version.ToString().Split(new char[] { '.' })[0], out BrowserVersion);
            }
            if (BrowserVersion < 7)
            {
                throw new ApplicationException("不支持的浏览器版本！"); //浏览器版本过低
            }

            return BrowserVersion;
        }
        /// <summary>
        /// 根据IE版本号，返回注册表中对应的网页兼容性模式值
        /// </summary>
        /// <param name="browserVersion"></param>
        /// <returns></returns>
        private static uint GeoEmulationModee(int browserVersion)
        {
            uint BrowserMode;
            // Versions 7 through 11 map to version times 1000, so 9 gives 9000; any other number,
            // such as 6 or 12, falls to the default of 11000.
            switch (browserVersion) //根据浏览器版本来对应到注册表中网页兼容性模式
            {
                case 7:
                    BrowserMode = 7000; // IE7页面处理
                    break;

                case 8:
                    BrowserMode = 8000; // IE8页面处理
                    break;

                case 9:
                    BrowserMode = 9000; // IE9页面处理
                    break;

                case 10:
                    BrowserMode = 10000; // IE10页面处理
                    break;

                case 11:
                    BrowserMode = 11000; // IE11页面处理
                    break;

                default:
                    BrowserMode = 11000;
                    break;
            }
            return BrowserMode;
        }
    }
}
