using System;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoModel;

namespace RenveBex.AnBiaoOptimization
{
    static class Program
    {
        /// <summary>
        /// 暗标检查工具入口：加载清标设置后打开选择文件窗体，窗体显示后静默检查升级
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobalQingBiao.InitQingBiao();
            frmChooseFile main = new frmChooseFile();
            main.Shown += (s, e) => new Bizlogic.UpdateThread().SoftUpdate(false, main);
            Application.Run(main);
        }
    }
}
