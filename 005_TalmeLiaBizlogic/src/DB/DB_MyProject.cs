/*
 * Stores and queries project records in the MyProject table, with CreateGuid as the key of each
 * row. The path setters change one column group and restamp LastOperateTime, which every list
 * query uses to sort newest first. UpdateLastCheckTime and UpdateLastTbFileUpTime do not restamp
 * it. Deletion is usually logical (IsDel=1), and every list query keeps only IsDel=0 rows. Most
 * listing methods read the user type and GUID from GlobalCache, so STAFF users see only the
 * projects they added and other user types see all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Common;
using Dapper.Contrib.Extensions;
using TalmeLia.Bizlogic.Model;
using System.Data;

namespace TalmeLia.Bizlogic.DB
{
    public class DB_MyProject : DB_Base
    {

        /// <summary>
        /// 根据CreateGuid查询我的工程
        /// </summary>
        /// <param name="CreateGuid"></param>
        /// <returns></returns>
        public MyProject SelectByCreateGuid(string CreateGuid)
        {
            // Returns the first matching row, or null when there is none. Logically deleted rows
            // are returned too, because no IsDel filter is applied.
            return this.connection.Query<MyProject>("SELECT * FROM MyProject WHERE CreateGuid=@CreateGuid", new { CreateGuid = CreateGuid }).FirstOrDefault();
        }

        public void Update(MyProject updatePrj)
        {
            // Every full update resets TbPrjPath to an empty string, so a project path must be
            // written again through UpdateTBPrjPath afterwards. ZBFilePath, TbFilePath,
            // JmTbFilePath, JsbFilePath, JmJsbFilePath, ZjFilePath, AddDate, IsZiShen, IsFinish,
            // BiaoDuanGuid, IsDel and LastCheckTime are not in this statement and keep their
            // stored values.
            string updateSql = @"update MyProject 
                        set PrjName=@PrjName,BiaoDuanName=@BiaoDuanName,BiaoDuanNo=@BiaoDuanNo,DyFilePath=@DyFilePath," +
                        @"TbPrjPath='',AddUserGuid=@AddUserGuid,AreaCode=@AreaCode,AreaName=@AreaName,QBAreaCode=" +
                        "@QBAreaCode,LastOperateTime=@LastOperateTime,IsDaYi=@IsDaYi,ProjectType=@ProjectType,BiaoDuanType=@BiaoDuanType";
            // These three columns are written only when the incoming value is non-empty, so an
            // empty or null value keeps the stored one instead of blanking it.
            if (!String.IsNullOrEmpty(updatePrj.KaiBiaoDate))
            {
                updateSql = updateSql + ",KaiBiaoDate=@KaiBiaoDate";
            }
            if (!string.IsNullOrEmpty(updatePrj.PrjNo))
            {
                updateSql = updateSql + ",PrjNo=@PrjNo";
            }
            if (!String.IsNullOrEmpty(updatePrj.LastTbFileUpTime))
            {
                updateSql = updateSql + ",LastTbFileUpTime=@LastTbFileUpTime";
            }
            updateSql = updateSql + " where CreateGuid=@CreateGuid";
            // Each @name is bound from the MyProject property of the same name, so
            // updatePrj.CreateGuid locates the row. If no row has that key, nothing changes.
            this.connection.Execute(updateSql, updatePrj);
        }

        public bool Insert(MyProject t)
        {
            // Returns true whenever the insert completes. A failure shows up as an exception, not
            // as false.
            this.connection.Insert(t);
            return true;
        }
        public bool Insert(MyProject t,IDbTransaction transaction)
        {
            // The transaction must have been begun on this instance's connection. The caller can
            // then commit or roll back this insert together with its other writes.
            this.connection.Insert(t,transaction);
            return true;
        }

        /// <summary>
        /// 物理删除
        /// </summary>
        public void DeleteByGuid(string CreateGuid)
        {
            // A null key needs its own statement, because "CreateGuid=@CreateGuid" with a null
            // parameter never matches in SQL. This branch removes the rows whose key is null.
            if (CreateGuid == null)
            {
                this.Execute(" DELETE FROM MyProject WHERE CreateGuid is null ");
            }
            else
            {
                this.connection.Execute(" DELETE FROM MyProject WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid });
            }
        }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        public void LogicDeleteByGuid(string CreateGuid)
        {
            // Only flags the row, so it stays in the table but drops out of every IsDel=0 query.
            // DeleteByGuid removes the row instead.
            this.connection.Execute(" UPDATE MyProject SET IsDel=1,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid,LastOperateTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });           
        }
        /// <summary>
        /// 投标完成
        /// </summary>
        public void UpdateIsFinish(string CreateGuid, int IsFinish)
        {
            // IsFinish decides which lists show the project: 0 for SelectTopUFPrj, and 1 for
            // SelectByKeyAndDate and GetFinishCount.
            this.connection.Execute(" UPDATE MyProject SET IsFinish=@IsFinish,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, IsFinish = IsFinish, LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新招标文件路径
        /// </summary>
        public void UpdateZBFilePath(string CreateGuid, string ZBFilePath)
        {
            this.connection.Execute(" UPDATE MyProject SET ZBFilePath=@ZBFilePath,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, ZBFilePath = ZBFilePath, LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新投标工程路径
        /// </summary>
        public void UpdateTBPrjPath(string CreateGuid, string TbPrjPath)
        {
            this.connection.Execute(" UPDATE MyProject SET TbPrjPath=@TbPrjPath,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, TbPrjPath = TbPrjPath, LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新打印文件路径
        /// </summary>
        public void UpdateDYFilePath(string CreateGuid, string dyFilePath)
        {
            this.connection.Execute(" UPDATE MyProject SET DyFilePath=@DyFilePath,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, DyFilePath = dyFilePath, LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新投标文件路径
        /// </summary>
        public void UpdateTBFilesPath(string CreateGuid, string nojmTbFilePath, string jmTbFilePath, string nojmJsbFilePath, string jmJsbFilePath)
        {
            // The four arguments are stored in order into TbFilePath, JmTbFilePath, JsbFilePath
            // and JmJsbFilePath.
            this.connection.Execute(" UPDATE MyProject SET TbFilePath=@TbFilePath,JmTbFilePath=@JmTbFilePath,JsbFilePath=@JsbFilePath,JmJsbFilePath=@JmJsbFilePath,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, TbFilePath = nojmTbFilePath,JmTbFilePath=jmTbFilePath,JsbFilePath=nojmJsbFilePath,JmJsbFilePath=jmJsbFilePath, LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新自检工程路径
        /// </summary>
        public void UpdateZJPrjPath(string CreateGuid, string zjPrjPath)
        {
            this.connection.Execute(" UPDATE MyProject SET ZjFilePath=@ZjFilePath,LastOperateTime=@LastOperateTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, ZjFilePath = zjPrjPath, LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新自检时间
        /// </summary>
        public void UpdateLastCheckTime(string CreateGuid)
        {
            // Unlike the path setters, this method and UpdateLastTbFileUpTime leave
            // LastOperateTime alone, so the project does not move up in the ordered lists.
            this.connection.Execute(" UPDATE MyProject SET lastCheckTime=@lastCheckTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, lastCheckTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }
        /// <summary>
        /// 更新上次上传投标文件的时间
        /// </summary>
        public void UpdateLastTbFileUpTime(string CreateGuid)
        {
            this.connection.Execute(" UPDATE MyProject SET LastTbFileUpTime=@LastTbFileUpTime WHERE CreateGuid=@CreateGuid ", new { CreateGuid = CreateGuid, LastTbFileUpTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }


        /// <summary>
        /// 获取地区列表
        /// </summary>
        /// <returns></returns>
        public List<ProjectArea> GetAreaList()
        {
            // Null area names drop out as well, because comparing null with '' yields null in SQL.
            // Deleted projects are skipped, and distinct collapses repeated names into one entry.
            string sqlText = @"select distinct AreaName from MyProject where IsDel=0 and AreaName!='' ";
            List<ProjectArea> sqlList = this.connection.Query<ProjectArea>(sqlText, null).ToList();
            return sqlList;
        }

        /// <summary>
        /// 根据条件查询我的工程
        /// </summary>
        /// <returns></returns>
        public List<MyProject> SelectByCondition(string prjName, string startDate, string endDate,string areaName)
        {
            string whereString = " where IsDel=0 ";
            // GlobalCache must already hold the logged-in user's type and GUID. Only STAFF users
            // are limited to the rows they added.
            if (GlobalCache.Instance.UserType == ((int)USER_TYPE.STAFF).ToString())
            {
                whereString = whereString + " and AddUserGuid=@AddUserGuid ";
            }
            if (!string.IsNullOrEmpty(prjName))
            {
                whereString = whereString + " and PrjName like @PrjName ";
            }
            // AddDate is compared as text, so the bounds must use the same year-month-day layout
            // as the stored values. A null bound returns no rows.
            whereString = whereString + " and AddDate between @StartDate and @EndDate ";
            if (!String.IsNullOrEmpty(areaName))
            {
                whereString = whereString + " and AreaName = @AreaName";
            }
            string orderString = @"  order by LastOperateTime desc ";
            string sql = "select * from MyProject " + whereString + orderString;
            List<MyProject> list = this.connection.Query<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, PrjName = "%" + prjName + "%", StartDate = startDate, EndDate = endDate, AreaName = areaName }).ToList();
            return list;
        }

        /// <summary>
        /// 查询我的工程根据关键词
        /// </summary>
        /// <returns></returns>
        public List<MyProject> SelectByKey(string key)
        {
            string sql = "select * from MyProject where IsDel=0 ";
            if (GlobalCache.Instance.UserType == ((int)USER_TYPE.STAFF).ToString())
            {
                sql = sql + " and AddUserGuid=@AddUserGuid ";
            }
            if (!string.IsNullOrEmpty(key))
            {
                sql = sql + " and (PrjName like @Key or BiaoDuanName like @Key) ";
            }
            sql = sql + " order by LastOperateTime desc ";
            // The same pattern is matched against both the project name and the section name. An
            // empty key adds no condition, so all visible projects are listed.
            List<MyProject> list = this.connection.GetList<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, Key = "%" + key + "%" }).ToList();
            return list;
        }

        /// <summary>
        /// 查询未完成工程
        /// </summary>
        public List<MyProject> SelectTopUFPrj(string top)
        {
            string sql = "select * from MyProject where IsDel=0 and IsFinish = 0 ";
            if (GlobalCache.Instance.UserType == ((int)USER_TYPE.STAFF).ToString())
            {
                sql = sql + " and AddUserGuid=@AddUserGuid ";
            }
            sql = sql+" order by LastOperateTime desc limit @Top";
            // Convert.ToInt32 turns a null top into 0, which returns no rows, and throws
            // FormatException on non-numeric text. A negative value means no limit in SQLite.
            List<MyProject> list = this.connection.GetList<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, Top = Convert.ToInt32(top) }).ToList();
            return list;
        }

        /// <summary>
        /// 查询已完成关键词和月份
        /// </summary>
        public List<MyProject> SelectByKeyAndDate(string key,string date)
        {
            // The date string is parsed with the current culture and cut down to year and month,
            // so any day inside a month selects the whole month's finished projects. Rows whose
            // AddDate SQLite cannot read as a date give null in strftime and are excluded. An
            // unparsable date argument throws before the query runs.
            string sql = "select * from MyProject where IsDel=0 and IsFinish = 1  and strftime('%Y-%m', AddDate)='"+Convert.ToDateTime(date).ToString("yyyy-MM")+"'";
            if (GlobalCache.Instance.UserType == ((int)USER_TYPE.STAFF).ToString())
            {
                sql = sql + " and AddUserGuid=@AddUserGuid ";
            }
            if (!string.IsNullOrEmpty(key))
            {
                sql = sql + " and (PrjName like @Key or BiaoDuanName like @Key) ";
            }
            sql = sql + " order by LastOperateTime desc ";
            List<MyProject> list = this.connection.GetList<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid, Key = "%" + key + "%" }).ToList();
            return list;
        }

        /// <summary>
        /// 查询已完成数量
        /// </summary>
        public int GetFinishCount(string date)
        {
            // Uses the same month rule as SelectByKeyAndDate, without the key filter. The matching
            // rows are loaded and counted in memory, so the result is the number of finished,
            // undeleted projects added in that month.
            string sql = "select *  from MyProject  where strftime('%Y-%m', AddDate) = '" + Convert.ToDateTime(date).ToString("yyyy-MM") + "' and IsFinish = 1 and IsDel = 0 ";
            if (GlobalCache.Instance.UserType == ((int)USER_TYPE.STAFF).ToString())
            {
                sql = sql + " and AddUserGuid=@AddUserGuid ";
            }
            List<MyProject> list = this.connection.Query<MyProject>(sql, new { AddUserGuid = GlobalCache.Instance.UserGuid }).ToList();
            return list.Count;
        }
    }
}
