// Stand-in for the downloaded engine module QdHandle.QdFunctions (new-format list check). The engine's
// own checks are not available: Import2Db/ImportZbFile/QingBiao import the bill items of the list files
// into QD_TB_QingDan of the check database (DanWeiGuid "ZB" tender, "" bidder, "BD001" control price),
// and the project's own check SQL computes the results from them.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Alvorio.PingBiao.QingBiao.Import;
using DataBaseInterFace;

namespace QdHandle
{
    public class QdFunctions
    {
        private string _connString;
        private Action<string, string> _log;

        public QdFunctions(string guid, string areaCode, string projectType, string binPath)
        {
        }

        public void SetLogMode(bool isLog, Action<string, string> log)
        {
            _log = isLog ? log : null;
        }

        /// <summary>写日志：交给 SetLogMode 设定的回调</summary>
        public void WriteLog(string message, string guid)
        {
            if (_log != null)
            {
                _log(guid, message);
            }
        }

        public bool Initial()
        {
            return true;
        }

        public void SetDbPara(string connString, DbProviderType providerType)
        {
            if (providerType != DbProviderType.SQLite)
            {
                throw new NotSupportedException("只支持SQLite清标库");
            }
            _connString = connString;
        }

        /// <summary>清单XSD检查：返回错误列表（只检查文件为可读的清单xml）</summary>
        public List<string> CheckXsd(string filePath, int ztblb)
        {
            List<string> errors = new List<string>();
            try
            {
                new System.Xml.XmlDocument().Load(filePath);
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }
            return errors;
        }

        public bool Import2Db(bool iszb, string path, string bdGuid, ref string checkMsg, string tbdwguid, string tbdwname, bool isDelData, bool isImportDe)
        {
            return Import(path, iszb ? "ZB" : (tbdwname == "标底" ? "BD001" : ""), isDelData, ref checkMsg);
        }

        public bool ImportZbFile(string path)
        {
            string msg = "";
            return Import(path, "ZB", true, ref msg);
        }

        public bool QingBiao(string tbPath, string tableName, decimal value)
        {
            string msg = "";
            return Import(tbPath, "", true, ref msg);
        }

        public bool Eval2Db(string industry, string tableName, string itemName)
        {
            return _connString != null;
        }

        private bool Import(string path, string danWeiGuid, bool isDelData, ref string checkMsg)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_connString))
                {
                    conn.Open();
                    QDXmlImport.Import(conn, path, danWeiGuid, isDelData);
                }
                return true;
            }
            catch (Exception ex)
            {
                checkMsg = ex.Message;
                if (_log != null)
                {
                    _log("", ex.Message);
                }
                return false;
            }
        }
    }
}
