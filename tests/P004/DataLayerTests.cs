using System;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Properties;
using Xunit;

namespace Tests.P004
{
    public class DataLayerTests : IDisposable
    {
        private readonly string _dbFile = Path.Combine(Path.GetTempPath(), "p004db_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(_dbFile);
        }

        [Fact]
        public void Entity_insert_select_update_delete_on_the_blank_database()
        {
            // 空白评标数据库由随程序发布的表结构建成
            File.WriteAllBytes(_dbFile, Resources.db2);
            DBOperateBase db = new DBOperateBase("Data Source=" + _dbFile + ";Version=3;", ProviderType.Sqlite);

            PingBiao_KaiBiaoTouBiao tb = new PingBiao_KaiBiaoTouBiao();
            tb.RowGuid = "r1";
            tb.BiaoDuanGuid = "bd1";
            tb.DanWeiGuid = "dw1";
            tb.DanWeiName = "甲公司";
            tb.Insert(db);

            PingBiao_KaiBiaoTouBiao read = PingBiao_KaiBiaoTouBiao.QueryOne(db, "", new DBCmdParameter("DanWeiGuid", "dw1"));
            Assert.Equal("r1", read.RowGuid);
            Assert.Equal("甲公司", read.DanWeiName);
            Assert.Equal("bd1", read.BiaoDuanGuid);

            read.DanWeiName = "乙公司";
            read.Update(db);
            Assert.Equal("乙公司", PingBiao_KaiBiaoTouBiao.QueryList(db, "", new DBCmdParameter("BiaoDuanGuid", "bd1"))[0].DanWeiName);

            read.Delete(db);
            Assert.Null(PingBiao_KaiBiaoTouBiao.QueryOne(db, "", new DBCmdParameter("DanWeiGuid", "dw1")));
        }

        [Fact]
        public void Scoring_settings_and_points_read_back()
        {
            File.WriteAllBytes(_dbFile, Resources.db2);
            DBOperateBase db = new DBOperateBase("Data Source=" + _dbFile + ";Version=3;", ProviderType.Sqlite);
            new PingBiao_Parameter { RowGuid = "p1", BiaoDuanGuid = "bd1", ChuBuPWS = 5 }.Insert(db);
            Assert.Equal(5, PingBiao_Parameter.QueryOne(db, "", new DBCmdParameter("biaoDuanGuid", "bd1")).ChuBuPWS);

            new PingBiao_PFD { RowGuid = "f1", BiaoDuanGuid = "bd1", PFDName = "报价", PFDType = 1, IsZJF = 0, AutoCalc = 1, D1Min = 0, D1Max = 100, IsMustPass = 0, PWS = 3 }.Insert(db);
            PingBiao_PFD pfd = PingBiao_PFD.QueryOne(db, "", new DBCmdParameter("BiaoDuanGuid", "bd1"));
            Assert.Equal("f1", pfd.RowGuid);
            Assert.Equal(3, pfd.PWS);
        }

        [Fact]
        public void Rows_with_unset_numbers_read_back_and_a_where_text_alone_filters()
        {
            File.WriteAllBytes(_dbFile, Resources.db2);
            DBOperateBase db = new DBOperateBase("Data Source=" + _dbFile + ";Version=3;", ProviderType.Sqlite);
            // 只填了名称的评分点、没填初步评委数的参数：其数值列为 NULL
            new PingBiao_PFD { RowGuid = "f1", BiaoDuanGuid = "bd1", PFDName = "报价" }.Insert(db);
            new PingBiao_Parameter { RowGuid = "p1", BiaoDuanGuid = "bd1" }.Insert(db);

            PingBiao_PFD pfd = PingBiao_PFD.QueryOne(db, "BiaoDuanGuid='bd1'");
            Assert.Equal("报价", pfd.PFDName);
            Assert.Equal(0, pfd.PWS);
            Assert.Equal(0, PingBiao_Parameter.QueryOne(db, "", new DBCmdParameter("biaoDuanGuid", "bd1")).ChuBuPWS);
        }

        [Fact]
        public void Tech_file_entity_selects_itself_by_its_section()
        {
            File.WriteAllBytes(_dbFile, Resources.db2);
            DBOperateBase db = new DBOperateBase("Data Source=" + _dbFile + ";Version=3;", ProviderType.Sqlite);
            new PingBiao_ZB_TechFile { RowGuid = "t1", BiaoDuanGuid = "bd1", FileName = "技术标.pdf" }.Insert(db);

            PingBiao_ZB_TechFile file = new PingBiao_ZB_TechFile { BiaoDuanGuid = "bd1" };
            file.Select(db);
            Assert.Equal("技术标.pdf", file.FileName);
        }

        [Fact]
        public void Update_before_load_is_refused()
        {
            File.WriteAllBytes(_dbFile, Resources.db2);
            DBOperateBase db = new DBOperateBase("Data Source=" + _dbFile + ";Version=3;", ProviderType.SQLite);
            PingBiao_KaiBiaoTouBiao tb = new PingBiao_KaiBiaoTouBiao { DanWeiName = "x" };
            Exception ex = Assert.Throws<Exception>(() => tb.Update(db));
            Assert.Contains("未初始化", ex.Message);
        }
    }
}
