using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Dapper;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.DB;
using TalmeLia.Bizlogic.Entity;
using Xunit;

namespace Tests.P005
{
    [Collection("P005")]
    public class DatabaseTests
    {
        private static UserInfo User(string name, string phone, USER_TYPE type)
        {
            return new UserInfo { UserGuid = Guid.NewGuid().ToString(), UserName = name, TelePhone = phone, Pwd = "pw", UserType = ((int)type).ToString(), IfBid = "1", AddDate = "2024-01-01" };
        }

        [Fact]
        public void Users_log_in_by_phone_or_name_and_are_changed_and_unbound()
        {
            DB_UserInfo db = P005Env.OnFreshDb(new DB_UserInfo());
            UserInfo admin = User("管理员", "", USER_TYPE.ADMIN);
            UserInfo staff = User("张三", "13800000000", USER_TYPE.STAFF);
            db.Insert(admin);
            db.Insert(staff);

            Assert.Single(db.GetUserByCondition("13800000000", "pw", "2"));
            Assert.Single(db.GetUserByCondition("张三", "pw", "2"));
            Assert.Empty(db.GetUserByCondition("张三", "wrong", "2"));
            Assert.Empty(db.GetUserByCondition("张三", "pw", "1"));
            // 管理员列表与其余用户分开
            Assert.Equal("管理员", db.GetAllUsers("1").Single().UserName);
            Assert.Equal("张三", db.GetAllUsers().Single().UserName);
            Assert.True(db.DugeTelephone("", "13800000000"));
            Assert.False(db.DugeTelephone(staff.UserGuid, "13800000000"));

            staff.UserName = "李四";
            db.Update(staff);
            db.UpdatePwd(staff.UserGuid, "new");
            db.UnBidUser(staff.UserGuid);
            UserInfo changed = db.GetUserByGuid(staff.UserGuid).Single();
            Assert.Equal("李四", changed.UserName);
            Assert.Equal("new", changed.Pwd);
            Assert.Equal("0", changed.IfBid);
            Assert.True(db.DugeIfExist("", "李四"));
        }

        [Fact]
        public void Staff_sees_only_own_unfinished_undeleted_projects()
        {
            DB_MyProject db = P005Env.OnFreshDb(new DB_MyProject());
            Func<string, string, MyProject> prj = (name, user) => new MyProject
            {
                CreateGuid = Guid.NewGuid().ToString(), PrjName = name, BiaoDuanName = name + "标段", AddUserGuid = user,
                AddDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LastOperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                IsDel = 0, IsFinish = 0, IsDaYi = 0, AreaName = "南京"
            };
            MyProject a = prj("教学楼", "u1"), b = prj("图书馆", "u1"), c = prj("体育馆", "u2");
            db.Insert(a); db.Insert(b); db.Insert(c);

            GlobalCache.Instance.UserGuid = "u1";
            GlobalCache.Instance.UserType = ((int)USER_TYPE.STAFF).ToString();
            Assert.Equal(2, db.SelectByKey("").Count);
            Assert.Equal("图书馆", db.SelectByKey("图书").Single().PrjName);

            db.UpdateIsFinish(a.CreateGuid, 1);
            db.LogicDeleteByGuid(b.CreateGuid);
            Assert.Empty(db.SelectTopUFPrj("10"));
            Assert.Equal(1, db.GetFinishCount(DateTime.Now.ToString("yyyy-MM-dd")));

            GlobalCache.Instance.UserType = ((int)USER_TYPE.ADMIN).ToString();
            Assert.Equal("体育馆", db.SelectTopUFPrj("10").Single().PrjName);

            db.UpdateTBFilesPath(c.CreateGuid, "tb.xml", "tb.jm", "jsb.xml", "jsb.jm");
            db.UpdateLastTbFileUpTime(c.CreateGuid);
            MyProject got = db.SelectByCreateGuid(c.CreateGuid);
            Assert.Equal("tb.jm", got.JmTbFilePath);
            Assert.Equal("jsb.jm", got.JmJsbFilePath);
            Assert.False(string.IsNullOrEmpty(got.LastTbFileUpTime));
            db.DeleteByGuid(c.CreateGuid);
            Assert.Null(db.SelectByCreateGuid(c.CreateGuid));
        }

        [Fact]
        public void Log_list_for_manager_leaves_out_the_admin()
        {
            string dbFile = Path.Combine(P005Env.TempDir(), "TalmeLia.db");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "TalmeLia.db"), dbFile);
            DB_UserInfo users = P005Env.OnFreshDb(new DB_UserInfo(), dbFile);
            users.Insert(new UserInfo { UserGuid = "admin", UserName = "管理员", UserType = "1" });
            DB_LogInfo db = P005Env.OnFreshDb(new DB_LogInfo(), dbFile);

            GlobalCache.Instance.UserGuid = "admin"; GlobalCache.Instance.UserName = "管理员";
            db.LogInsert("用户管理", "新增用户", "设置");
            GlobalCache.Instance.UserGuid = "u1"; GlobalCache.Instance.UserName = "张三";
            db.LogInsert("投标文件上传", "上传了教学楼的投标文件", "上传", "BD01");

            string from = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            Assert.Equal(2, db.GetAllLogInfo("", "", from, to, "", "", "1").Count);
            Assert.Equal("张三", db.GetAllLogInfo("", "", from, to, "", "", "3").Single().UserName);
            Assert.Equal("张三", db.GetAllLogInfo("", "", from, to, "", "u1", "2").Single().UserName);
            Assert.Single(db.GetAllLogInfoByKey("教学楼", ""));
            Assert.Empty(db.GetAllLogInfo("", "", "2000-01-01", "2000-01-02", "", "", "1"));
        }

        [Fact]
        public void UpdateDB_brings_an_empty_database_up_to_the_app_version_once()
        {
            string dbFile = Path.Combine(P005Env.TempDir(), "old.db");
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + dbFile))
            {
                c.Execute("CREATE TABLE SqlVersion (version TEXT)");
            }
            P005Env.SetAppSetting("version", "9.0.0.1");
            DB_Version db = P005Env.OnFreshDb(new DB_Version(), dbFile);
            db.UpdateDB();

            Assert.Equal("9.0.0.1", db.GetDBVersion());
            DB_MyProject prj = P005Env.OnFreshDb(new DB_MyProject(), dbFile);
            prj.Insert(new MyProject { CreateGuid = "g", PrjName = "p", IsDel = 0 });
            prj.UpdateLastTbFileUpTime("g");
            Assert.NotNull(prj.SelectByCreateGuid("g").LastTbFileUpTime);

            // 库已是当前版本：不再执行脚本
            prj.Execute("DROP TABLE LogInfo");
            db.UpdateDB();
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + dbFile))
            {
                Assert.Equal(0L, c.ExecuteScalar<long>("select count(*) from sqlite_master where name='LogInfo'"));
            }
        }
    }
}
