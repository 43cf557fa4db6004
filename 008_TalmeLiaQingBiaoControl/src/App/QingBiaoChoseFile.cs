/*
 * Implements a modal form that collects a ZB file path, a TB file path and an optional KZJ file
 * path, then starts the QingBiaoProcess dialog with them. On load, qbInfo is taken from the global
 * QingBiaoInfo list for the current area, and its suffix lists feed the open-file filters built by
 * GetFilterName. The three scan handlers only store the chosen paths in public fields. The start
 * handler reads those fields and checks that the ZB and TB files exist. It then reads a unit name
 * from the Sense5 device and compares it with the unit names held in the TB file. Only if they
 * match does it hide the form, convert some ZB files to an XML path, and open the process dialog.
 */
using DSkin.Controls;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLSenDog5;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using AlvorioSplitZTBFile;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using TalmeLia.QingBiao.Control.Properties;
using StringTable = MessageTable.StringTable;

namespace TalmeLia.QingBiao.Control.App
{
    // 命名空间 TalmeLia.QingBiao.Control.Common 会遮住 002 的 Common 类
    using Common = Alvorio.QB.AnBiaoBizlogic.Common;

    public partial class QingBiaoChoseFile : DSkinForm
    {

        /// <summary>
        /// Base URL from the application settings; a missing key leaves it null, which the mismatch
        /// step's string concatenation treats as empty.
        /// </summary>
        string _mainUrl;
        /// <summary>
        /// Set only by the scan handlers and read by the start handler, so the displayed label text
        /// is never consulted for processing.
        /// </summary>
        public string zbFilePath;
        public string tbFilePath;
        public string kzjFilePath;
        /// <summary>
        /// Public and not assigned in this class; it is handed unchanged to QingBiaoProcess.
        /// </summary>
        public DSkinForm baseForm;
        /// <summary>
        /// Replaced in Load; the constructor's empty instance only exists until then.
        /// </summary>
        public QingBiaoInfo qbInfo;
        public QingBiaoChoseFile()
        {
            _mainUrl = (string)ConfigurationManager.AppSettings[StringTable.ZZjUuhaX4(5144)];
            zbFilePath = "";
            tbFilePath = "";
            kzjFilePath = "";
            qbInfo = new QingBiaoInfo();
            InitializeComponent();
        }
        /// <summary>
        /// FirstOrDefault leaves qbInfo null when no entry's AreaCode equals the current area code.
        /// </summary>
        private void QingBiaoChoseFile_Load(object sender, EventArgs e)
        {
            //获取招标文件信息
            this.qbInfo = GlobalQingBiao.gInfo.listQingBiaoInfo.Where(s => s.AreaCode == GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode).FirstOrDefault();
        }

        /// <summary>
        /// 选择招标文件
        /// </summary>
        private void btnZBScan_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseClick fires for every mouse button, so this guard limits the action to left
            // clicks; the other handlers do the same.
            if (e.Button == MouseButtons.Left)
            {
                string filterName = "";
                // Five pieces are concatenated: the filter for a fixed suffix string, the ZBSuffix
                // list and the ZBFileSuffix list, with string-table separators between them. An
                // empty list contributes "" through GetFilterName.
                String[] filter = new string[5];
                filter[0] = GetFilterName(StringTable.ZZjUuhaX4(5162));
                filter[1] = StringTable.ZZjUuhaX4(5180);
                filter[2] = GetFilterName(qbInfo.ZBSuffix);
                filter[3] = StringTable.ZZjUuhaX4(5186);
                filter[4] = GetFilterName(qbInfo.ZBFileSuffix);

                filterName = String.Concat(filter);
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Title = StringTable.ZZjUuhaX4(5192);
                // filterName is inserted twice into the filter string.
                openFileDialog.Filter = String.Concat(StringTable.ZZjUuhaX4(5224), filterName, StringTable.ZZjUuhaX4(5252), filterName);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Cancelling the dialog leaves the previously chosen path, field and label
                    // untouched.
                    this.zbFilePath = openFileDialog.FileName;
                    this.txtZBFilePath.Text = openFileDialog.FileName;
                    // The path label uses AutoEllipsis, so the tooltip is the only place the full
                    // path stays visible.
                    this.dSkinToolTip.SetToolTip(this.txtZBFilePath, this.txtZBFilePath.Text);
                }
            }
        }

        /// <summary>
        /// 选择投标文件
        /// </summary>
        private void btnTBScan_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The encrypted and unencrypted TB suffix lists are joined before GetFilterName
                // splits them, so one filter covers both kinds.
                string filterName = GetFilterName(String.Concat(qbInfo.TBSuffix, StringTable.ZZjUuhaX4(5260), qbInfo.UnencryptedTBFileSuffix));
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Title = StringTable.ZZjUuhaX4(5266);
                openFileDialog.Filter = String.Concat(StringTable.ZZjUuhaX4(5308), filterName, StringTable.ZZjUuhaX4(5346), filterName);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.tbFilePath = openFileDialog.FileName;
                    txtTBFilePath.Text = openFileDialog.FileName;
                    this.dSkinToolTip.SetToolTip(this.txtTBFilePath, this.txtTBFilePath.Text);
                }
            }
        }

        /// <summary>
        /// 选择控制价文件
        /// </summary>
        private void btnKZJScan_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The KZJ file is optional: nothing later validates kzjFilePath, and it may stay
                // "".
                string filterName = GetFilterName(qbInfo.KZJSuffix);
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Title = StringTable.ZZjUuhaX4(5354);
                openFileDialog.Filter = String.Concat(StringTable.ZZjUuhaX4(5378), filterName, StringTable.ZZjUuhaX4(5398), filterName);
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.kzjFilePath = openFileDialog.FileName;
                    this.txtKZJFilePath.Text = openFileDialog.FileName;
                    this.dSkinToolTip.SetToolTip(this.txtKZJFilePath, this.txtKZJFilePath.Text);
                }
            }
        }

        /// <summary>
        /// 开始评标
        /// </summary>
        private void btnQB_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    #region 检查评标基本信息

                    // The emptiness checks come before the File.Exists checks so that an
                    // unselected file and a missing file get different warnings; each failure
                    // shows one message and stops.
                    if (String.IsNullOrEmpty(this.zbFilePath))
                    {
                        new MessageForm(StringTable.ZZjUuhaX4(5406), MessageForm.eMessageType.Warning).ShowDialog();
                        return;
                    }
                    if (String.IsNullOrEmpty(this.tbFilePath))
                    {
                        new MessageForm(StringTable.ZZjUuhaX4(5448), MessageForm.eMessageType.Warning).ShowDialog();
                        return;
                    }
                    if (!File.Exists(this.zbFilePath))
                    {
                        new MessageForm(StringTable.ZZjUuhaX4(5490), MessageForm.eMessageType.Warning).ShowDialog();
                        return;
                    }
                    if (String.IsNullOrEmpty(this.tbFilePath) || !File.Exists(this.tbFilePath))
                    {
                        new MessageForm(StringTable.ZZjUuhaX4(5530), MessageForm.eMessageType.Warning).ShowDialog();
                        return;
                    }
                    #endregion 

                    #region 检查投标文件是否绑定投标单位

                    // ReadDWName has already shown its own warning when it returns "", so this
                    // return adds none; a device that reports an empty name also ends here
                    // silently.
                    string dwname = this.ReadDWName();
                    if (String.Equals(dwname, ""))
                    {
                        return;
                    }
                    // Stored globally before the comparison, so it holds the device name even when
                    // the check below fails.
                    GlobalQingBiao.gPro.DWName = dwname;

                    Common peComm = new Common();
                    string qdDanWei = "";
                    string bindDanWei = "";
                    // Starts true, so a TB extension matching neither pair skips the unit check
                    // entirely.
                    bool isSameDanWei = true;
                    // GetExtension keeps the leading dot, and the comparisons below are done on
                    // the lower-cased value.
                    string tbExtension = System.IO.Path.GetExtension(this.tbFilePath);
                    if (tbExtension.ToLower().Equals(StringTable.ZZjUuhaX4(5570)) || tbExtension.ToLower().Equals(StringTable.ZZjUuhaX4(5586)))
                    {
                        // The TB file is split into a folder under the application base directory;
                        // the result is typed object and read only through the dynamic call sites
                        // below.
                        object tbInfo = new QBFileDecompressHelper().SeparateTB(this.tbFilePath, AppDomain.CurrentDomain.BaseDirectory + StringTable.ZZjUuhaX4(5602));

                        // Each call site is created once, on first use, and kept in static fields,
                        // so later clicks and later instances of this form reuse the same bound
                        // sites.
                        if (CallSiteCache.formatToStringSite == null)
                        {
                            CallSiteCache.formatToStringSite = CallSite<Func<CallSite, object, string>>.Create(
                                Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(QingBiaoChoseFile)));
                        }
                        if (CallSiteCache.invokeCommonSite == null)
                        {
                            CallSiteCache.invokeCommonSite = CallSite<Func<CallSite, Common, object, object>>.Create(
                                Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, StringTable.ZZjUuhaX4(5642), null, typeof(QingBiaoChoseFile),
                                    new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                        }
                        if (CallSiteCache.getCommonMemberSite == null)
                        {
                            CallSiteCache.getCommonMemberSite = CallSite<Func<CallSite, object, object>>.Create(
                                Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, StringTable.ZZjUuhaX4(5660), typeof(QingBiaoChoseFile),
                                    new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                        }
                        // The chain reads from the inside out: a member named by the string table
                        // is read from tbInfo, passed to a Common method named by the string
                        // table, and the result is converted to string.
                        bindDanWei = CallSiteCache.formatToStringSite.Target(CallSiteCache.formatToStringSite,
                            CallSiteCache.invokeCommonSite.Target(CallSiteCache.invokeCommonSite, peComm,
                                CallSiteCache.getCommonMemberSite.Target(CallSiteCache.getCommonMemberSite, tbInfo)));

                        // Same three-step chain as above, with a second member name and method
                        // name, producing qdDanWei.
                        if (CallSiteCache.formatAlternateSite == null)
                        {
                            CallSiteCache.formatAlternateSite = CallSite<Func<CallSite, object, string>>.Create(
                                Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(QingBiaoChoseFile)));
                        }
                        if (CallSiteCache.invokeAlternateSite == null)
                        {
                            CallSiteCache.invokeAlternateSite = CallSite<Func<CallSite, Common, object, object>>.Create(
                                Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.None, StringTable.ZZjUuhaX4(5692), null, typeof(QingBiaoChoseFile),
                                    new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                        }
                        if (CallSiteCache.getAlternateMemberSite == null)
                        {
                            CallSiteCache.getAlternateMemberSite = CallSite<Func<CallSite, object, object>>.Create(
                                Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, StringTable.ZZjUuhaX4(5716), typeof(QingBiaoChoseFile),
                                    new CSharpArgumentInfo[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                                    }));
                        }
                        qdDanWei = CallSiteCache.formatAlternateSite.Target(CallSiteCache.formatAlternateSite,
                            CallSiteCache.invokeAlternateSite.Target(CallSiteCache.invokeAlternateSite, peComm,
                                CallSiteCache.getAlternateMemberSite.Target(CallSiteCache.getAlternateMemberSite, tbInfo)));

                        // Both names must equal the device name after FormatDanWeiName normalises
                        // all three; for example, if bindDanWei matches but qdDanWei differs, the
                        // result is false.
                        isSameDanWei = QingBiaoCommonHelper.FormatDanWeiName(bindDanWei).Equals(QingBiaoCommonHelper.FormatDanWeiName(dwname))
                            && QingBiaoCommonHelper.FormatDanWeiName(qdDanWei).Equals(QingBiaoCommonHelper.FormatDanWeiName(dwname));
                    }
                    else if (tbExtension.ToLower().Equals(StringTable.ZZjUuhaX4(5734)) || tbExtension.ToLower().Equals(StringTable.ZZjUuhaX4(5750)))
                    {
                        // This branch reads the name straight from the file path without splitting
                        // it; bindDanWei stays "" and is not compared.
                        qdDanWei = peComm.GetTBQDDW(this.tbFilePath);
                        isSameDanWei = QingBiaoCommonHelper.FormatDanWeiName(qdDanWei).Equals(QingBiaoCommonHelper.FormatDanWeiName(dwname));
                    }

                    if (!isSameDanWei)
                    {
                        // The log line records the device name, the bound name and the QD name
                        // side by side; bindDanWei is "" in the second extension branch.
                        Log.Write2LogFiles(String.Concat(new string[]
                        {
                            StringTable.ZZjUuhaX4(5764), dwname,
                            StringTable.ZZjUuhaX4(5778), bindDanWei,
                            StringTable.ZZjUuhaX4(5802), qdDanWei
                        }));
                        MessageForm mf = new MessageForm(StringTable.ZZjUuhaX4(5824), MessageForm.eMessageType.Warning);
                        mf.ShowDialog(this);
                        // After the warning closes, a browser is opened at _mainUrl plus a
                        // string-table path, and processing stops with the form still visible.
                        QingBiaoCommonHelper.CallWebBrowserRun(_mainUrl + StringTable.ZZjUuhaX4(5932));
                        return;
                    }
                    #endregion

                    // From here on the form is hidden, and only the catch block shows it again, on
                    // failure.
                    this.Hide();

                    #region 判断是否为标准招标文件

                    string zbPath = this.zbFilePath;
                    // Only the last two characters of the path are examined, upper-cased, so a
                    // path ending in "ab" yields "AB" regardless of its case.
                    string zbSuffix = zbFilePath.Substring(zbFilePath.Length - 2, 2).ToUpper();
                    if (zbSuffix == StringTable.ZZjUuhaX4(6006) || zbSuffix == StringTable.ZZjUuhaX4(6014))
                    {
                        ZBFileInfo zbFileI = new ZBFileInfo();
                        // Each run gets its own temporary folder under the startup path, named
                        // with a fresh GUID, so repeated runs never share one.
                        zbFileI.tmpPath = Application.StartupPath + StringTable.ZZjUuhaX4(6022) + Guid.NewGuid();
                        AlvorioSplitZTBFile.DirectoryOpi.Exists(zbFileI.tmpPath, true);
                        // zbPath is replaced by whatever GetEcoXml returns; other ZB files are
                        // passed to processing unchanged.
                        zbPath = zbFileI.GetEcoXml(zbFilePath);
                    }

                    // tbFilePath is passed as given, never the folder that SeparateTB wrote to;
                    // kzjFilePath may be "".
                    QingBiaoProcess qbPro = new QingBiaoProcess(this.tbFilePath,//投标文件
                        zbPath,//招标文件
                        GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode,
                        this, this.baseForm, StringTable.ZZjUuhaX4(6062), kzjFilePath
    );
                    // The dialog is modal with this form as owner, so the handler returns only
                    // after it closes.
                    qbPro.ShowDialog(this);
                    #endregion
                }
                catch (Exception ex)
                {
                    // Every failure in the steps above ends here. It is logged, the dialog is shown
                    // again if it was hidden, and the user is told.
                    Log.Write2LogFiles(String.Concat(StringTable.ZZjUuhaX4(6068), ex.Message, Environment.NewLine, ex.StackTrace));
                    // IsDisposed is tested first because Show on a disposed form would throw
                    // inside the handler that is reporting an error.
                    if (!this.IsDisposed && !this.Visible)
                    {
                        this.Show();
                    }
                    // With the form disposed, the message box is shown without an owner.
                    new MessageForm(ex.Message, MessageForm.eMessageType.Warning).ShowDialog(this.IsDisposed ? null : this);
                }
            }
        }

        /// <summary>
        /// 获特定招标文件类型
        /// </summary>
        /// <param name="suffixStr"></param>
        /// <returns></returns>
        private string GetFilterName(string suffixStr)
        {
            // Union with an empty list removes repeated suffixes and keeps their first-seen order:
            // "a,b,a" gives ["a","b"].
            List<string> list = new List<string>();
            list = list.Union(suffixStr.Split(',')).ToList();
            // An empty suffix string splits into one empty entry, and this returns "" instead of a
            // filter made of a bare prefix. A null argument throws at Split.
            if (list.Count == 1 && list.Single().Equals(""))
            {
                return "";
            }
            // Each suffix gets a string-table prefix, and the results are joined with a
            // string-table separator; "a,b" yields two prefixed entries.
            return string.Join(StringTable.ZZjUuhaX4(6086), list.Select(d => StringTable.ZZjUuhaX4(7126) + d));
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // InitQB is called on the shared global state before the form closes, so closing
                // goes through this reset.
                GlobalQingBiao.InitQB();
                this.Close();
            }
        }

        /// <summary>
        /// 获取电子锁中的单位名称
        /// </summary>
        /// <returns></returns>
        private string ReadDWName()
        {
            string cName = "";
            // A nonzero return code means the read failed, and cName is then ignored.
            uint dwRetErr = Sense5.GetDWName(ref cName);
            if (dwRetErr != 0)
            {
                Log.Write2LogFiles(String.Concat(StringTable.ZZjUuhaX4(6092), dwRetErr.ToString()));
                MessageForm mf = new MessageForm(StringTable.ZZjUuhaX4(6134), MessageForm.eMessageType.Warning);
                mf.ShowDialog(this);
                // Returns "", which the start handler treats as the signal to abort.
                return "";
            }
            return cName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the tooltip, which is created with this container, so disposing
                // it also releases the tooltip.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three rows: ZB, TB and KZJ. Each row has a caption label, a bordered base control
        /// with an ellipsis path label on top, and a scan button. The layout also holds a start
        /// picture box and red markers on the ZB and TB rows only, matching the two required files.
        /// It is also where every handler in this class, including Load, is attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.txtZBFilePath = new DSkin.Controls.DSkinLabel();
            this.btnZBScan = new DSkin.Controls.DSkinButton();
            this.baseZBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectZBFile = new System.Windows.Forms.Label();
            this.txtTBFilePath = new DSkin.Controls.DSkinLabel();
            this.btnTBScan = new DSkin.Controls.DSkinButton();
            this.baseTBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectTBFile = new System.Windows.Forms.Label();
            this.btnQBStart = new DSkin.Controls.DSkinPictureBox();
            this.txtKZJFilePath = new DSkin.Controls.DSkinLabel();
            this.btnKZJScan = new DSkin.Controls.DSkinButton();
            this.baseKZJFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectKZJFile = new System.Windows.Forms.Label();
            this.lblAsterisk1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(243)))));
            this.lblSplit.Location = new System.Drawing.Point(6, 53);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = StringTable.ZZjUuhaX4(6218);
            this.lblSplit.Size = new System.Drawing.Size(605, 1);
            this.lblSplit.TabIndex = 73;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.confimDialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(595, 19);
            this.lblClose.Name = StringTable.ZZjUuhaX4(6238);
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 72;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // txtZBFilePath
            // 
            this.txtZBFilePath.AutoEllipsis = true;
            this.txtZBFilePath.AutoSize = false;
            this.txtZBFilePath.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6258), 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtZBFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtZBFilePath.Location = new System.Drawing.Point(73, 107);
            this.txtZBFilePath.Name = StringTable.ZZjUuhaX4(6270);
            this.txtZBFilePath.Size = new System.Drawing.Size(386, 23);
            this.txtZBFilePath.TabIndex = 118;
            this.txtZBFilePath.Text = StringTable.ZZjUuhaX4(6300);
            // 
            // btnZBScan
            // 
            this.btnZBScan.AdaptImage = true;
            this.btnZBScan.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnZBScan.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnZBScan.ButtonBorderWidth = 1;
            this.btnZBScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZBScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnZBScan.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6330), 13F);
            this.btnZBScan.ForeColor = System.Drawing.Color.White;
            this.btnZBScan.HoverColor = System.Drawing.Color.Empty;
            this.btnZBScan.HoverImage = null;
            this.btnZBScan.IsPureColor = true;
            this.btnZBScan.Location = new System.Drawing.Point(476, 97);
            this.btnZBScan.Margin = new System.Windows.Forms.Padding(0);
            this.btnZBScan.Name = StringTable.ZZjUuhaX4(6342);
            this.btnZBScan.NormalImage = null;
            this.btnZBScan.PressColor = System.Drawing.Color.Empty;
            this.btnZBScan.PressedImage = null;
            this.btnZBScan.Radius = 3;
            this.btnZBScan.ShowButtonBorder = false;
            this.btnZBScan.Size = new System.Drawing.Size(83, 42);
            this.btnZBScan.TabIndex = 117;
            this.btnZBScan.Text = StringTable.ZZjUuhaX4(6364);
            this.btnZBScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZBScan.TextPadding = 0;
            this.btnZBScan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnZBScan_MouseClick);
            // 
            // baseZBFilePath
            // 
            this.baseZBFilePath.BackColor = System.Drawing.Color.White;
            this.baseZBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Location = new System.Drawing.Point(70, 97);
            this.baseZBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseZBFilePath.Name = StringTable.ZZjUuhaX4(6372);
            this.baseZBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseZBFilePath.TabIndex = 116;
            // 
            // lblSelectZBFile
            // 
            this.lblSelectZBFile.AutoSize = true;
            this.lblSelectZBFile.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6404), 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectZBFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSelectZBFile.Location = new System.Drawing.Point(84, 69);
            this.lblSelectZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectZBFile.Name = StringTable.ZZjUuhaX4(6416);
            this.lblSelectZBFile.Size = new System.Drawing.Size(252, 24);
            this.lblSelectZBFile.TabIndex = 115;
            this.lblSelectZBFile.Text = StringTable.ZZjUuhaX4(6450);
            this.lblSelectZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTBFilePath
            // 
            this.txtTBFilePath.AutoEllipsis = true;
            this.txtTBFilePath.AutoSize = false;
            this.txtTBFilePath.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6482), 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTBFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtTBFilePath.Location = new System.Drawing.Point(72, 196);
            this.txtTBFilePath.Name = StringTable.ZZjUuhaX4(6494);
            this.txtTBFilePath.Size = new System.Drawing.Size(386, 23);
            this.txtTBFilePath.TabIndex = 122;
            this.txtTBFilePath.Text = StringTable.ZZjUuhaX4(6524);
            // 
            // btnTBScan
            // 
            this.btnTBScan.AdaptImage = true;
            this.btnTBScan.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnTBScan.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnTBScan.ButtonBorderWidth = 1;
            this.btnTBScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTBScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTBScan.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6554), 13F);
            this.btnTBScan.ForeColor = System.Drawing.Color.White;
            this.btnTBScan.HoverColor = System.Drawing.Color.Empty;
            this.btnTBScan.HoverImage = null;
            this.btnTBScan.IsPureColor = true;
            this.btnTBScan.Location = new System.Drawing.Point(476, 185);
            this.btnTBScan.Margin = new System.Windows.Forms.Padding(0);
            this.btnTBScan.Name = StringTable.ZZjUuhaX4(6566);
            this.btnTBScan.NormalImage = null;
            this.btnTBScan.PressColor = System.Drawing.Color.Empty;
            this.btnTBScan.PressedImage = null;
            this.btnTBScan.Radius = 3;
            this.btnTBScan.ShowButtonBorder = false;
            this.btnTBScan.Size = new System.Drawing.Size(83, 42);
            this.btnTBScan.TabIndex = 121;
            this.btnTBScan.Text = StringTable.ZZjUuhaX4(6588);
            this.btnTBScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTBScan.TextPadding = 0;
            this.btnTBScan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnTBScan_MouseClick);
            // 
            // baseTBFilePath
            // 
            this.baseTBFilePath.BackColor = System.Drawing.Color.White;
            this.baseTBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Location = new System.Drawing.Point(69, 185);
            this.baseTBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseTBFilePath.Name = StringTable.ZZjUuhaX4(6596);
            this.baseTBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseTBFilePath.TabIndex = 120;
            // 
            // lblSelectTBFile
            // 
            this.lblSelectTBFile.AutoSize = true;
            this.lblSelectTBFile.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6628), 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectTBFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSelectTBFile.Location = new System.Drawing.Point(89, 157);
            this.lblSelectTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectTBFile.Name = StringTable.ZZjUuhaX4(6640);
            this.lblSelectTBFile.Size = new System.Drawing.Size(262, 24);
            this.lblSelectTBFile.TabIndex = 119;
            this.lblSelectTBFile.Text = StringTable.ZZjUuhaX4(6674);
            this.lblSelectTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQBStart
            // 
            this.btnQBStart.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.qbbtn;
            this.btnQBStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQBStart.Image = null;
            this.btnQBStart.Images = null;
            this.btnQBStart.Location = new System.Drawing.Point(218, 331);
            this.btnQBStart.Name = StringTable.ZZjUuhaX4(6706);
            this.btnQBStart.Size = new System.Drawing.Size(175, 42);
            this.btnQBStart.TabIndex = 124;
            this.btnQBStart.Text = StringTable.ZZjUuhaX4(6730);
            this.btnQBStart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnQB_MouseClick);
            // 
            // txtKZJFilePath
            // 
            this.txtKZJFilePath.AutoEllipsis = true;
            this.txtKZJFilePath.AutoSize = false;
            this.txtKZJFilePath.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6766), 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtKZJFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtKZJFilePath.Location = new System.Drawing.Point(72, 280);
            this.txtKZJFilePath.Name = StringTable.ZZjUuhaX4(6778);
            this.txtKZJFilePath.Size = new System.Drawing.Size(386, 23);
            this.txtKZJFilePath.TabIndex = 128;
            this.txtKZJFilePath.Text = StringTable.ZZjUuhaX4(6810);
            // 
            // btnKZJScan
            // 
            this.btnKZJScan.AdaptImage = true;
            this.btnKZJScan.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnKZJScan.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnKZJScan.ButtonBorderWidth = 1;
            this.btnKZJScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKZJScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKZJScan.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6840), 13F);
            this.btnKZJScan.ForeColor = System.Drawing.Color.White;
            this.btnKZJScan.HoverColor = System.Drawing.Color.Empty;
            this.btnKZJScan.HoverImage = null;
            this.btnKZJScan.IsPureColor = true;
            this.btnKZJScan.Location = new System.Drawing.Point(476, 269);
            this.btnKZJScan.Margin = new System.Windows.Forms.Padding(0);
            this.btnKZJScan.Name = StringTable.ZZjUuhaX4(6852);
            this.btnKZJScan.NormalImage = null;
            this.btnKZJScan.PressColor = System.Drawing.Color.Empty;
            this.btnKZJScan.PressedImage = null;
            this.btnKZJScan.Radius = 3;
            this.btnKZJScan.ShowButtonBorder = false;
            this.btnKZJScan.Size = new System.Drawing.Size(83, 42);
            this.btnKZJScan.TabIndex = 127;
            this.btnKZJScan.Text = StringTable.ZZjUuhaX4(6876);
            this.btnKZJScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKZJScan.TextPadding = 0;
            this.btnKZJScan.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnKZJScan_MouseClick);
            // 
            // baseKZJFilePath
            // 
            this.baseKZJFilePath.BackColor = System.Drawing.Color.White;
            this.baseKZJFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseKZJFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseKZJFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseKZJFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseKZJFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseKZJFilePath.Location = new System.Drawing.Point(69, 269);
            this.baseKZJFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseKZJFilePath.Name = StringTable.ZZjUuhaX4(6884);
            this.baseKZJFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseKZJFilePath.TabIndex = 126;
            // 
            // lblSelectKZJFile
            // 
            this.lblSelectKZJFile.AutoSize = true;
            this.lblSelectKZJFile.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6918), 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectKZJFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.lblSelectKZJFile.Location = new System.Drawing.Point(84, 241);
            this.lblSelectKZJFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectKZJFile.Name = StringTable.ZZjUuhaX4(6930);
            this.lblSelectKZJFile.Size = new System.Drawing.Size(136, 24);
            this.lblSelectKZJFile.TabIndex = 125;
            this.lblSelectKZJFile.Text = StringTable.ZZjUuhaX4(6966);
            this.lblSelectKZJFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAsterisk1
            // 
            this.lblAsterisk1.AutoSize = true;
            this.lblAsterisk1.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(6984), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk1.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk1.Location = new System.Drawing.Point(68, 70);
            this.lblAsterisk1.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk1.Name = StringTable.ZZjUuhaX4(6996);
            this.lblAsterisk1.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk1.TabIndex = 130;
            this.lblAsterisk1.Text = StringTable.ZZjUuhaX4(7024);
            this.lblAsterisk1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringTable.ZZjUuhaX4(7030), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(68, 157);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = StringTable.ZZjUuhaX4(7042);
            this.label1.Size = new System.Drawing.Size(21, 25);
            this.label1.TabIndex = 131;
            this.label1.Text = StringTable.ZZjUuhaX4(7058);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dSkinToolTip
            // 
            this.dSkinToolTip.AutoPopDelay = 5000;
            this.dSkinToolTip.BackColor = System.Drawing.Color.White;
            this.dSkinToolTip.Border = System.Drawing.Color.Transparent;
            this.dSkinToolTip.InitialDelay = 500;
            this.dSkinToolTip.Opacity = 0.9D;
            this.dSkinToolTip.OwnerDraw = true;
            this.dSkinToolTip.ReshowDelay = 800;
            this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // QingBiaoChoseFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.CaptionFont = new System.Drawing.Font(StringTable.ZZjUuhaX4(7064), 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 50;
            this.CaptionOffset = new System.Drawing.Point(5, 10);
            this.ClientSize = new System.Drawing.Size(632, 400);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAsterisk1);
            this.Controls.Add(this.txtKZJFilePath);
            this.Controls.Add(this.btnKZJScan);
            this.Controls.Add(this.baseKZJFilePath);
            this.Controls.Add(this.lblSelectKZJFile);
            this.Controls.Add(this.btnQBStart);
            this.Controls.Add(this.txtTBFilePath);
            this.Controls.Add(this.btnTBScan);
            this.Controls.Add(this.baseTBFilePath);
            this.Controls.Add(this.lblSelectTBFile);
            this.Controls.Add(this.txtZBFilePath);
            this.Controls.Add(this.btnZBScan);
            this.Controls.Add(this.baseZBFilePath);
            this.Controls.Add(this.lblSelectZBFile);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.Cursor = System.Windows.Forms.Cursors.No;
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(150)))), ((int)(((byte)(252)))));
            this.Name = StringTable.ZZjUuhaX4(7076);
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = StringTable.ZZjUuhaX4(7114);
            this.Load += new System.EventHandler(this.QingBiaoChoseFile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region 控件定义

        /// <summary>
        /// Container that owns non-control components; the tooltip is its only member added here.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DSkinLabel lblSplit;
        private DSkinLabel lblClose;
        private DSkinLabel txtZBFilePath;
        private DSkinButton btnZBScan;
        private DSkinBaseControl baseZBFilePath;
        private Label lblSelectZBFile;
        private DSkinLabel txtTBFilePath;
        private DSkinButton btnTBScan;
        private DSkinBaseControl baseTBFilePath;
        private Label lblSelectTBFile;
        private DSkinPictureBox btnQBStart;
        private DSkinLabel txtKZJFilePath;
        private DSkinButton btnKZJScan;
        private DSkinBaseControl baseKZJFilePath;
        private Label lblSelectKZJFile;
        private Label lblAsterisk1;
        private Label label1;
        private DSkinToolTip dSkinToolTip;

        #endregion

        /// <summary>
        /// Holds the six dynamic call sites as two chains of three, one for bindDanWei and one for
        /// qdDanWei. They stay null until a TB file with an extension from the first pair is
        /// processed.
        /// </summary>
        private static class CallSiteCache
        {
            public static CallSite<Func<CallSite, object, string>> formatToStringSite;
            public static CallSite<Func<CallSite, Common, object, object>> invokeCommonSite;
            public static CallSite<Func<CallSite, object, object>> getCommonMemberSite;
            public static CallSite<Func<CallSite, object, string>> formatAlternateSite;
            public static CallSite<Func<CallSite, Common, object, object>> invokeAlternateSite;
            public static CallSite<Func<CallSite, object, object>> getAlternateMemberSite;
        }
    }
}
