// Stand-in for the downloaded area report plug-in Alvorio.CloudQB.QDReportPlugin.dll, which 002's
// OldQingDanPlug loads from QDDLL\<area>\ by reflection. The plug-in's own report logic is not
// available: each helper imports the bill items of the list file it is given into QD_TB_QingDan
// (tender "ZB", bid "", control price "BD001"), so the project's own check SQL computes the results.
using System.Data.Common;
using System.IO;
using Alvorio.PingBiao.QingBiao.Import;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.QB.Report
{
    /// <summary>进度事件（步骤、单位、单位工程、进度）</summary>
    public delegate void ShowHandle(string stepName, string dWName, string dWGCName, int process);

    public abstract class QBdoHelperBase
    {
        public string areaCode { get; set; }

        public event ShowHandle showHandle;

        protected void Import(Stream stream, DbConnection conn, string danWeiGuid, string step)
        {
            QDXmlImport.Import(conn, stream, danWeiGuid, true);
            if (showHandle != null)
            {
                showHandle(step, "", "", 50);
            }
        }
    }

    /// <summary>招标（质疑）文件导入</summary>
    public class QBdoOldQBZBHelper : QBdoHelperBase
    {
        public void DoQingBiao(string type, Database db, DbConnection conn)
        {
            QDXmlImport.Execute(conn, QDXmlImport.CreateTableSql);
        }

        public void DoQingBiao(string type, Stream stream, Database db, DbConnection conn, string projectType, string reserved)
        {
            Import(stream, conn, "ZB", "导入招标清单");
        }
    }

    /// <summary>投标（清标）文件导入</summary>
    public class QBdoCorrecteHelper : QBdoHelperBase
    {
        public void DoQingBiao(string type, string subType, Database db, DbConnection conn)
        {
            QDXmlImport.Execute(conn, QDXmlImport.CreateTableSql);
        }

        public void DoQingBiao(string type, string subType, string reserved, Stream stream, Database db, DbConnection conn, string projectType, string reserved2)
        {
            Import(stream, conn, "", "导入投标清单");
        }
    }

    /// <summary>控制价文件导入</summary>
    public class QBdoKZJHelper : QBdoHelperBase
    {
        public void DoQingBiao(string type, string subType, string reserved, Stream stream, Database db, DbConnection conn, string projectType, string reserved2)
        {
            QDXmlImport.Execute(conn, QDXmlImport.CreateTableSql);
            Import(stream, conn, "BD001", "导入控制价清单");
        }
    }
}
