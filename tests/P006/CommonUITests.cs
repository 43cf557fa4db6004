using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.DB;
using TalmeLia.Bizlogic.Entity;
using TalmeLia.Bizlogic.Project;
using TalmeLia.CommonUI.Forms;
using TalmeLia.CommonUI.Forms.Project;
using TalmeLia.CommonUI.Forms.Project.UploadCheck;
using TalmeLia.CommonUI.UserControls.Common;
using TalmeLia.CommonUI.UserControls.OnLineUpdate;
using Xunit;

namespace Tests.P006
{
    [Collection("P006")]
    public class CommonUITests
    {
        private readonly P006Env env;

        public CommonUITests(P006Env env)
        {
            this.env = env;
        }

        [Fact]
        public void TBFileUpload_ReadsToolSettings_ThenStopsAtTheCaKeyCheck()
        {
            string bid = Path.Combine(env.Root, "bid.xml");
            File.WriteAllText(bid, "<TBFile><UseZBFileGuid>zb-1</UseZBFileGuid><UserIdentifier>SN1</UserIdentifier><BiaoDuanNo>BD-1</BiaoDuanNo></TBFile>");
            using (TBFileUpload form = new TBFileUpload(new MyProject { AreaCode = "320100", PrjName = "道路工程", JmTbFilePath = bid }))
            {
                string msg = P006Env.RunClosingMessages(() => form.UploadBS(bid));
                // 设置读到了（否则是“上传投标文件失败”），CA锁替身报告没有锁，上传停在这里
                Assert.Contains("未检测到CA锁，请检查锁是否插好！", msg);
            }
        }

        [Fact]
        public void Upload_BehindTheCaCheck_SendsTheFile_ThenLogsAndStampsTheProject()
        {
            // UploadBS 过了CA锁检查之后的步骤（替身没有锁，序列号取文件里的 UserIdentifier）
            string bid = Path.Combine(env.Root, "bid.xml");
            File.WriteAllText(bid, "<TBFile><UseZBFileGuid>zb-2</UseZBFileGuid><UserIdentifier>SN1</UserIdentifier><BiaoDuanName>一标段</BiaoDuanName><BiaoDuanNo>BD-2</BiaoDuanNo><Content>"
                + new string('A', 200 * 1024) + "</Content></TBFile>");
            string dbPath = Path.Combine(Path.GetDirectoryName(env.ExePath), "BasicDB", "ZJOpenGC.db3");
            string uploadUrl = new ConnectTB().GetWebServiceIP(dbPath, "320100", "TBFileUploadIP");
            string data = Path.Combine(env.Root, "TalmeLia.db");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "TalmeLia.db"), data);
            DB_MyProject projects = new DB_MyProject { connection = new SQLiteConnection("Data Source=" + data) };
            DB_LogInfo logs = new DB_LogInfo { connection = new SQLiteConnection("Data Source=" + data) };
            MyProject prj = new MyProject { CreateGuid = Guid.NewGuid().ToString(), PrjName = "道路工程", BiaoDuanNo = "BD-2", AreaCode = "320100", ProjectType = "1", IsDel = 0, IsFinish = 0, IsDaYi = 0 };
            projects.Insert(prj);
            using (BidUploadServer.UploadServer server = new BidUploadServer.UploadServer(new Uri(uploadUrl).Port, Path.Combine(env.Root, "upload")))
            {
                server.Start();
                FileUploader.UpFileInnerInfo info = FileUploader.GetXmlFileInfo(bid);
                Assert.True(new UploadExtCheck().ExtCheck(info, "SN1", new ConnectTB().GetWebServiceIP(dbPath, "320100", "WebServiceIP"), prj.AreaCode));
                Assert.Equal("SN1", info.DogNum);
                string result = new FileUploader().UploadFile(prj, info, uploadUrl, FileSecurity.HashFile(bid), 500);
                Assert.Contains("Success", result);
                Assert.Equal(File.ReadAllBytes(bid), File.ReadAllBytes(Path.Combine(server.DataDir, "zb-2_BD-2.file")));
            }
            logs.LogInsert("投标文件上传", "成功上传了" + prj.PrjName + "项目的投标文件", "上传", prj.BiaoDuanNo);
            projects.UpdateLastTbFileUpTime(prj.CreateGuid);
            Assert.Contains(logs.GetAllLogInfoByKey("道路工程", null), l => l.OperateMode == "上传");
            Assert.False(string.IsNullOrEmpty(projects.SelectByCreateGuid(prj.CreateGuid).LastTbFileUpTime));
        }

        [Fact]
        public void UploadExtCheck_RefusesABidFileWithoutBidSectionNo()
        {
            string bid = Path.Combine(env.Root, "nobd.xml");
            File.WriteAllText(bid, "<TBFile><UseZBFileGuid>zb-1</UseZBFileGuid><UserIdentifier>SN1</UserIdentifier></TBFile>");
            FileUploader.UpFileInnerInfo info = FileUploader.GetXmlFileInfo(bid);
            bool ok = true;
            string msg = P006Env.RunClosingMessages(() => ok = new UploadExtCheck().ExtCheck(info, "SN1", "", "320100"));
            Assert.False(ok);
            Assert.Contains("没有标段编号", msg);
        }

        [Fact]
        public void OnLineUpdatePage_ListsTheOlderTool_OneClickUpgradeResumesDownloadChecksMd5AndRunsInstaller()
        {
            string tmpDir = Path.Combine(env.ToolDir, "SoftUpdate", "Update_TempFile");
            Directory.CreateDirectory(tmpDir);
            string pkg = Path.Combine(tmpDir, "P006Tool1.0.1.exe");
            File.WriteAllBytes(pkg, env.Package.Take(1024).ToArray()); // 上次断在 1KB 处
            using (Form form = new Form())
            {
                OnLineUpdatePage page = new OnLineUpdatePage();
                form.Controls.Add(page);
                form.Show();
                UpdateControl item = P006Env.Field<Control>(page, "panelMyOrder").Controls.OfType<UpdateControl>().Single();
                Assert.Equal("投标工具", item.SoftName);
                Assert.Equal("当前版本：1.0.0", item.SoftVersion);
                Assert.Equal("可更新版本：1.0.1", item.NewVersion);

                P006Env.LeftClick(page.lblAllUpdate); // 一键升级：对每一项 PerformClick
                P006Env.WaitFor(() => item.lblPro.Text == "更新未完成" || item.lblPro.Text == "升级成功", 60);
                P006Env.WaitFor(() => File.Exists(pkg + ".log"), 30);
                Assert.Equal(env.Package, File.ReadAllBytes(pkg));
                lock (env.ServerLog) Assert.Contains("/Download/320100/TB/pkg1.file bytes=1024-", env.ServerLog.ToString());
                Assert.Equal("/S", File.ReadAllText(pkg + ".log"));
                // 替身安装程序不改版本号，装完再查仍有 1.0.1
                Assert.Equal("更新未完成", item.lblPro.Text);
            }
        }

        [Fact]
        public void UpdateControl_DeletesADownloadWhoseMd5DoesNotMatch()
        {
            UpdateControl item = new UpdateControl();
            TalmeLia.Bizlogic.SoftUpdate.UpConfig.Instance.ConfigPath = Path.Combine(env.ToolDir, "SoftUpdate", "UPconfig.xml");
            Assert.True(TalmeLia.Bizlogic.SoftUpdate.UpConfig.Instance.Init());
            TalmeLia.Bizlogic.SoftUpdate.UpConfig.Instance.CurrentVersion = "1.0.0";
            item._drv = UpdateControl.GetUpdateLst()[0];
            string file = Path.Combine(env.Root, "bad.exe");
            Assert.False(item.DownloadFile(env.Package.Length, file, "AAAAAAAAAAAAAAAAAAAAAA=="));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void PrintHZD_LoadsTheGivenHtml_AndPrintGoesToTheBrowser()
        {
            using (PrintHZD form = new PrintHZD { HTML = "<html><body>投标回执单 BD-1</body></html>" })
            {
                form.Show(); // Load 把 HTML 交给 WebBrowser
                WebBrowser browser = P006Env.Field<WebBrowser>(form, "webBrowser1");
                Button print = P006Env.Field<Button>(form, "btnPrintHZ");
                if (Type.GetType("Mono.Runtime") == null)
                {
                    P006Env.WaitFor(() => browser.ReadyState == WebBrowserReadyState.Complete, 10);
                    Assert.Contains("投标回执单 BD-1", browser.DocumentText);
                    P006Env.LeftClick(print);
                }
                else
                {
                    // Mono 的 WebBrowser 没有 HTML 引擎：不显示文档，Print 未实现
                    Exception ex = Assert.ThrowsAny<Exception>(() => P006Env.LeftClick(print));
                    Assert.IsType<NotImplementedException>(ex.InnerException);
                }
            }
        }

        [Fact]
        public void MessageAndConfirmButtons_WorkFromTheKeyboard()
        {
            // 键盘（回车、空格）按下按钮时 Click 带的是普通 EventArgs，与 PerformClick 相同
            using (MessageForm msg = new MessageForm("上传成功!", 1))
            {
                msg.Show();
                P006Env.Field<Button>(msg, "btnConfirm").PerformClick();
                Assert.False(msg.Visible);
            }
            using (ConfirmDialogForm confirm = new ConfirmDialogForm("删除项目", "是否删除？"))
            {
                confirm.Show();
                P006Env.Field<Button>(confirm, "btnConfirm").PerformClick();
                Assert.Equal(DialogResult.OK, confirm.DialogResult);
            }
        }

        [Fact]
        public void MessagesConfirmDialogAndPanels_Show()
        {
            using (MessageForm msg = new MessageForm("上传成功!", 1))
            {
                Assert.NotNull(msg.picTip.Image);
                Assert.Contains("上传成功!", P006Env.Field<Control>(msg, "lblInfo").Text);
                msg.Show();
                P006Env.LeftClick(P006Env.Field<Control>(msg, "btnConfirm"));
                Assert.False(msg.Visible);
            }
            using (ConfirmDialogForm confirm = new ConfirmDialogForm("删除项目", "是否删除？"))
            {
                confirm.Shown += (s, e) => confirm.BeginInvoke(new Action(() => P006Env.LeftClick(P006Env.Field<Control>(confirm, "btnConfirm"))));
                Assert.Equal(DialogResult.OK, confirm.ShowDialog());
            }
            using (Form host = new Form { ClientSize = new System.Drawing.Size(800, 600) })
            {
                NoNetControl noNet = new NoNetControl(800, 600);
                NoResultControl noResult = new NoResultControl("没有相关的软件", host);
                NoUpdateControl noUpdate = new NoUpdateControl("您安装的软件都为最新版本，无需更新!");
                host.Controls.AddRange(new Control[] { noNet, noResult, noUpdate });
                host.Show();
                Control middle = P006Env.Field<Control>(noNet, "panelMiddle");
                Assert.Equal(new System.Drawing.Point(400 - middle.Width / 2, 300 - middle.Height / 2), middle.Location);
                Assert.Equal("没有相关的软件", P006Env.Field<Control>(noResult, "lblInfo").Text);
                Assert.Equal("您安装的软件都为最新版本，无需更新!", noUpdate.lblInfo.Text);
            }
        }
    }
}
