/*
 * A dialog that shows the names of up to two prepared bid files for one project and uploads the
 * chosen file on a background thread. Each upload button starts UploadBS with the path it reads
 * from the project. UploadBS reads connection settings and checks the CA device. It then matches
 * the file's embedded serial against the device and sends the file. It reports the outcome in
 * dialogs. SetFormView locks the buttons and close label and shows the busy label while an upload
 * runs, then restores them in a finally block.
 */
using System;

namespace TalmeLia.CommonUI.Forms.Project
{
    public class TBFileUpload : DSkin.Forms.DSkinForm
    {

        /// <summary>
        /// Has the same signature as SetFormView, so SetFormView can hand itself to Invoke when it
        /// is called off the UI thread.
        /// </summary>
        public delegate void ButtonViewDelegate(bool visible);// 显示或隐藏

        /// <summary>
        /// Holds the project whose two file paths fill the labels and feed the uploads. Load and
        /// both upload buttons read it, so the form needs the constructor that takes a project.
        /// </summary>
        private Bizlogic.Entity.MyProject mPrj;

        public TBFileUpload()
        {
            this.InitializeComponent();
        }
        public TBFileUpload(Bizlogic.Entity.MyProject prj)
        {
            this.InitializeComponent();
            mPrj = prj;
        }

        /// <summary>
        /// 窗体加载时触发事件
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">事件</param>
        private void TBFileUpload_Load(object sender, EventArgs e)
        {
            // With no first path, the label shows a placeholder and the upload button stays
            // visible. With no second path, its label, frame and button are hidden.
            if (!string.IsNullOrEmpty(mPrj.JmTbFilePath))
            {
                this.lblEncrptFile.Text = System.IO.Path.GetFileName(mPrj.JmTbFilePath);
                this.dSkinToolTip1.SetToolTip(this.lblEncrptFile, System.IO.Path.GetFileName(mPrj.JmTbFilePath));
            }
            else
                this.lblEncrptFile.Text = "尚未生成投标文件";

            //技术标
            if (!string.IsNullOrEmpty(mPrj.JmJsbFilePath))
            {
                this.lblEncrptFileTech.Text = System.IO.Path.GetFileName(mPrj.JmJsbFilePath);
                this.dSkinToolTip1.SetToolTip(this.lblEncrptFileTech, System.IO.Path.GetFileName(mPrj.JmJsbFilePath));
            }
            else
            {
                this.lblEncrptFileTech.Visible = false;
                this.baseFilePathTech.Visible = false;
                this.btnConfirmTech.Visible = false;
            }
        }

        public void btnConfirm_Click(object sender, System.EventArgs e)
        {
            // The cast needs the click to come with mouse event data, and only the left button
            // starts an upload.
            if (((System.Windows.Forms.MouseEventArgs)e).Button == System.Windows.Forms.MouseButtons.Left)
            {
                System.Threading.Thread mThread = new System.Threading.Thread(UploadBS);
                // The apartment state has to be set before Start, because it cannot be changed
                // once the thread runs. This thread opens its own message dialogs.
                mThread.SetApartmentState(System.Threading.ApartmentState.STA);
                // As a background thread, it does not keep the process alive after the forms
                // close.
                mThread.IsBackground = true;
                mThread.Start(mPrj.JmTbFilePath);
            }
        }

        /// <summary>
        /// Same as btnConfirm_Click, but passes the second path from the project.
        /// </summary>
        private void btnConfirmTech_Click(object sender, EventArgs e)
        {
            if (((System.Windows.Forms.MouseEventArgs)e).Button == System.Windows.Forms.MouseButtons.Left)
            {
                System.Threading.Thread mThread = new System.Threading.Thread(UploadBS);
                mThread.SetApartmentState(System.Threading.ApartmentState.STA);
                mThread.IsBackground = true;
                mThread.Start(mPrj.JmJsbFilePath);
            }
        }
        /// <summary>
        /// 上传投标文件
        /// </summary>
        /// <param name="filePath"></param>
        public void UploadBS(object filePath)
        {
            try
            {
                string fullFilePath = filePath.ToString();
                // Locks the controls before any check, and every return below still runs the
                // finally that unlocks them.
                SetFormView(false);
                string uploaddocurl = "";
                string downloadurl = "";
                int CAType = 0;
                Bizlogic.Model.SoftWare sw = Bizlogic.Common.SoftWareBiz.GetSoftInfoByCondition(mPrj.AreaCode, "TB");
                string exePathSql = new Bizlogic.Common.Reg().GetExePath(sw.RegistryLoc);
                // If the registered executable is missing, both URLs stay empty and CAType stays
                // 0. Those values then go on to CAInit and the checks below.
                if (System.IO.File.Exists(exePathSql))
                {
                    string filePathSql = System.IO.Path.GetDirectoryName(exePathSql) + @"\BasicDB\ZJOpenGC.db3";
                    uploaddocurl = new TalmeLia.Bizlogic.Project.ConnectTB().GetWebServiceIP(filePathSql, mPrj.AreaCode, "TBFileUploadIP");
                    downloadurl = new TalmeLia.Bizlogic.Project.ConnectTB().GetWebServiceIP(filePathSql, mPrj.AreaCode, "WebServiceIP");
                    CAType = new TalmeLia.Bizlogic.Project.ConnectTB().GetCAType(filePathSql);
                }
                // CAInit must return exactly 1, or the upload stops with an error dialog. The
                // return value of EpCertInit is not tested, and an empty certificate serial is
                // what stops the upload next.
                int result = AlvoRioCA.CAInit(CAType);
                if (result != 1)
                {
                    new MessageForm("CA驱动组件初始化失败，请检查CA驱动，或重新安装！", 2).ShowDialog();
                    return;
                }
                result = AlvoRioCA.EpCertInit(0, "", "");
                string serialNum = AlvoRioCA.GetCertSN();
                if (string.IsNullOrEmpty(serialNum))
                {
                    new MessageForm("未检测到CA锁，请检查锁是否插好！", 2).ShowDialog();
                    return;
                }

                // The file's hash is passed to UploadFile together with the server URL and a block
                // size of 500.
                string pwd = Bizlogic.Common.FileSecurity.HashFile(fullFilePath);
                Bizlogic.Project.FileUploader up = new Bizlogic.Project.FileUploader();
                int blockSize = 500;

                //获取文件的信息
                Bizlogic.Project.FileUploader.UpFileInnerInfo innerInfo =
                    Bizlogic.Project.FileUploader.GetXmlFileInfo(fullFilePath);

                //校验基本信息：标段编号，标段版本信息
                Forms.Project.UploadCheck.UploadExtCheck ueCheck = new UploadCheck.UploadExtCheck();
                // ExtCheck returns false to stop. Any message for that case comes from inside
                // ExtCheck.
                if (!ueCheck.ExtCheck(innerInfo, serialNum, downloadurl, mPrj.AreaCode)) return;

                // The serial stored in the file must equal the serial read from the device.
                // Otherwise, the file is refused before anything is sent.
                if (innerInfo.DogNum != serialNum)
                {
                    new MessageForm("此投标文件非本CA锁生成，不能上传本次投标！", 2).ShowDialog();
                    return;
                }

                string strResult = up.UploadFile(mPrj, innerInfo, uploaddocurl, pwd, blockSize);

                // Success is detected by a substring in the server reply. Only then is a log row
                // written and the project's last upload time updated.
                if (strResult.Contains("Success"))
                {
                    string log = "账号姓名：" + Bizlogic.Common.GlobalCache.Instance.UserName + "，成功上传了"
                         + mPrj.PrjName + "项目的投标文件";
                    new Bizlogic.DB.DB_LogInfo().LogInsert("投标文件上传", log, "上传", mPrj.BiaoDuanNo);
                    new Bizlogic.DB.DB_MyProject().UpdateLastTbFileUpTime(mPrj.CreateGuid);
                    new MessageForm("上传成功!", 1).ShowDialog();
                }
                else
                {
                    if (strResult.Contains("未找到对应的标段信息"))
                        strResult = "\r\n未找到对应的标段信息！\r\n\r\n当前标段名称：" + innerInfo.BiaoDuanName + "\r\n    标段编号：" + innerInfo.BiaoDuanNo;
                    else if (strResult.Contains("未找到对应的报名信息！"))
                        strResult = "\r\n未找到对应的报名信息！\r\n\r\n当前标段名称：" + innerInfo.BiaoDuanName + "\r\n    标段编号：" + innerInfo.BiaoDuanNo;
                    else if (strResult.Contains("Description"))
                    {
                        // For a reply such as "x<Description>bad</Description>", start is 1 and
                        // end is 17. The tag "<Description>" is 13 characters long, so
                        // Substring(14, 3) gives "bad".
                        int start = strResult.IndexOf("<Description>");
                        int end = strResult.IndexOf("</Description>");
                        strResult = strResult.Substring(start + 13, end - start - 13);
                    }
                    new MessageForm("上传异常，服务器返回信息:<br>" + strResult, 2).ShowDialog();
                }
            }
            catch (Exception e)
            {
                // Any exception is written to the log file with its stack trace and shown to the
                // user. The finally block still restores the controls.
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("上传投标文件失败:" + e.Message + Environment.NewLine + e.StackTrace);
                new MessageForm("上传投标文件失败:<br>" + e.Message, 2).ShowDialog();
            }
            finally
            {
                this.SetFormView(true);
            }
        }
        /// <summary>
        /// 显示
        /// </summary>
        private void SetFormView(bool enabled)
        {
            // When this runs on the worker thread, each check re-enters SetFormView on the UI
            // thread through Invoke, and there the direct branches apply the state. The busy label
            // is shown exactly when the controls are disabled.
            if (this.btnConfirm.InvokeRequired)
            {
                ButtonViewDelegate sfv = new ButtonViewDelegate(SetFormView);
                this.Invoke(sfv, enabled);
            }
            else
                this.btnConfirm.Enabled = enabled;
            if (this.btnConfirmTech.InvokeRequired)
            {
                ButtonViewDelegate sfv = new ButtonViewDelegate(SetFormView);
                this.Invoke(sfv, enabled);
            }
            else
                this.btnConfirmTech.Enabled = enabled;

            if (this.lblMsg.InvokeRequired)
            {
                ButtonViewDelegate sfv = new ButtonViewDelegate(SetFormView);
                this.Invoke(sfv, enabled);
            }
            else
                this.lblMsg.Visible = !enabled;
            if (this.lblClose.InvokeRequired)
            {
                ButtonViewDelegate sfv = new ButtonViewDelegate(SetFormView);
                this.Invoke(sfv, enabled);
            }
            else
                this.lblClose.Enabled = enabled;
        }
        private void lblClose_Click(object sender, EventArgs e)
        {
            // Closing reacts only to a left click, and it needs mouse event data, just like the
            // upload buttons.
            if (((System.Windows.Forms.MouseEventArgs)e).Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container that owns the tooltip component, then lets the base form
            // dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSelectFile = new System.Windows.Forms.Label();
            this.lblTopBorder = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.btnConfirm = new DSkin.Controls.DSkinButton();
            this.baseFilePath = new DSkin.Controls.DSkinBaseControl();
            this.baseFilePathTech = new DSkin.Controls.DSkinBaseControl();
            this.btnConfirmTech = new DSkin.Controls.DSkinButton();
            this.lblEncrptFile = new DSkin.Controls.DSkinLabel();
            this.lblEncrptFileTech = new DSkin.Controls.DSkinLabel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSelectFile
            // 
            this.lblSelectFile.AutoSize = true;
            this.lblSelectFile.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblSelectFile.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblSelectFile.Location = new System.Drawing.Point(33, 83);
            this.lblSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectFile.Name = "lblSelectFile";
            this.lblSelectFile.Size = new System.Drawing.Size(154, 21);
            this.lblSelectFile.TabIndex = 59;
            this.lblSelectFile.Text = "加密投标文件名称：";
            this.lblSelectFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTopBorder
            // 
            this.lblTopBorder.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblTopBorder.Location = new System.Drawing.Point(0, 0);
            this.lblTopBorder.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopBorder.Name = "lblTopBorder";
            this.lblTopBorder.Size = new System.Drawing.Size(600, 3);
            this.lblTopBorder.TabIndex = 65;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = TalmeLia.CommonUI.Properties.Resources.dialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(568, 22);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 66;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(223, 231, 234);
            this.lblSplit.Location = new System.Drawing.Point(20, 52);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(560, 1);
            this.lblSplit.TabIndex = 67;
            // 
            // btnConfirm
            // 
            this.btnConfirm.AdaptImage = true;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnConfirm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnConfirm.ButtonBorderWidth = 1;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.HoverColor = System.Drawing.Color.Empty;
            this.btnConfirm.HoverImage = null;
            this.btnConfirm.IsPureColor = true;
            this.btnConfirm.Location = new System.Drawing.Point(457, 131);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NormalImage = null;
            this.btnConfirm.PressColor = System.Drawing.Color.Empty;
            this.btnConfirm.PressedImage = null;
            this.btnConfirm.Radius = 3;
            this.btnConfirm.ShowButtonBorder = false;
            this.btnConfirm.Size = new System.Drawing.Size(94, 38);
            this.btnConfirm.TabIndex = 100;
            this.btnConfirm.Text = "上传";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirm.TextPadding = 0;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // baseFilePath
            // 
            this.baseFilePath.BackColor = System.Drawing.Color.White;
            this.baseFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePath.Location = new System.Drawing.Point(53, 129);
            this.baseFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseFilePath.Name = "baseFilePath";
            this.baseFilePath.Size = new System.Drawing.Size(372, 42);
            this.baseFilePath.TabIndex = 102;
            // 
            // baseFilePathTech
            // 
            this.baseFilePathTech.BackColor = System.Drawing.Color.White;
            this.baseFilePathTech.Borders.AllColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePathTech.Borders.BottomColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePathTech.Borders.LeftColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePathTech.Borders.RightColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePathTech.Borders.TopColor = System.Drawing.Color.FromArgb(195, 209, 233);
            this.baseFilePathTech.Location = new System.Drawing.Point(53, 193);
            this.baseFilePathTech.Margin = new System.Windows.Forms.Padding(0);
            this.baseFilePathTech.Name = "baseFilePathTech";
            this.baseFilePathTech.Size = new System.Drawing.Size(372, 42);
            this.baseFilePathTech.TabIndex = 106;
            // 
            // btnConfirmTech
            // 
            this.btnConfirmTech.AdaptImage = true;
            this.btnConfirmTech.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnConfirmTech.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnConfirmTech.ButtonBorderWidth = 1;
            this.btnConfirmTech.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirmTech.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConfirmTech.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnConfirmTech.ForeColor = System.Drawing.Color.White;
            this.btnConfirmTech.HoverColor = System.Drawing.Color.Empty;
            this.btnConfirmTech.HoverImage = null;
            this.btnConfirmTech.IsPureColor = true;
            this.btnConfirmTech.Location = new System.Drawing.Point(457, 195);
            this.btnConfirmTech.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfirmTech.Name = "btnConfirmTech";
            this.btnConfirmTech.NormalImage = null;
            this.btnConfirmTech.PressColor = System.Drawing.Color.Empty;
            this.btnConfirmTech.PressedImage = null;
            this.btnConfirmTech.Radius = 3;
            this.btnConfirmTech.ShowButtonBorder = false;
            this.btnConfirmTech.Size = new System.Drawing.Size(94, 38);
            this.btnConfirmTech.TabIndex = 105;
            this.btnConfirmTech.Text = "上传";
            this.btnConfirmTech.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirmTech.TextPadding = 0;
            this.btnConfirmTech.Click += new System.EventHandler(this.btnConfirmTech_Click);
            // 
            // lblEncrptFile
            // 
            this.lblEncrptFile.AutoEllipsis = true;
            this.lblEncrptFile.AutoSize = false;
            this.lblEncrptFile.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEncrptFile.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblEncrptFile.Location = new System.Drawing.Point(69, 137);
            this.lblEncrptFile.Name = "lblEncrptFile";
            this.lblEncrptFile.Size = new System.Drawing.Size(342, 26);
            this.lblEncrptFile.TabIndex = 108;
            // 
            // lblEncrptFileTech
            // 
            this.lblEncrptFileTech.AutoEllipsis = true;
            this.lblEncrptFileTech.AutoSize = false;
            this.lblEncrptFileTech.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEncrptFileTech.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblEncrptFileTech.Location = new System.Drawing.Point(69, 202);
            this.lblEncrptFileTech.Name = "lblEncrptFileTech";
            this.lblEncrptFileTech.Size = new System.Drawing.Size(342, 24);
            this.lblEncrptFileTech.TabIndex = 109;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.BackColor = System.Drawing.Color.FromArgb(241, 246, 254);
            this.dSkinToolTip1.Border = System.Drawing.Color.Transparent;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.Opacity = 0.9D;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip1.TipFore = System.Drawing.Color.FromArgb(128, 141, 179);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblMsg.Location = new System.Drawing.Point(247, 73);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(84, 25);
            this.lblMsg.TabIndex = 110;
            this.lblMsg.Text = "上传中...";
            this.lblMsg.Visible = false;
            // 
            // TBFileUpload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.CaptionHeight = 55;
            this.CaptionOffset = new System.Drawing.Point(10, 10);
            this.ClientSize = new System.Drawing.Size(600, 269);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblEncrptFileTech);
            this.Controls.Add(this.lblEncrptFile);
            this.Controls.Add(this.baseFilePathTech);
            this.Controls.Add(this.btnConfirmTech);
            this.Controls.Add(this.baseFilePath);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblTopBorder);
            this.Controls.Add(this.lblSelectFile);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TBFileUpload";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
            this.ShadowWidth = 3;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "投标文件上传";
            this.Load += new System.EventHandler(this.TBFileUpload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSelectFile;
        private DSkin.Controls.DSkinLabel lblTopBorder;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinButton btnConfirm;
        private DSkin.Controls.DSkinBaseControl baseFilePath;
        private DSkin.Controls.DSkinBaseControl baseFilePathTech;
        private DSkin.Controls.DSkinButton btnConfirmTech;
        private DSkin.Controls.DSkinLabel lblEncrptFile;
        private DSkin.Controls.DSkinLabel lblEncrptFileTech;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private System.Windows.Forms.Label lblMsg;
        /// <summary>
        /// Created in InitializeComponent as the owner of dSkinToolTip1, and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

    }
}
