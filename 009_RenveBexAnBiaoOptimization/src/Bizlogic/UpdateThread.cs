using System;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using Alvorio.QB.QingBiaoCommon;

namespace RenveBex.AnBiaoOptimization.Bizlogic
{
    public class UpdateThread
    {
        /// <summary>
        /// ReceiveParm is static, so a single value is shared by every instance.
        /// </summary>
        public static int ReceiveParm = 0;
        public void SoftUpdate(bool ShowDialog, Form mainfrm)
        {
            string updaterPath;
            string packagePath;

            // Without a network connection the update is skipped silently, even when ShowDialog is
            // true.
            if (SysManage.NetWorkStatus())
            {
                updaterPath = Application.StartupPath + "\\UpData.exe";
            }
            else
            {
                return;
            }

            if (File.Exists(updaterPath))
            {
                packagePath = Application.StartupPath + "\\20170108AnBIaoOptimizitonForDesign.rar";
            }
            else
            {
                if (ShowDialog)
                    MessageBox.Show("程序升级组件不存在");
                return;
            }

            if (!File.Exists(packagePath))
            {
                if (ShowDialog)
                    MessageBox.Show("升级包不存在");
                return;
            }

            Process updaterProcess;

            if (ShowDialog == true)
            {
                // The main form handle, the version from configuration and the package path are
                // passed to the updater.
                updaterProcess = Process.Start(updaterPath, (string.Format("DialogShow {0} {1} clientlistver={2} Update_URL=\"{3}\"", mainfrm.Handle, "", GetVersion(), packagePath)));
            }
            else
            {
                updaterProcess = Process.Start(updaterPath, (string.Format("SilenceA {0} {1} clientlistver={2} Update_URL=\"{3}\"", mainfrm.Handle, "", GetVersion(), packagePath)));
            }

            if (updaterProcess != null)
            {
                // Polling every 10 ms while pumping messages keeps the form responsive until the
                // updater exits or the form is disposed.
                while (updaterProcess.HasExited == false)//监听进程直到结束
                {
                    if (mainfrm.IsDisposed)
                        return;
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
            }
        }

        public string GetVersion()
        {
            // This throws if the "Version" app setting is missing.
            return ConfigurationManager.AppSettings["Version"].ToString();
        }
    }
}
