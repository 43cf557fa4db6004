using System;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoModel;

namespace RenveBex.AnBiaoOptimization
{
    static class Program
    {
        /// <summary>
        /// 暗标检查工具入口：加载清标设置后打开选择文件窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobalQingBiao.InitQingBiao();
            Application.Run(new frmChooseFile());
        }
    }
}
