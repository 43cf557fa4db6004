/*
 * Writes operation log rows and reads them back with filters, over the SQLite connection inherited
 * from DB_Base. LogInsert stamps each entry with a new GUID, the current user from GlobalCache and
 * the local time as text, so GlobalCache must hold the logged-in user before anything is logged.
 * Both query methods start from a neutral WHERE clause, append a condition for each filter that is
 * set, bind the values as parameters and return the newest entries first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Common;
using Dapper.Contrib.Extensions;
using TalmeLia.Bizlogic.Model;

namespace TalmeLia.Bizlogic.DB
{
    /// <summary>
    /// Has no constructor of its own, so DB_Base's parameterless constructor gives each instance a
    /// connection to TalmeLia.db in the Data folder one level above the startup folder.
    /// </summary>
    public class DB_LogInfo : DB_Base
    {

        /// <summary>
        /// Stores a caller-built entry as it is, without the GUID, user and time stamping that
        /// LogInsert does.
        /// </summary>
        public void Insert(LogInfo t)
        {
            this.connection.Insert(t);
        }
        /// <summary>
        /// 日志插入的方法
        /// </summary>
        /// <param name="OperateType"></param>
        /// <param name="content"></param>
        public void LogInsert(string OperateType,string content,string OperateMode)
        {
            // Passes an empty section number, which the four-argument overload treats as absent.
            LogInsert(OperateType, content, OperateMode, "");
        }
        /// <summary>
        /// 重载的方法 带标段编号的
        /// </summary>
        /// <param name="OperateType"></param>
        /// <param name="content"></param>
        /// <param name="biaoDuanNo"></param>
        public void LogInsert(string OperateType, string content, string OperateMode,string biaoDuanNo)
        {
            LogInfo t = new LogInfo();
            t.RowGuid = Guid.NewGuid().ToString();
            // Only a non-empty number is copied, so null and "" both leave BiaoDuanNo at its
            // default.
            if (!string.IsNullOrEmpty(biaoDuanNo))
            {
                t.BiaoDuanNo = biaoDuanNo;
            }
            t.UserGuid = GlobalCache.Instance.UserGuid;
            t.UserName = GlobalCache.Instance.UserName;
            t.OperateType = OperateType;
            t.OperateContent = content;
            // The layout is fixed-width with the largest unit first, so text comparison in the
            // queries below follows time order and "order by OperateTime desc" puts the newest
            // first.
            t.OperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            t.OperateMode = OperateMode;
            this.connection.Insert(t);
        }


        /// <summary>
        /// 查询所有
        /// </summary>
        public List<LogInfo> GetAllLogInfo(string name,string content,string startDate,string endDate,string mode,string userguid,string userType) 
        {
            // "1=1" lets each optional filter below be appended as " and …" without tracking
            // whether it is the first condition.
            string whereString = " where 1=1 ";
            if (!string.IsNullOrEmpty(name))
            {
                whereString = whereString + " and UserName like @Name ";
            }
            if (!string.IsNullOrEmpty(content))
            {
                whereString = whereString + " and OperateContent like @Content ";
            }
            // The time range is always applied as a text comparison. An end bound holding only the
            // day sorts before any time on that day, so that day's entries fall outside unless the
            // caller adds a time. A null bound returns no rows.
            whereString = whereString + " and OperateTime between @StartDate and @EndDate ";
            if (!string.IsNullOrEmpty(mode))
            {
                whereString = whereString + " and OperateMode = @Mode";
            }
            // STAFF callers see only the given user's entries when a GUID is passed, BMANAGER
            // callers see everything except entries of the ADMIN user, and any other user type
            // gets no user filter.
            if (userType == ((int)USER_TYPE.STAFF).ToString())
            {
                if (!string.IsNullOrEmpty(userguid))
                {
                    whereString = whereString + " and UserGuid = @UserGuid";
                }
            }
            else if (userType == ((int)USER_TYPE.BMANAGER).ToString())
            {
                whereString = whereString + " and UserGuid != (select UserGuid from UserInfo where UserType=="+((int)USER_TYPE.ADMIN)+")";                                                     
            }
                string orderString = @"  order by OperateTime desc ";
                // Only these four columns are selected, so the other LogInfo properties of the
                // results are not filled from the table.
                string sql = "select UserName,OperateContent,OperateTime,OperateMode from LogInfo " + whereString + orderString;
                List<LogInfo> list = this.connection.GetList<LogInfo>(sql, new { Name = "%" + name + "%", Content = "%" + content + "%", StartDate = startDate, EndDate = endDate, Mode = mode, UserGuid = userguid }).ToList();               
                return list;
            
                     

        }


        /// <summary>
        /// 根据用户名或操作内容查找
        /// </summary>
        public List<LogInfo> GetAllLogInfoByKey(string key, string userguid)
        {
            string whereString = " where 1=1 ";
            if (!string.IsNullOrEmpty(key))
            {
                // One pattern is bound to both columns, so a key such as "imp" becomes "%imp%" and
                // matches either the user name or the content.
                whereString = whereString + " and (UserName like @Key or OperateContent like @Key)";
            }
            if (!string.IsNullOrEmpty(userguid))
            {
                whereString = whereString +" and UserGuid = @UserGuid";
            }           
            string orderString = @"  order by OperateTime desc ";
            string sql = "select UserName,OperateContent,OperateTime,OperateMode from LogInfo " + whereString + orderString;
            List<LogInfo> list = this.connection.GetList<LogInfo>(sql, new { Key = "%" + key + "%", UserGuid = userguid }).ToList();           
            
            return list;
        }

        
    }
}
