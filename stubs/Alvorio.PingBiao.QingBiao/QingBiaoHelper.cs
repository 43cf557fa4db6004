// Stand-in for the downloaded engine module Alvorio.PingBiao.QingBiao (old-format list check). The
// engine's own checks are not available: QingBiaoReset makes sure the list table exists and CheckItem
// only reports its progress, so the results come from the project's own check SQL over the bill items
// that the area plug-in stand-in imported.
using System.Data.Common;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>进度事件</summary>
    public delegate void ProcessHandle(string stepName, string dWName, string dWGCName, int process);

    /// <summary>
    /// 地区报表插件程序集
    /// </summary>
    public static class QingBiaoFactory
    {
        public static Assembly QDassembly { get; set; }
    }

    public class QingBiaoHelper
    {
        private readonly string _pluginPath;

        public event ProcessHandle processEvent;

        public QingBiaoHelper(string pluginPath)
        {
            _pluginPath = pluginPath;
        }

        public void QingBiaoReset(string type, Database db, DbConnection conn, string areaCode, string projectType)
        {
            Import.QDXmlImport.Execute(conn, Import.QDXmlImport.CreateTableSql);
            Report("清标初始化", 70);
        }

        public void CheckItem(string zbType, string tbType, string kzjType, Database db, DbConnection conn, string areaCode, string projectType)
        {
            Report("清标检查", 90);
        }

        private void Report(string step, int process)
        {
            if (processEvent != null)
            {
                processEvent(step, "", "", process);
            }
        }
    }
}
