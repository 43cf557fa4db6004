using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Common.Animations;
using System.Diagnostics;
using TalmeLia.Bizlogic.Common;
using System.Xml;
using System.IO;
using Alvorio.KF11b.Bizlogic.Util;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Security.Cryptography;
using System.Web.Security;
using System.Web.Services;
using System.Data;
using System.Runtime.InteropServices;
using TalmeLia.Bizlogic.SoftUpdate;
using TalmeLia.CommonUI.Forms;

namespace TalmeLia.CommonUI.UserControls.OnLineUpdate
{
    /// <summary>
    /// 更新组件
    /// </summary>
    public class UpdateControl : DSkinUserControl
    {
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗口程序启动 http://msdn.microsoft.com/zh-cn/library/windows/desktop/ms633548.aspx
        

        //显示窗口设置
        //http://msdn.microsoft.com/zh-cn/library/dd145167.aspx  
        private const int WS_SHOWNORMAL = 1;//正常模式打开
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
        

        #region 组件设计器生成的代码
        // 控制更新线程
        public static List<Thread> currentThrend = new List<Thread>();
        // 线程锁对象
        private static object obj = new object();
        public const Int32 AW_BLEND = 524288;
        /// <summary>
        /// 软件图标
        /// </summary>
        public byte[] SoftImg { get; set; }
        /// <summary>
        /// 软件名称
        /// </summary>
        public string SoftName { get; set; }
        /// <summary>
        /// 软件版本
        /// </summary>
        public string SoftVersion { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        public string SoftDate { get; set; }
        /// <summary>
        /// 当前版本
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 可更新版本
        /// </summary>
        public string NewVersion { get; set; }
        /// <summary>
        /// 更新包地址
        /// </summary>
        public string DownloadUrl { get; set; }
        /// <summary>
        /// 注册表地址
        /// </summary>
        public string RegistryLoc { get; set; }
        /// <summary>
        /// 升级类型
        /// </summary>
        public string CofigType { get; set; }
        DSkinLabel lblName;
        private DSkinPen borderPen;
        DSkinLabel lblVersion;
        public DSkinButton lblUpdate;
        DSkinLabel lblinvisible;
        DSkinLabel lblNewVersion;
        public DataRowView _drv = null;
        public string drMd5 = "";
        public string drDownUrl = "";
        public string drSize = "";
        public string drVersion = "";
        public string drName = "";
        DataView updatelst = null;
        DSkinLabel picLogo;
        public DSkinLabel lblPro;
        DSkinLabel lblPath;
        DSkinLabel lblExeName;
        DSkinLabel lblDate;
        System.Windows.Forms.Label lblPic;//点击升级按钮时旁边出现的转圈图标
        System.Windows.Forms.Label lblFinish;//升级成功时显示的完成图标
        private System.ComponentModel.IContainer components = null;

        private delegate void UpdateProcessDlg(int value, string info);

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateControl()
        {
            InitializeComponent();
            this.Width = Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.96);
        }
       
        /// <summary>
        /// 加载时设置各控件位置
        /// </summary>
        private void SoftWareControl_Load(object sender, EventArgs e)
        {
            picLogo.BackgroundImage = new AlvorioAll.Bizlogic.Common.Function().BytesToImage(SoftImg);
            this.lblName.Text = SoftName;
            this.lblVersion.Text = SoftVersion;
            this.lblDate.Text = SoftDate;
            this.lblNewVersion.Text = NewVersion;
            lblNewVersion.Location = new Point(Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.75), this.lblNewVersion.Location.Y);
            lblUpdate.Location = new Point(Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.87), this.lblUpdate.Location.Y);
            lblPic.Location = new Point(Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.85), lblPic.Location.Y);
            lblPro.Location = new Point(Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.87), this.lblPro.Location.Y);
        }
        #endregion


        private void lbllateversion_Click(object sender, EventArgs e)
        {
            //只有点击鼠标左键（或一键升级的 PerformClick）的时候才执行
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == System.Windows.Forms.MouseButtons.Left)
            {
                //读取政务网客户端配置文件
                if (this.CofigType == "ZaoJia")
                {
                    Reg reg = new Reg();
                    //程序路径
                    string exePath = reg.GetExePath(this.RegistryLoc);
                    string path = exePath;
                    string appName = "";
                    if (File.Exists(exePath))
                    {
                        int index = exePath.LastIndexOf("\\");
                        if (index > 0)
                        {
                            string substr = exePath.Substring(index + 1, exePath.Length - index - 1);
                            //客户端配置文件地址
                            path = path.Replace(substr, "SoftUpdate") + "\\ClientConfig.muc";
                            appName = exePath.Replace(substr, "SoftUpdate");
                        }
                    }
                    lblPath.Text = appName;

                    //写入日志
                    Log.Write2LogFiles(this.SoftName + "启动检查");
                    try
                    {
                        //连接服务器获取muc文件内容
                        string ClientProUrl = ini.ProfileReadValue("ServerInfo", "ServerUrl", path);
                        WebRequest request = WebRequest.Create(ClientProUrl);
                        WebResponse response = request.GetResponse();
                        Stream streamResponse = response.GetResponseStream();
                        Encoding encoding = Encoding.GetEncoding("GB2312");
                        using (StreamReader sr = new StreamReader(streamResponse, encoding))
                        {
                            string result = sr.ReadToEnd();
                            StreamWriter writer = new StreamWriter(Application.StartupPath + "\\SoftUpdate\\update.muc");
                            writer.Write(result);
                            writer.Flush();
                            writer.Close();
                        }

                        string serverPath = Application.StartupPath + "\\SoftUpdate\\update.muc";
                        //当前版本
                        string versionClient = ini.ProfileReadValue("ProductInfo", "Version", path);
                        //最新版本
                        string versionServer = ini.ProfileReadValue("ProductInfo", "Version", serverPath);

                        int patchclient = Convert.ToInt32(ini.ProfileReadValue("ProductInfo", "Patch", path));
                        int patchserver = Convert.ToInt32(ini.ProfileReadValue("ProductInfo", "Patch", serverPath));
                        if (versionClient == versionServer && patchserver == patchclient)
                        {
                            return;
                        }
                        if (versionClient == versionServer && patchserver - patchclient == 1)
                        {
                            //增量包
                            drDownUrl = ini.ProfileReadValue("FileInfo", "ManualUrl", serverPath);
                            drMd5 = ini.ProfileReadValue("FileInfo", "Md5", serverPath);
                        }
                        else
                        {
                            //全量包
                            drDownUrl = ini.ProfileReadValue("BigFileInfo", "ManualUrl", serverPath);
                            drMd5 = ini.ProfileReadValue("BigFileInfo", "Md5", serverPath);
                        }
                        //升级包的大小
                        HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(drDownUrl);
                        HttpWebResponse webRequest = (HttpWebResponse)httpWebRequest.GetResponse();
                        drSize = webRequest.ContentLength.ToString();
                        drVersion = ini.ProfileReadValue("ProductInfo", "Version", serverPath) + "." + ini.ProfileReadValue("ProductInfo", "Patch", serverPath);
                        drName = drDownUrl.Substring(drDownUrl.LastIndexOf("/") + 1, drDownUrl.Length - drDownUrl.LastIndexOf("/") - 1).Replace(".exe", "");
                    }
                    catch (Exception ex)
                    {
                        MessageForm form = new MessageForm("更新服务器出现异常！\r\n" + ex.Message, 2);
                        form.ShowDialog();
                        return;
                    }
                    lblUpdate.Visible = false;
                    lblPro.Visible = true;
                    lblPic.Visible = true;
                    Thread thCopyFiles = new Thread(new ThreadStart(DownloadZJPackage));
                    thCopyFiles.Name = DateTime.Now + "TheadUpdate";
                    currentThrend.Add(thCopyFiles);
                    thCopyFiles.Start();
                }
                else
                {
                    Reg reg = new Reg();
                    //程序路径
                    string exePath = reg.GetExePath(this.RegistryLoc);
                    string appName = exePath;
                    if (File.Exists(exePath))
                    {
                        int index = exePath.LastIndexOf("\\");
                        if (index > 0)
                        {
                            string substr = exePath.Substring(index + 1, exePath.Length - index - 1);
                            appName = appName.Replace(substr, "");
                        }
                    }
                    //Module引用SoftUpdate
                    UpConfig.Instance.ConfigPath = appName + "SoftUpdate\\UPconfig.xml";
                    UpConfig.Instance.CurrentVersion = this.Version;
                    lblPath.Text = appName + "SoftUpdate\\Update_TempFile";
                    bool flag = UpConfig.Instance.Init();
                    if (!flag)
                    {
                        return;
                    }
                    drName = UpConfig.Instance.AppName;
                    //写入日志
                    Log.Write2LogFiles(this.SoftName + "启动检查");
                    bool checkNetResult = UpConfig.Instance.CheckNetwork();
                    if (checkNetResult == false)
                    {
                        return;
                    }
                    //判断能否获取版本信息
                    try
                    {
                        bool checkupdateresult = CheckHasUpdate();
                        if (!checkupdateresult)
                        {
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageForm form = new MessageForm("更新服务器出现异常！\r\n" + ex.Message, 2);
                        form.ShowDialog();
                        return;
                    }
                    if (updatelst.Count > 0)
                    {
                        _drv = updatelst[0];
                    }
                    lblUpdate.Visible = false;
                    lblPro.Visible = true;
                    lblPic.Visible = true;
                    Thread thCopyFiles = new Thread(new ThreadStart(DownloadPackage));
                    thCopyFiles.Name = DateTime.Now + "TheadUpdate";
                    currentThrend.Add(thCopyFiles);
                    thCopyFiles.Start();
                }
            }
        }

        protected void DownloadZJPackage()
        {
            UpdateProcess(0, "准备下载");
            try
            {
                string strServerPath1 = this.lblPath.Text;//程序下载地址
                //判断目录是否存在,不存在就创建一个
                if (!Directory.Exists(strServerPath1))
                    Directory.CreateDirectory(strServerPath1);
                strServerPath1 = strServerPath1 + "\\" + drName + ".exe";
                bool result = zjDownloadFile(Convert.ToInt32(drSize), strServerPath1, drMd5);
                if (!result)
                {
                    result = zjDownloadFile(Convert.ToInt32(drSize), strServerPath1, drMd5);
                    //下载失败，重新下载后仍失败
                    if (!result)
                    {
                        MessageForm form = new MessageForm("下载更新文件出错！提示", 2);
                        form.ShowDialog();
                        this.lblUpdate.Visible = true;
                        this.lblPro.Visible = false;
                        this.lblPic.Visible = false;
                        return;
                    }
                }
                UpdateProcess(100, "下载完成，准备更新");
                Process[] ps = Process.GetProcessesByName("Alvorio.WPF.ZaoJia.Boot");
                foreach (Process process in ps)
                {
                    MessageForm form = new MessageForm("程序已经运行！请关闭后再试。", 2);
                    form.ShowDialog();
                    ShowWindowAsync(process.MainWindowHandle, WS_SHOWNORMAL);//显示
                    SetForegroundWindow(process.MainWindowHandle);//当到顶端
                    return;
                }
                Process p = Process.Start(strServerPath1, "/S");
                UpdateProcess(100, "正在安装");
                //如果安装未完成一直等待
                while (Process.GetProcessesByName(drName).ToList<Process>().Count > 0)
                {

                }
                try
                {
                    Thread.Sleep(100);
                    //重新检查是否存在更新
                    Reg reg = new Reg();
                    //程序路径
                    string exePath = reg.GetExePath(this.RegistryLoc);
                    if (File.Exists(exePath))
                    {
                        string path = exePath;
                        int index = exePath.LastIndexOf("\\");
                        if (index > 0)
                        {
                            string substr = exePath.Substring(index + 1, exePath.Length - index - 1);
                            //客户端配置文件地址
                            path = path.Replace(substr, "SoftUpdate") + "\\ClientConfig.muc";
                        }
                        string serverPath = Application.StartupPath + "\\SoftUpdate\\update.muc";
                        //当前版本
                        string versionClient = ini.ProfileReadValue("ProductInfo", "Version", path);
                        //最新版本
                        string versionServer = ini.ProfileReadValue("ProductInfo", "Version", serverPath);

                        int patchclient = Convert.ToInt32(ini.ProfileReadValue("ProductInfo", "Patch", path));
                        int patchserver = Convert.ToInt32(ini.ProfileReadValue("ProductInfo", "Patch", serverPath));
                        if (versionClient == versionServer && patchserver == patchclient)
                        {
                            UpdateProcess(100, "升级成功");
                        }
                        else { UpdateProcess(100, "更新未完成"); }
                    }
                }
                catch (Exception ex)
                {
                    return;
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            { return; }
            catch (Exception ex)
            {
                MessageForm form = new MessageForm("下载更新文件出错！\r\n" + ex.Message + "提示", 2);
                form.ShowDialog();
            }
        }
        /// <summary>
        /// 下载文件的方法
        /// </summary>
        /// <param name="maxSize">文件大小</param>
        /// <param name="exePath">文件的路径</param>
        /// <param name="md5check">文件的MD5</param>
        /// <returns></returns>
        public bool zjDownloadFile(long maxSize, string exePath, string md5check)
        {
            UpdateProcess(0, "开始下载");
            // 截取的块大小
            int batchSize = 1024 * 500;
            int index = 0; // 截取的开始点
            long hasSize = 0;
            //检查存在性
            if (File.Exists(exePath))
            {
                UpdateProcess(10, "准备继续传");
                //获得文件大小，确定开始位置
                hasSize = new FileInfo(exePath).Length;
                index = Convert.ToInt32(hasSize / batchSize + 1);
                if (hasSize % batchSize == 0)
                    index = Convert.ToInt32(hasSize / batchSize);
            }
            else
                File.Create(exePath).Close();
            //正确的进度值
            double v = hasSize * 100 / maxSize;
            if (v != 100)
            {
                // webresponse直接下载
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(drDownUrl);
                // 文件的某一部分
                if (hasSize > 0)
                    req.AddRange(Convert.ToInt32(hasSize));
                GC.Collect();
                var stream = req.GetResponse().GetResponseStream();
                int sz = 0;
                byte[] bs = new byte[batchSize];
                UpdateProcess(Convert.ToInt32(v), "开始下载" + v.ToString("0") + "%");
                using (FileStream fs = new FileStream(exePath, FileMode.Open, FileAccess.Write))
                {
                    fs.Position = hasSize;
                    try
                    {
                        while (true)
                        {
                            sz = stream.Read(bs, 0, bs.Length);
                            if (sz == 0)
                                break;
                            fs.Write(bs, 0, sz);
                            hasSize += sz;
                            v = hasSize * 100 / maxSize;
                            UpdateProcess(Convert.ToInt32(v), "开始下载" + v.ToString("0") + "%");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        fs.Close();
                        stream.Close();
                    }
                }
            }
            //验证MD5值
            FileStream fileobj = File.Open(exePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] dataOfFile = MD5.Create().ComputeHash(fileobj);
            fileobj.Close();
            StringBuilder cd = new StringBuilder();
            for (int i = 0; i < dataOfFile.Length; i++)
            {
                cd.Append(dataOfFile[i].ToString("x2"));
            }
            UpdateProcess(100, "下载完成，验证中");
            if (md5check.Equals(cd.ToString().ToUpper()))
                return true;
            else
            {
                File.Delete(exePath);
                return false;
            }
        }


        public bool CheckHasUpdate()
        {
            try
            {
                //写入日志
                Log.Write2LogFiles(SoftName + "检查是否有更新");
                //检查是否存在更新包
                updatelst = GetUpdateLst();
                return updatelst.Count > 0;
            }
            catch (Exception e)
            {
                Log.Write2LogFiles(this.SoftName + "检查出错:" + e.Message + Environment.NewLine + e.StackTrace);
                throw e;
            }
        }
        /// <summary>
        /// 获取更新列表
        /// </summary>
        /// <returns></returns>
        public static DataView GetUpdateLst()
        {
            DataTable dt = new DataTable();
            //判断当前网站是Http还是webservice
            if (UpConfig.Instance.MainUrl.Contains(".asmx"))
            {
                dt = new Webs().GetPackageList();
            }
            else
            {
                dt = new Http().GetPackageList();
            }
            return dt.DefaultView;
        }
        protected void DownloadPackage()
        {
            UpdateProcess(0, "准备下载");
            string strMD5 = "";
            try
            {
                strMD5 = _drv["MD5"].ToString();
                string strServerPath1 = this.lblPath.Text;//程序下载地址
                //判断目录是否存在,不存在就创建一个
                if (!Directory.Exists(strServerPath1))
                    Directory.CreateDirectory(strServerPath1);
                strServerPath1 = strServerPath1 + "\\" + drName + _drv["Version"] + ".exe";
                bool result = DownloadFile(Convert.ToInt32(_drv["Size"].ToString()), strServerPath1, strMD5);
                if (!result)
                {
                    result = DownloadFile(Convert.ToInt32(_drv["Size"].ToString()), strServerPath1, strMD5);
                    //下载失败，重新下载后仍失败
                    if (!result)
                    {
                        MessageForm form = new MessageForm("下载更新文件出错！提示", 2);
                        form.ShowDialog();
                        this.lblUpdate.Visible = true;
                        this.lblPro.Visible = false;
                        this.lblPic.Visible = false;
                        return;
                    }
                }
                UpdateProcess(100, "下载完成，准备更新");
                //判断进程是否已经存在
                Reg reg = new Reg();
                //程序路径
                string exePath = reg.GetExePath(this.RegistryLoc);
                //显示名称
                int index = exePath.LastIndexOf("\\");
                string appName = "";
                if (index > 0)
                {
                    string substr = exePath.Substring(index + 1, exePath.Length - index - 1);
                    appName = substr.Remove(substr.IndexOf("."));
                }
                Process[] ps = Process.GetProcessesByName(appName);
                foreach (Process process in ps)
                {
                    MessageForm form = new MessageForm("程序已经运行！请关闭后再试。", 2);
                    form.ShowDialog();
                    ShowWindowAsync(process.MainWindowHandle, WS_SHOWNORMAL);//显示
                    SetForegroundWindow(process.MainWindowHandle);//当到顶端
                    return;
                }
                Process p = Process.Start(strServerPath1, "/S");
                UpdateProcess(100, "正在安装");
                //如果安装未完成一直等待
                while (Process.GetProcessesByName(drName + _drv["Version"]).ToList<Process>().Count > 0)
                {

                }
                try
                {
                    Thread.Sleep(100);
                    if (this.CofigType == "TB")
                    {
                        //重新检查是否存在更新
                        Reg reg1 = new Reg();
                        //程序路径
                        string exePath1 = reg1.GetExePath(this.RegistryLoc);
                        string version = "";
                        if (File.Exists(exePath1))
                        {
                            string confPath = exePath1 + ".config";
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.Load(confPath);
                            string versionStr = "";
                            foreach (XmlNode node in xmlDoc.GetElementsByTagName("add"))
                            {
                                if (node.Attributes["key"] != null && !string.IsNullOrEmpty(node.Attributes["key"].Value))
                                {
                                    if (node.Attributes["key"].Value == "Version")
                                    {
                                        versionStr = node.Attributes["value"].Value;
                                        break;
                                    }
                                }
                            }
                            if (versionStr.Split(new char[] { '.' }).Count<string>() > 1)
                            {
                                version = versionStr;
                            }
                            else 
                            {
                                version =new Trip3DES().DecryptString(versionStr, "Version");
                            }
                        }
                        UpConfig.Instance.CurrentVersion = version;
                        bool hasupdate = CheckHasUpdate();
                        if (!hasupdate)
                        {
                            UpdateProcess(100, "升级成功");
                        }
                        else { UpdateProcess(100, "更新未完成"); }
                    }
                    else
                    {
                        //重新检查是否存在更新
                        Reg reg1 = new Reg();
                        //程序路径
                        string exePath1 = reg1.GetExePath(this.RegistryLoc);
                        string iniPath = exePath1;
                        int index1 = exePath1.LastIndexOf("\\");
                        if (index1 > 0)
                        {
                            string substr = exePath1.Substring(index1 + 1, exePath1.Length - index1 - 1);
                            //Config.ini地址
                            iniPath = iniPath.Replace(substr, "Config.ini");
                        }
                        FileInfo info = new FileInfo(iniPath);
                        string versionClient = ini.ProfileReadValue("AppConfig", "Version", iniPath);

                        UpConfig.Instance.CurrentVersion = versionClient;
                        bool hasupdate = CheckHasUpdate();
                        if (!hasupdate)
                        {
                            UpdateProcess(100, "升级成功");
                        }
                        else { UpdateProcess(100, "更新未完成"); }
                    }
                }
                catch (Exception ex)
                {
                    return;
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            { return; }
            catch (Exception ex)
            {
                MessageForm form = new MessageForm("下载更新文件出错！\r\n" + ex.Message + "提示", 2);
                form.ShowDialog();
            }
        }
        /// <summary>
        /// 更新进度条方法
        /// </summary>
        /// <param name="value"></param>
        /// <param name="info"></param>
        private void UpdateProcess(int value, string info)
        {
            if (this.lblPro.InvokeRequired)
            {
                UpdateProcessDlg up = new UpdateProcessDlg(this.UpdateProcess);
                this.Invoke(up, new object[] { value, info });
            }
            else
            {
                this.lblPro.Text = info;
                if (info == "升级成功")
                {
                    this.lblPic.Visible = false;
                    this.lblFinish.Visible = true;
                    this.lblPro.ForeColor = Color.FromArgb(59,202,116);
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// 下载文件的方法
        /// </summary>
        /// <param name="maxSize">文件大小</param>
        /// <param name="exePath">文件的路径</param>
        /// <param name="md5check">文件的MD5</param>
        /// <returns></returns>
        public bool DownloadFile(long maxSize, string exePath, string md5check)
        {
            if (UpConfig.Instance.IsUseSocket)
            {
                return DownloadFile_Socket(maxSize, exePath, md5check);
            }

            UpdateProcess(0, "开始下载");
            // 截取的块大小
            int batchSize = UpConfig.Instance.PackageSize * 1024;
            int index = 0; // 截取的开始点
            long hasSize = 0;
            //检查存在性
            if (File.Exists(exePath))
            {
                UpdateProcess(10, "准备继续传");
                //获得文件大小，确定开始位置
                hasSize = new FileInfo(exePath).Length;
                index = Convert.ToInt32(hasSize / batchSize + 1);
                if (hasSize % batchSize == 0)
                    index = Convert.ToInt32(hasSize / batchSize);
            }
            else
                File.Create(exePath).Close();
            if (UpConfig.Instance.MainUrl.ToString().Contains(".asmx"))
            {
                int endIndex = Convert.ToInt32(maxSize / batchSize + 1);
                if (maxSize % batchSize == 0)
                    endIndex = Convert.ToInt32(maxSize / batchSize);
                ZXGXInterface zxgxInterface = new ZXGXInterface(UpConfig.Instance.MainUrl);
                EncrySoapHeaders ss1 = new EncrySoapHeaders();
                ss1.SoftName = "Alvorio";
                ss1.ValidateCode = FormsAuthentication.HashPasswordForStoringInConfigFile("<validate-key>", "MD5");
                zxgxInterface.EncrySoapHeaderValue = ss1;
                float jd = 90f / endIndex;
                float v = index * jd;
                UpdateProcess((int)v, "开始下载" + v.ToString("0") + "%");
                for (int i = index; i < endIndex; i++)
                {
                    //filestream为了续传 
                    using (FileStream fs = new FileStream(exePath, FileMode.Open, FileAccess.Write))
                    {
                        object buff = zxgxInterface.DownLoadPackage(batchSize, i, _drv["rowguid"].ToString());
                        byte[] bs = (byte[])buff;
                        ///流是从尾部写入数据,需把指针移到流的尾部  
                        fs.Position = i * batchSize;
                        fs.Write(bs, 0, bs.Length);
                        fs.Close();
                        v = (i + 1) * jd;
                        UpdateProcess((int)v, "开始下载" + v.ToString("0") + "%");
                    }
                }
            }
            else
            {
                // 正确的进度值
                double v = hasSize * 100 / maxSize;
                if (v != 100)
                {
                    // webresponse直接下载
                    string Url = UpConfig.Instance.MainUrl + "/Download/" + _drv["XiaQu"].ToString() + "/" + _drv["Type"].ToString() + "/" + _drv["rowguid"].ToString() + ".file";
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                    // 文件的某一部分
                    if (hasSize > 0)
                        req.AddRange(Convert.ToInt32(hasSize));
                    GC.Collect();
                    var stream = req.GetResponse().GetResponseStream();
                    int sz = 0;
                    byte[] bs = new byte[batchSize];
                    UpdateProcess(Convert.ToInt32(v), "开始下载" + v.ToString("0") + "%");
                    using (FileStream fs = new FileStream(exePath, FileMode.Open, FileAccess.Write))
                    {
                        fs.Position = hasSize;
                        try
                        {
                            while (true)
                            {
                                sz = stream.Read(bs, 0, bs.Length);
                                if (sz == 0)
                                    break;
                                fs.Write(bs, 0, sz);
                                hasSize += sz;
                                v = hasSize * 100 / maxSize;
                                UpdateProcess(Convert.ToInt32(v), "开始下载" + v.ToString("0") + "%");

                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            fs.Close();
                            stream.Close();
                        }
                    }
                }
            }
            //验证MD5值
            FileStream fileobj = File.Open(exePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] dataOfFile = new MD5CryptoServiceProvider().ComputeHash(fileobj);
            fileobj.Close();
            UpdateProcess(100, "下载完成，验证中");
            if (md5check.Equals(Convert.ToBase64String(dataOfFile)))
                return true;
            else
            {
                File.Delete(exePath);
                return false;
            }
        }

        /// <summary>
        /// 下载文件的方法
        /// </summary>
        /// <param name="maxSize">文件大小</param>
        /// <param name="exePath">文件的路径</param>
        /// <param name="md5check">文件的MD5</param>
        /// <returns></returns>
        public bool DownloadFile_Socket(long maxSize, string exePath, string md5check)
        {
            UpdateProcess(0, "开始下载");
            // 截取的块大小
            int batchSize = UpConfig.Instance.PackageSize * 1024;
            int index = 0; // 截取的开始点
            long hasSize = 0;
            //检查存在性
            if (File.Exists(exePath))
            {
                UpdateProcess(10, "准备继续传");
                //获得文件大小，确定开始位置
                hasSize = new FileInfo(exePath).Length;
                index = Convert.ToInt32(hasSize / batchSize + 1);
                if (hasSize % batchSize == 0)
                    index = Convert.ToInt32(hasSize / batchSize);
            }
            else
                File.Create(exePath).Close();
            if (UpConfig.Instance.MainUrl.ToString().Contains(".asmx"))
            {
                int endIndex = Convert.ToInt32(maxSize / batchSize + 1);
                if (maxSize % batchSize == 0)
                    endIndex = Convert.ToInt32(maxSize / batchSize);

                float jd = 90f / endIndex;
                float v = index * jd;
                UpdateProcess((int)v, "开始下载" + v.ToString("0") + "%");
                for (int i = index; i < endIndex; i++)
                {
                    //filestream为了续传 
                    using (FileStream fs = new FileStream(exePath, FileMode.Open, FileAccess.Write))
                    {


                        string se = "";
                        string href = "";//默认空字符串即可


                        string sUrl = @"http://alvorio.example/DownLoadPackage";//XML命名空间
                        string req = "<EncrySoapHeader xmlns=\"http://alvorio.example/\"><SoftName>Alvorio</SoftName><ValidateCode>" + FormsAuthentication.HashPasswordForStoringInConfigFile("<validate-key>", "MD5") + "</ValidateCode></EncrySoapHeader>";//SOAP报文头

                        string resoult = SocketTool.CreateSoapWrap(req, "<DownLoadPackage xmlns=\"http://alvorio.example/\">"
                        + "<BatchSize>" + batchSize + "</BatchSize>" + "<index>" + i + "</index><RowGuid>" + _drv["rowguid"] + "</RowGuid></DownLoadPackage>");
                        Socket socket = SocketTool.CreateSocketPost(UpConfig.Instance.MainUrl, ref href, ref se, sUrl, resoult);


                        string bodyStr = SocketTool.getSoapBody(se, socket);
                        byte[] bs = Convert.FromBase64String(bodyStr);

                        ///流是从尾部写入数据,需把指针移到流的尾部  
                        fs.Position = i * batchSize;
                        fs.Write(bs, 0, bs.Length);
                        fs.Close();
                        v = (i + 1) * jd;
                        UpdateProcess((int)v, "开始下载" + v.ToString("0") + "%");
                    }
                }
            }
            else
            {
                // 正确的进度值
                double v = hasSize * 100 / maxSize;
                if (v != 100)
                {
                    // webresponse直接下载

                    string se = "";
                    string href = "";//默认空字符串即可


                    string sUrl = UpConfig.Instance.MainUrl + "/Download/" + _drv["XiaQu"].ToString() + "/" + _drv["Type"].ToString() + "/" + _drv["rowguid"].ToString() + ".file";

                    Socket socket = SocketTool.CreateSocket(sUrl, ref href, ref se, (int)hasSize);

                    if (!(se.Contains("200 OK") || se.Contains("206 Partial Content")))
                    {
                        throw new Exception("服务器访问失败:" + se);
                    }

                    int contentLength = SocketTool.getBodyLenFromHead(se);

                    Stream stream = new InnerStream(socket);//继承Stream,接受Socket流
                    int sz = 0;
                    byte[] bs = new byte[batchSize];

                    UpdateProcess(Convert.ToInt32(v), "开始下载" + v.ToString("0") + "%");
                    using (FileStream fs = new FileStream(exePath, FileMode.Open, FileAccess.Write))
                    {
                        fs.Position = hasSize;
                        try
                        {
                            int streamTotalReadLen = 0;//本次获取的长度
                            while (true)
                            {
                                sz = stream.Read(bs, 0, bs.Length);
                                if (sz == 0)
                                    break;
                                fs.Write(bs, 0, sz);
                                hasSize += sz;
                                v = hasSize * 100 / maxSize;
                                UpdateProcess(Convert.ToInt32(v), "开始下载" + v.ToString("0") + "%");

                                streamTotalReadLen += sz;
                                if (contentLength == streamTotalReadLen)
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            fs.Close();
                            stream.Close();
                        }
                    }
                }
            }
            //验证MD5值
            FileStream fileobj = File.Open(exePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] dataOfFile = new MD5CryptoServiceProvider().ComputeHash(fileobj);
            fileobj.Close();
            UpdateProcess(100, "下载完成，验证中");
            if (md5check.Equals(Convert.ToBase64String(dataOfFile)))
                return true;
            else
            {
                File.Delete(exePath);
                return false;
            }
        }

        #region 鼠标movein和moveout事件的变化
        private void lblOpen_MouseHover(object sender, EventArgs e)
        {
            lblUpdate.BaseColor = Color.FromArgb(251, 166, 66);
            Borders.AllColor = Color.FromArgb(61, 146, 245);
        }

        private void lblOpen_MouseLeave(object sender, EventArgs e)
        {
            lblUpdate.BaseColor = Color.FromArgb(61, 146, 245);
            Borders.AllColor = Color.FromArgb(0, 0, 0, 0);
        }
        #endregion

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new DSkin.Controls.DSkinLabel();
            this.borderPen = new DSkin.Controls.DSkinPen(this.components);
            this.lblVersion = new DSkin.Controls.DSkinLabel();
            this.lblUpdate = new DSkin.Controls.DSkinButton();
            this.lblinvisible = new DSkin.Controls.DSkinLabel();
            this.lblNewVersion = new DSkin.Controls.DSkinLabel();
            this.picLogo = new DSkin.Controls.DSkinLabel();
            this.lblPro = new DSkin.Controls.DSkinLabel();
            this.lblPath = new DSkin.Controls.DSkinLabel();
            this.lblExeName = new DSkin.Controls.DSkinLabel();
            this.lblDate = new DSkin.Controls.DSkinLabel();
            this.lblPic = new System.Windows.Forms.Label();
            this.lblFinish = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblName.Location = new System.Drawing.Point(141, 28);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(132, 24);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "fenravio(江苏版)";
            // 
            // borderPen
            // 
            this.borderPen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(225)))), ((int)(((byte)(235)))));
            this.borderPen.CompoundArray = new float[0];
            this.borderPen.DashPattern = new float[0];
            this.borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.borderPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lblVersion.Location = new System.Drawing.Point(141, 67);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(121, 19);
            this.lblVersion.TabIndex = 9;
            this.lblVersion.Text = "当前版本：10.0.0.1";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUpdate
            // 
            this.lblUpdate.AdaptImage = true;
            this.lblUpdate.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblUpdate.Borders.AllWidth = 0;
            this.lblUpdate.Borders.BottomWidth = 0;
            this.lblUpdate.Borders.LeftWidth = 0;
            this.lblUpdate.Borders.RightWidth = 0;
            this.lblUpdate.Borders.TopWidth = 0;
            this.lblUpdate.ButtonBorderColor = System.Drawing.Color.FromArgb(169, 187, 219);
            this.lblUpdate.ButtonBorderWidth = 0;
            this.lblUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lblUpdate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpdate.ForeColor = System.Drawing.Color.White;
            this.lblUpdate.HoverColor = System.Drawing.Color.Empty;
            this.lblUpdate.HoverImage = null;
            this.lblUpdate.IsPureColor = true;
            this.lblUpdate.Location = new System.Drawing.Point(1514, 36);
            this.lblUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.NormalImage = null;
            this.lblUpdate.PressColor = System.Drawing.Color.Empty;
            this.lblUpdate.PressedImage = null;
            this.lblUpdate.Radius = 3;
            this.lblUpdate.ShowButtonBorder = true;
            this.lblUpdate.Size = new System.Drawing.Size(118, 38);
            this.lblUpdate.TabIndex = 101;
            this.lblUpdate.Text = "升级";
            this.lblUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUpdate.TextPadding = 0;
            this.lblUpdate.Click += new System.EventHandler(this.lbllateversion_Click);
            this.lblUpdate.MouseLeave += new System.EventHandler(this.lblOpen_MouseLeave);
            this.lblUpdate.MouseHover += new System.EventHandler(this.lblOpen_MouseHover);
            // 
            // lblinvisible
            // 
            this.lblinvisible.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblinvisible.ForeColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lblinvisible.Location = new System.Drawing.Point(591, 53);
            this.lblinvisible.Name = "lblinvisible";
            this.lblinvisible.Size = new System.Drawing.Size(1, 20);
            this.lblinvisible.TabIndex = 102;
            this.lblinvisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblinvisible.Visible = false;
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNewVersion.ForeColor = System.Drawing.Color.FromArgb(66, 125, 231);
            this.lblNewVersion.Location = new System.Drawing.Point(1295, 45);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(134, 19);
            this.lblNewVersion.TabIndex = 103;
            this.lblNewVersion.Text = "可更新版本：10.0.0.1";
            this.lblNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picLogo
            // 
            this.picLogo.AutoSize = false;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLogo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picLogo.ForeColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.picLogo.Location = new System.Drawing.Point(18, 14);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(104, 81);
            this.picLogo.TabIndex = 104;
            this.picLogo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPro
            // 
            this.lblPro.AutoSize = false;
            this.lblPro.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPro.ForeColor = System.Drawing.Color.FromArgb(66, 125, 231);
            this.lblPro.Location = new System.Drawing.Point(1513, 46);
            this.lblPro.Name = "lblPro";
            this.lblPro.Size = new System.Drawing.Size(148, 19);
            this.lblPro.TabIndex = 105;
            this.lblPro.Text = "下载中 100%";
            this.lblPro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPro.Visible = false;
            // 
            // lblPath
            // 
            this.lblPath.Location = new System.Drawing.Point(850, 72);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(2, 14);
            this.lblPath.TabIndex = 107;
            this.lblPath.Visible = false;
            // 
            // lblExeName
            // 
            this.lblExeName.Location = new System.Drawing.Point(926, 71);
            this.lblExeName.Name = "lblExeName";
            this.lblExeName.Size = new System.Drawing.Size(2, 14);
            this.lblExeName.TabIndex = 108;
            this.lblExeName.Visible = false;
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDate.ForeColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lblDate.Location = new System.Drawing.Point(279, 66);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(146, 19);
            this.lblDate.TabIndex = 109;
            this.lblDate.Text = "发行日期：2019-01-21";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPic
            // 
            this.lblPic.BackColor = System.Drawing.Color.White;
            this.lblPic.Image = global::TalmeLia.CommonUI.Properties.Resources.circle;
            this.lblPic.Location = new System.Drawing.Point(1472, 42);
            this.lblPic.Name = "lblPic";
            this.lblPic.Size = new System.Drawing.Size(28, 25);
            this.lblPic.TabIndex = 110;
            this.lblPic.Visible = false;
            // 
            // lblFinish
            // 
            this.lblFinish.BackColor = System.Drawing.Color.White;
            this.lblFinish.Image = global::TalmeLia.CommonUI.Properties.Resources.finish;
            this.lblFinish.Location = new System.Drawing.Point(1472, 42);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.Size = new System.Drawing.Size(28, 25);
            this.lblFinish.TabIndex = 111;
            this.lblFinish.Visible = false;
            // 
            // UpdateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblFinish);
            this.Controls.Add(this.lblPic);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblExeName);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.lblPro);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblNewVersion);
            this.Controls.Add(this.lblinvisible);
            this.Controls.Add(this.lblUpdate);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblName);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UpdateControl";
            this.Size = new System.Drawing.Size(1664, 110);
            this.Load += new System.EventHandler(this.SoftWareControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
