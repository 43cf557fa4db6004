/*
 * Launches an external updater for the running application and blocks the caller until it ends. It
 * checks the network and that the updater and its config file exist, returning early on any
 * failure with a message box only in interactive mode. It then passes the main form's window
 * handle plus version and name from app settings, and pumps UI messages while waiting.
 */
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using System.Configuration;

namespace TalmeLia.Bizlogic.Common
{
    public class UpdateThread
    {
        public static int ReceiveParm = 0;
                
        public void SoftUpdate(bool ShowDialog, Form mainfrm)
        {
            if (!SysManage.NetWorkStatus())
            {
                return;
            }

            string strFileName = Application.StartupPath + @"\SoftUpdate\TalmeLiaUpdate.exe";

            string cfgFileName = Application.StartupPath + @"\SoftUpdate\UpConfig.xml";

            if (!File.Exists(strFileName))
            {
                if (ShowDialog)
                {
                    MessageBox.Show("更新程序不存在或已被删除！");
                }
                else
                {
                    //do nothing.
                }
                return;
            }

            if (!File.Exists(cfgFileName))
            {
                if (ShowDialog)
                {
                    MessageBox.Show("配置文件不存在或已被删除！");
                }
                else
                {
                    //do nothing.
                }
                return;
            }
            Process pSoftUpdate = null;
            if (ShowDialog)
            {
                // Interactive mode passes -normal and unattended mode -automation; both quote the
                // config path so a startup folder with spaces stays one argument.
                pSoftUpdate = Process.Start(strFileName, "-normal -close:" + mainfrm.Handle.ToString() + ",16,0 -version:" + GetVersion() + " -name:" + GetName() + " \"" + cfgFileName + "\"");
            }
            else
            {
                pSoftUpdate = Process.Start(strFileName, " -automation -close:" + mainfrm.Handle.ToString() + ",16,0 -version:" + GetVersion() + " -name:" + GetName() + " \"" + cfgFileName + "\"");
            }

            if (pSoftUpdate != null)
            {
                // Polls every 10 ms and calls DoEvents so the form keeps handling messages; the
                // loop also stops once the form is disposed.
                while (!pSoftUpdate.HasExited && (!mainfrm.IsDisposed))
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
            }
        }

        public string GetVersion()
        {
            // A missing key makes the indexer return null, so ToString throws
            // NullReferenceException.
            return System.Configuration.ConfigurationManager.AppSettings["version"].ToString();
        }

        public string GetName()
        {
            return System.Configuration.ConfigurationManager.AppSettings["SoftName"].ToString();
        }
    }
}
