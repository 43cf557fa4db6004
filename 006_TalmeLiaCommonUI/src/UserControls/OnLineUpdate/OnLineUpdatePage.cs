/*
 * Builds the update list: for each software entry it reads the installed version from a
 * product-specific source and compares it with the entry's CurVersion. Only outdated entries
 * become UpdateControl rows, stacked in panelMyOrder. If none are outdated, the whole page is
 * replaced by a NoUpdateControl message. The one-click handler triggers each row's own update
 * button, and the check handler nests a fresh instance of this page so the scan runs again.
 */
using TalmeLia.Bizlogic.Common;
using TalmeLia.Bizlogic.Model;
using TalmeLia.Bizlogic.MySoftWare;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TalmeLia.CommonUI.UserControls.OnLineUpdate
{
    /// <summary>
    /// 新版在线更新控件
    /// </summary>
    public partial class OnLineUpdatePage : DSkin.Controls.DSkinUserControl
    {
        public OnLineUpdatePage()
        {
            InitializeComponent();
        }

        public void OnLineUpdatePage_Load(object sender, EventArgs e)
        {
            // The list is built before the panel is resized. Rows are placed at X 0, so resizing
            // afterwards does not move them.
            LoadMyOrder();
            // With a 1920-pixel-wide screen this gives (1920 - 170) * 0.96 = 1680.
            panelMyOrder.Width = Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.96); //控件宽度
            // With a 1080-pixel-high screen this gives (1080 - 103) * 0.86 = 840.22, which rounds
            // to 840.
            panelMyOrder.Height = Convert.ToInt32((Screen.PrimaryScreen.Bounds.Height - 103) * 0.86); //控件高度
            // The left offset is 1% of the same base width. For 1920 that is 17.5, and
            // Convert.ToInt32 rounds it to the even value 18.
            panelMyOrder.Location = new System.Drawing.Point(Convert.ToInt32((Screen.PrimaryScreen.Bounds.Width - 170) * 0.01), panelMyOrder.Location.Y); //在解决分辨率不一致时令左边距等于右边距
            dSkinPictureBox1.Width = this.Width;
        }
        /// <summary>
        /// 加载我的订购
        /// </summary>
        public void LoadMyOrder()
        {
            // Clearing first lets the method be called again without leaving rows from an earlier
            // scan.
            if (panelMyOrder.Controls.Count > 0)
            {
                panelMyOrder.Controls.Clear();
            }
            List<SoftWare> mysofts = SoftWareBiz.GetSoftWares();

            // ICount counts only the rows actually added, so skipped entries leave no vertical
            // gaps.
            int ICount = 0;
            for (int i = 0; i < mysofts.Count; i++)
            {
                SoftWare single = mysofts[i];
                UpdateControl my = new UpdateControl();
                my.SoftName = single.ConfigName;
                my.SoftImg = single.Img;
                my.DownloadUrl = single.DownloadUrl;
                my.RegistryLoc = single.RegistryLoc;
                my.CofigType = single.CofigType;
                Reg reg = new Reg();
                string path = reg.GetExePath(single.RegistryLoc);
                string version = "";
                string updateDate = "";
                string dr_version = "";
                // Entries whose returned path is not an existing file are skipped entirely and
                // never shown.
                if (System.IO.File.Exists(path))
                { //判断软件是否已安装
                    if (single.CofigType == "ZaoJia")
                    {
                        //版本号
                        string filepath = @path;
                        int lasIndex = path.LastIndexOf("\\");
                        if (lasIndex > 0)
                        {
                            // For "C:\App\x.exe" the name is "x.exe", so the config path becomes
                            // "C:\App\SoftUpdate\ClientConfig.muc".
                            string exeName = filepath.Substring(lasIndex + 1, filepath.Length - lasIndex - 1);
                            filepath = filepath.Replace(exeName, "SoftUpdate") + "\\ClientConfig.muc";
                        }
                        FileInfo file = new FileInfo(@path); //基准文件
                        // The displayed version joins the ProductInfo Version and Patch values
                        // with a dot.
                        version = ini.ProfileReadValue("ProductInfo", "Version", filepath) + "." + ini.ProfileReadValue("ProductInfo", "Patch", filepath);
                        my.SoftVersion = "当前版本：" + version;
                        my.SoftDate = "发行日期：" + file.CreationTime.ToShortDateString();
                    }
                    else if (single.CofigType == "DR")
                    {
                        string filepath = @path;
                        int lasIndex = path.LastIndexOf("\\");
                        if (lasIndex > 0)
                        {
                            string exeName = filepath.Substring(lasIndex + 1, filepath.Length - lasIndex - 1);
                            // The DR config is read from Config.ini in the same folder as the
                            // executable.
                            filepath = filepath.Replace(exeName, "Config.ini");
                        }
                        FileInfo file = new FileInfo(@path); //基准文件
                        dr_version = ini.ProfileReadValue("AppConfig", "Version", filepath);
                        var vSions = ini.ProfileReadValue("AppConfig", "Version", filepath).Replace("0.0.", "").Split('.');
                        version = vSions.Length > 1 ? vSions[0] + "." + Convert.ToInt16(vSions[1]).ToString() : ".";
                        my.SoftVersion = "当前版本：" + version;
                        my.SoftDate = "发行日期：" + file.CreationTime.ToShortDateString();

                    }
                    else
                    {
                        version = new MySoftWareBiz().getTBToolVersion(path);
                        //验证版本号 
                        my.SoftVersion = "当前版本：" + version;
                        updateDate = new MySoftWareBiz().getTBToolUpdateDate(path);
                        my.SoftDate = "发行日期：" + updateDate;
                    }
                    my.Version = version;
                    if (version != ".")
                    {
                        // This parse applies to every product type. For DR the result is then
                        // replaced by the full dr_version, so the comparison uses all four parts
                        // rather than the shortened display form.
                        Version localVersion = new Version(version);
                        if (single.CofigType == "DR")
                        {
                            localVersion = new Version(dr_version);
                            Version webVersion = new Version(single.CurVersion);
                            if (localVersion < webVersion)
                            {
                                var vSions = single.CurVersion.Replace("0.0.", "").Split('.');
                                // The new version is shortened the same way as the local one, so
                                // both labels read alike.
                                version = vSions[0] + "." + Convert.ToInt16(vSions[1]).ToString();
                                my.NewVersion = "可更新版本：" + version; //需要更新的版本号
                                // Each row sits one row height below the last. With row height H,
                                // the third outdated entry lands at Y = 2H.
                                my.Location = new System.Drawing.Point(0, my.Height * ICount);
                                ICount++;//纵坐标位置
                                panelMyOrder.Controls.Add(my);//添加控件
                            }
                        }
                        else
                        {
                            Version webVersion = new Version(single.CurVersion);
                            if (localVersion < webVersion)
                            {
                                my.NewVersion = "可更新版本：" + single.CurVersion;
                                my.Location = new System.Drawing.Point(0, my.Height * ICount);
                                ICount++;//纵坐标位置
                                panelMyOrder.Controls.Add(my);//添加控件
                            }
                        }

                    }
                }
            }
            // Clearing this control's own children removes the header and the panel as well,
            // leaving only the message.
            if (ICount == 0)
            {
                string Info = "您安装的软件都为最新版本，无需更新!";
                NoUpdateControl control = new NoUpdateControl(Info);
                this.Controls.Clear();
                this.Controls.Add(control);
            }
            else
            {
                lblUpdateNum.Text = ICount.ToString();
            }
        }

        /// <summary>
        /// 状态更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblOpen_Click(object sender, EventArgs e)
        {
            // Clicks not raised by a mouse (for example PerformClick) always pass; mouse clicks
            // pass only with the left button.
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                lblUpdating.Visible = true;
                lblAllUpdate.Visible = false;
                foreach (var single in panelMyOrder.Controls)
                {
                    // The check is for the exact type, so a subclass of UpdateControl would not be
                    // triggered.
                    if (single.GetType() == typeof(UpdateControl))
                    {
                        UpdateControl update = (UpdateControl)single;
                        update.lblUpdate.PerformClick();
                    }
                }
            }

        }
        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblCheckUpdate_Click(object sender, System.EventArgs e)
        {
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                //进度界面
                UserControl control = null;
                // The new instance's Load event runs LoadMyOrder again, so the list reflects a
                // fresh scan.
                control = new OnLineUpdatePage();
                control.Dock = DockStyle.Fill;
                this.Controls.Clear();
                this.Controls.Add(control);
            }

        }
    }
}
