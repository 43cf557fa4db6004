using System;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoModel;
using TalmeLia.QingBiao.Control.App;

namespace TalmeLia.QingBiao.Control
{
    static class Program
    {
        /// <summary>
        /// 清标工具入口：加载清标设置后打开选择文件窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobalQingBiao.InitQingBiao();
            Application.Run(new QingBiaoChoseFile());
        }
    }
}
