using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoFormHelper;
using Alvorio.QB.QingBiaoModel;
using DataBaseInterFace;
using DSkin.Controls;
using Xunit;

namespace Tests.P002
{
    [Collection("P002")]
    public class ListCheckTests
    {
        internal static string WriteList(string dir, string name, params string[] items)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, "<QingDan><DanWeiGC No=\"01\" Name=\"土建\">" + string.Concat(items) + "</DanWeiGC></QingDan>");
            return file;
        }

        internal static string Item(string bh, string mc, string dj, string gcl)
        {
            return "<QingDanXiangMu Bh=\"" + bh + "\" Mc=\"" + mc + "\" Dj=\"" + dj + "\" Gcl=\"" + gcl + "\" JjcxId=\"0\"/>";
        }

        [Fact]
        public void NewQingDanPlug_ImportsTheFilesAndReadsTheResultsIntoGDate()
        {
            QingBiaoSettings.Init();
            GlobalQingBiao.gPro.AreaCode = "450100";
            string dir = Path.Combine(Path.GetTempPath(), "P002", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zb = WriteList(dir, "zb.xml", Item("0101", "平整场地", "0", "100"), Item("0102", "挖土方", "0", "50"));
            string tb = WriteList(dir, "tb.xml", Item("0101", "平整场地", "12", "100"), Item("0102", "挖土方", "0", "50"));
            string kzj = WriteList(dir, "kzj.xml", Item("0101", "平整场地", "10", "100"), Item("0102", "挖土方", "20", "50"));
            string conn = "Data Source=" + Path.Combine(dir, "qb.db3") + ";Version=3;";

            NewQingDanPlug plug = new NewQingDanPlug(null, null, null, null, conn, "450100", "", zb, tb, kzj, "1");
            plug.InitFunsDB(DbProviderType.SQLite);

            Assert.True(plug.StartQingBiao());
            Assert.Single(GlobalQingBiao.gDate.listQDTBQingDan);
            Assert.Equal("挖土方", GlobalQingBiao.gDate.listQDTBQingDan[0].Mc);
            // 投标总价 1200，控制价 2000
            Assert.Equal("1200", GlobalQingBiao.gDate.listKzjBj_TbZj[0]);
            Assert.Equal("2000", GlobalQingBiao.gDate.listKzjBj_TbZj[1]);
            Assert.True(GlobalQingBiao.gPro.IsKzj);
        }

        [Fact]
        public void CheckFormHelper_BindsLockAndMachinePairsAndCopiesThem()
        {
            QingBiaoSettings.Init();
            GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>()
            {
                new QingBiao_Data_TbTz_QingDanMessage { Qdjmssh = "LOCK-1", MachineMac = "MAC-1" },
                new QingBiao_Data_TbTz_QingDanMessage { Qdjmssh = "LOCK-1", MachineMac = "MAC-1" },
                new QingBiao_Data_TbTz_QingDanMessage { Qdjmssh = "LOCK-2", MachineMac = "MAC-2" }
            };
            DSkinLabel[] l = new DSkinLabel[12];
            for (int i = 0; i < l.Length; i++)
            {
                l[i] = new DSkinLabel();
            }
            l[0].Text = "锁号：";
            l[6].Text = "机器码：";
            QingBiaoCheckFormHelper helper = new QingBiaoCheckFormHelper(l[0], l[1], l[2], l[3], l[4], l[5], l[6], l[7], l[8], l[9], l[10], l[11]);

            helper.BindDZBSTZInfo();
            bool copied = false;
            string text = null;
            Thread sta = new Thread(() => { copied = helper.CopyDZBSTZInfo(); text = Clipboard.GetText(); });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();

            Assert.Equal("LOCK-2", l[2].Text);
            Assert.Equal("MAC-2", l[8].Text);
            Assert.Equal("", l[3].Text);
            Assert.True(copied);
            Assert.Contains("企业乙：LOCK-2", text);
        }
    }
}
