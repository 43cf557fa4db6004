using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests.P006
{
    /// <summary>
    /// 一台装了投标工具 P006Tool 1.0.0 的机器：注册表里的 exe 路径、exe.config 版本、SoftUpdate\UPconfig.xml、
    /// BasicDB\ZJOpenGC.db3，以及在 127.0.0.1:18086 上提供 1.0.1 升级包的升级服务替身（stubs/UpdateServer）
    /// </summary>
    public class P006Env : IDisposable
    {
        public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        public readonly string Root = Path.Combine(Path.GetTempPath(), "P006_" + Guid.NewGuid().ToString("N"));
        public readonly string ToolDir;
        /// <summary>注册表里的 exe 路径，按 Windows 的写法以 \ 接上文件名（Mono 靠 MONO_IOMAP=all 找到它）</summary>
        public readonly string ExePath;
        public readonly string RegKey = "P006Tool" + Guid.NewGuid().ToString("N");
        /// <summary>升级包：一个记下自己启动参数的小“安装程序”</summary>
        public readonly byte[] Package;
        public readonly StringBuilder ServerLog = new StringBuilder();
        private readonly Process server;

        public P006Env()
        {
            ToolDir = Path.Combine(Root, "tool");
            ExePath = ToolDir + "\\P006Tool.exe";
            Directory.CreateDirectory(Path.Combine(ToolDir, "SoftUpdate"));
            File.WriteAllText(Path.Combine(ToolDir, "P006Tool.exe"), "");
            File.WriteAllText(Path.Combine(ToolDir, "P006Tool.exe.config"), "<configuration><appSettings><add key=\"Version\" value=\"1.0.0\" /></appSettings></configuration>");
            File.WriteAllText(Path.Combine(ToolDir, "SoftUpdate", "UPconfig.xml"), "<UpConfig><AppName>P006Tool</AppName><MainUrl>http://127.0.0.1:18086</MainUrl><PackageSize>1</PackageSize></UpConfig>");
            // TBFileUpload 在 exe 所在目录（按本机 Path.GetDirectoryName 的算法）的 BasicDB 下找数据库
            string basicDb = Path.Combine(Path.GetDirectoryName(ExePath), "BasicDB");
            Directory.CreateDirectory(basicDb);
            File.Copy(Path.Combine(Repo, "006_TalmeLiaCommonUI", "BasicDB", "ZJOpenGC.db3"), Path.Combine(basicDb, "ZJOpenGC.db3"));
            using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(RegKey + "\\shell\\open\\command"))
                k.SetValue("", ExePath + " \"%1\"");

            string srv = Path.Combine(Root, "server");
            Directory.CreateDirectory(Path.Combine(srv, "320100", "TB"));
            string setup = Path.Combine(Root, "setup.exe");
            CompilerResults cr = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = setup },
                "class Setup { static void Main(string[] a) { System.IO.File.WriteAllText(System.Environment.GetCommandLineArgs()[0] + \".log\", string.Join(\" \", a)); } }");
            Assert.False(cr.Errors.HasErrors);
            Package = File.ReadAllBytes(setup);
            File.WriteAllBytes(Path.Combine(srv, "320100", "TB", "pkg1.file"), Package);
            File.WriteAllText(Path.Combine(srv, "packages.xml"), "<Packages><Package AppName=\"P006Tool\" Version=\"1.0.1\" XiaQu=\"320100\" Type=\"TB\" rowguid=\"pkg1\" /></Packages>");
            File.WriteAllText(Path.Combine(srv, "softwares.json"), "[{\"ConfigName\":\"投标工具\",\"CofigType\":\"TB\",\"RegistryLoc\":\"" + RegKey
                + "\\\\shell\\\\open\\\\command\",\"CurVersion\":\"1.0.1\",\"DQInfoList\":[{\"AreaCode\":\"320100\",\"AreaName\":\"南京\"}]}]");

            // 端口取替身自己的 App.config（18086）；软件列表也由它提供
            Tests.P005.P005Env.SetAppSetting("SoftWareListUrl", "http://127.0.0.1:18086/SoftWareList");
            typeof(TalmeLia.Bizlogic.Common.SoftWareBiz).GetField("_softWares", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            string exe = Path.Combine(Repo, "stubs", "UpdateServer", "bin", "Debug", "UpdateServer.exe");
            Assert.True(File.Exists(exe), "build stubs/UpdateServer first");
            server = Process.Start(new ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : exe, (Type.GetType("Mono.Runtime") != null ? "\"" + exe + "\" " : "") + "\"" + srv + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            server.OutputDataReceived += (s, e) => { lock (ServerLog) ServerLog.AppendLine(e.Data); };
            server.BeginOutputReadLine();
            WaitFor(() => { try { new WebClient().DownloadString("http://127.0.0.1:18086/SoftWareList"); return true; } catch { return false; } }, 20);
        }

        /// <summary>处理界面消息，直到 done 为真</summary>
        public static void WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>左键单击（WinForms 的按钮在鼠标单击时以 MouseEventArgs 触发 Click）</summary>
        public static void LeftClick(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>运行 action，其间弹出的模态提示框（MessageForm）被读出文字并关掉</summary>
        public static string RunClosingMessages(Action action)
        {
            StringBuilder texts = new StringBuilder();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is TalmeLia.CommonUI.Forms.MessageForm && f.Visible)
                    {
                        texts.Append(Field<Control>(f, "lblInfo").Text);
                        f.Close();
                        break;
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts.ToString();
        }

        public void Dispose()
        {
            try { server.Kill(); } catch { }
            try { Registry.ClassesRoot.DeleteSubKeyTree(RegKey); } catch { }
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>与 005 的测试共用 SoftWareBiz、UpConfig 等静态状态，不并行</summary>
    [CollectionDefinition("P006", DisableParallelization = true)]
    public class P006Collection : ICollectionFixture<P006Env> { }
}
