// Shared by the engine stand-ins (QdHandle, Alvorio.PingBiao.QingBiao, the area report plug-in): imports
// the bill items of a list file into the table QD_TB_QingDan that the project's own check SQL reads.
// List file (plain XML): <QingDan><DanWeiGC No=".." Name=".." SuoHao=".." JiQiMa=".."><QingDanXiangMu Bh=".." Mc=".."
// Xmtz=".." Dw=".." Dj=".." Rgf=".." Clf=".." Jxf=".." Glf=".." Gcl=".." JjcxId=".."/></DanWeiGC></QingDan>
// (SuoHao, JiQiMa: the lock number and machine code of the tool that made the unit project's list)
using System;
using System.Data.Common;
using System.Globalization;
using System.Xml;

namespace Alvorio.PingBiao.QingBiao.Import
{
    internal static class QDXmlImport
    {
        public const string CreateTableSql = "CREATE TABLE IF NOT EXISTS QD_TB_QingDan (JJCX_ID TEXT, Mc TEXT, BiaoDuanGuid TEXT, Bh TEXT, DanWeiGuid TEXT, DanWeiGCName TEXT, DanWeiGCNo TEXT, Xmtz TEXT, Rgf DECIMAL, Jxf DECIMAL, Clf DECIMAL, Glf DECIMAL, Dj DECIMAL, Gcl DECIMAL, Dw TEXT, SuoHao TEXT, JiQiMa TEXT)";

        /// <summary>
        /// 导入清单项；danWeiGuid 区分来源（""：投标人，"BD001"：控制价，"ZB"：招标）。返回导入的条数
        /// </summary>
        public static int Import(DbConnection conn, string xmlFile, string danWeiGuid, bool isDelData)
        {
            using (System.IO.Stream stream = System.IO.File.OpenRead(xmlFile))
            {
                return Import(conn, stream, danWeiGuid, isDelData);
            }
        }

        public static int Import(DbConnection conn, System.IO.Stream xmlStream, string danWeiGuid, bool isDelData)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlStream);
            Execute(conn, CreateTableSql);
            if (isDelData)
            {
                DbCommand del = conn.CreateCommand();
                del.CommandText = "DELETE FROM QD_TB_QingDan WHERE DanWeiGuid = @g";
                AddParameter(del, "@g", danWeiGuid);
                del.ExecuteNonQuery();
            }
            int count = 0;
            foreach (XmlElement item in doc.SelectNodes("//QingDanXiangMu"))
            {
                XmlElement dwgc = item.ParentNode as XmlElement;
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "INSERT INTO QD_TB_QingDan (JJCX_ID, Mc, BiaoDuanGuid, Bh, DanWeiGuid, DanWeiGCName, DanWeiGCNo, Xmtz, Rgf, Jxf, Clf, Glf, Dj, Gcl, Dw, SuoHao, JiQiMa) VALUES (@jjcx, @mc, '', @bh, @dw, @gcName, @gcNo, @xmtz, @rgf, @jxf, @clf, @glf, @dj, @gcl, @unit, @suoHao, @jiQiMa)";
                AddParameter(cmd, "@jjcx", item.GetAttribute("JjcxId"));
                AddParameter(cmd, "@mc", item.GetAttribute("Mc"));
                AddParameter(cmd, "@bh", item.GetAttribute("Bh"));
                AddParameter(cmd, "@dw", danWeiGuid);
                AddParameter(cmd, "@gcName", dwgc == null ? "" : dwgc.GetAttribute("Name"));
                AddParameter(cmd, "@gcNo", dwgc == null ? "" : dwgc.GetAttribute("No"));
                AddParameter(cmd, "@xmtz", item.GetAttribute("Xmtz"));
                AddParameter(cmd, "@rgf", Number(item, "Rgf"));
                AddParameter(cmd, "@jxf", Number(item, "Jxf"));
                AddParameter(cmd, "@clf", Number(item, "Clf"));
                AddParameter(cmd, "@glf", Number(item, "Glf"));
                AddParameter(cmd, "@dj", Number(item, "Dj"));
                AddParameter(cmd, "@gcl", Number(item, "Gcl"));
                AddParameter(cmd, "@unit", item.GetAttribute("Dw"));
                AddParameter(cmd, "@suoHao", dwgc == null ? "" : dwgc.GetAttribute("SuoHao"));
                AddParameter(cmd, "@jiQiMa", dwgc == null ? "" : dwgc.GetAttribute("JiQiMa"));
                cmd.ExecuteNonQuery();
                count++;
            }
            return count;
        }

        public static void Execute(DbConnection conn, string sql)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        private static decimal Number(XmlElement item, string name)
        {
            decimal value;
            return decimal.TryParse(item.GetAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0m;
        }

        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }
    }
}
