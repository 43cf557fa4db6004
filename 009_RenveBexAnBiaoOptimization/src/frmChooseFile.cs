/*
 * Lets the user choose a tender file and one or more technical bid files, checks them, and opens
 * the check result window. The two browse handlers fill the path labels and selectFiles, and
 * btnCheck_MouseClick then reads both. Area code 3700 skips the tender file throughout, and the
 * Load handler hides its row through ZBSelectShown for that area. When the technical path ends
 * with FileFilter, the bid is split into TempTB and its unit name is compared with the one
 * ReadDWName gets from the dongle. The files in the split bid's AnBiao folder then replace the
 * chosen files, and IsFileOccupied must pass before the result form runs.
 */
using DSkin.Forms;
using Alvorio.CommonUI;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using AlvorioSplitZTBFile;
using RenveBex.AnBiaoOptimization.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RenveBex.AnBiaoOptimization
{
    public class frmChooseFile : DSkinForm
    {
        /// <summary>
        /// Set by the technical-file browse handler from the dialog's FileNames; stays null until
        /// the user confirms that dialog at least once.
        /// </summary>
        public string[] selectFiles;

        /// <summary>
        /// Read from the current area settings when the form is constructed. The tender dialog
        /// filters on it, and in the check a technical path ending with it is treated as a single
        /// bid to split.
        /// </summary>
        public string FileFilter = Alvorio.QB.QingBiaoModel.GlobalQingBiao.gSet.Instance.CurAreaInfo.FileFilter;

        /// <summary>
        /// Extension pattern for the technical-file dialog, also read from the current area at
        /// construction.
        /// </summary>
        public string Filter = Alvorio.QB.QingBiaoModel.GlobalQingBiao.gSet.Instance.CurAreaInfo.TBFileFilter;

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel txtTechFilePath;
        private DSkin.Controls.DSkinButton btnChooseTBFile;
        private DSkin.Controls.DSkinBaseControl baseTBFilePath;
        private System.Windows.Forms.Label lblSelectTBFile;
        private DSkin.Controls.DSkinButton btnCheck;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        private System.Windows.Forms.Label lblAsterisk;
        private DSkin.Controls.DSkinLabel txtZBFilePath;
        private DSkin.Controls.DSkinButton btnChooseZBFile;
        private DSkin.Controls.DSkinBaseControl baseZBFilePath;
        private System.Windows.Forms.Label lblSelectZBFile;
        private System.Windows.Forms.Label lblAsterisk2;

        public frmChooseFile()
        {
            InitializeComponent();
        }

        private void btnChooseZBFile_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OpenFileDialog ofd;
                ofd = new OpenFileDialog();
                ofd.Title = "选择标准公共文件seed/vs7/sq5";
                // The same FileFilter value forms both the visible filter text and the pattern
                // after the asterisk.
                ofd.Filter = "招标文件(*" + FileFilter + ")|*" + FileFilter;
                ofd.FileName = "";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtZBFilePath.Text = ofd.FileName;
                    // The label uses AutoEllipsis and may cut a long path, so the tooltip carries
                    // the full one.
                    this.dSkinToolTip.SetToolTip(txtZBFilePath, ofd.FileName);
                }
            }
        }

        private void btnChooseFile_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OpenFileDialog ofd;
                ofd = new OpenFileDialog();
                ofd.Title = "请选择技术标文件";
                // All chosen paths are kept in selectFiles; the label only displays them.
                ofd.Multiselect = true;
                ofd.Filter = "投标文件|*" + Filter;
                ofd.FileName = "";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    selectFiles = ofd.FileNames;

                    // Joins the paths with ';' and trims the trailing separator, e.g. a.doc and
                    // b.doc give "a.doc;b.doc".
                    string fileName = string.Empty;
                    foreach (var item in selectFiles)
                    {
                        fileName = fileName + item + ";";
                    }

                    fileName = fileName.TrimEnd(";".ToCharArray());

                    this.txtTechFilePath.Text = fileName;
                    this.dSkinToolTip.SetToolTip(txtTechFilePath, fileName);
                }
            }
        }

        /// <summary>
        /// Runs the validations in order and stops at the first failure after showing one message;
        /// only when all pass does it open the result form. The placeholder texts set in
        /// InitializeComponent serve as the "nothing chosen" markers.
        /// </summary>
        private void btnCheck_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            MessageForm mf;

            // Area 3700 has no tender file, so the placeholder check applies to other areas only.
            if (GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode != "3700")
            {
                if (txtZBFilePath.Text.Equals("请选择招标文件"))
                {
                    mf = new MessageForm("请先选择招标文件！", MessageFormType.OK);
                    mf.ShowDialog(this);
                    return;
                }
            }

            if (txtTechFilePath.Text.Equals("请选择投标文件"))
            {
                mf = new MessageForm("请先选择技术标文件！", MessageFormType.OK);
                mf.ShowDialog(this);
                return;
            }

            string zbFilePath = txtZBFilePath.Text;
            // Starts as the dialog selection and may be replaced below by the files of the AnBiao
            // folder.
            string[] techFiles = selectFiles;

            // Checks format.txt under AnBiaoFormat for the current area; for other areas than 3700
            // a second format.txt next to the separated tender XML is checked later.
            if (!ExistFormatTxtPath())
            {
                mf = new MessageForm("当前地区的格式化文件不存在！", MessageFormType.OK);
                mf.ShowDialog(this);
                return;
            }

            if (GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode != "3700" && !File.Exists(zbFilePath))
            {
                mf = new MessageForm("招标文件不存在，请重新选择！", MessageFormType.OK);
                mf.ShowDialog(this);
                return;
            }

            foreach (string techFile in techFiles)
            {
                // A file ending with FileFilter must be chosen alone, since it is split as one
                // bid; e.g. two files where either ends with FileFilter are rejected.
                if (techFiles.Length > 1 && techFile.ToLower().EndsWith(FileFilter.ToLower()))
                {
                    mf = new MessageForm("选择多个文件时不能包含该类型的文件！", MessageFormType.OK);
                    mf.ShowDialog(this);
                    return;
                }

                if (!File.Exists(techFile))
                {
                    mf = new MessageForm("技术标文件不存在，请重新选择！", MessageFormType.OK);
                    mf.ShowDialog(this);
                    return;
                }
            }

            Alvorio.QB.AnBiaoBizlogic.Common common = new Alvorio.QB.AnBiaoBizlogic.Common();
            ZBFileInfo zbFileInfo = new ZBFileInfo();
            // Each check gets its own temp path under Temp named with a new GUID, so repeated
            // checks use different folders.
            zbFileInfo.tmpPath = Application.StartupPath + "\\Temp\\" + Guid.NewGuid();
            AlvorioSplitZTBFile.DirectoryOpi.Exists(zbFileInfo.tmpPath, true);

            string formatPath = "";
            string zbXmlPath = "";
            // Area 3700 uses the area's format file; other areas use format.txt in the folder of
            // the XML path that SeparateZBFile returns for the tender file.
            if (GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode == "3700")
            {
                formatPath = Application.StartupPath + "\\AnBiaoFormat\\" + GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode + "\\format.txt";
            }
            else
            {
                zbXmlPath = zbFileInfo.SeparateZBFile(zbFilePath);
                formatPath = Path.GetDirectoryName(zbXmlPath) + "\\format.txt";
            }

            if (!File.Exists(formatPath))
            {
                mf = new MessageForm("格式化文件不存在！", MessageFormType.OK);
                mf.ShowDialog(this);
                return;
            }

            // Tests the label text, not selectFiles; only a single file can match here, because a
            // multi-selection containing such a file was rejected above.
            if (txtTechFilePath.Text.ToLower().EndsWith(FileFilter.ToLower()))
            {
                // TempTB under the base directory is emptied before each split; if deletion fails,
                // the check ends with only a log entry and no message to the user.
                string tbTempPath = AppDomain.CurrentDomain.BaseDirectory + "TempTB\\";
                if (Directory.Exists(tbTempPath))
                {
                    try
                    {
                        Directory.Delete(tbTempPath, true);
                    }
                    catch (Exception ex)
                    {
                        Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("删除临时目录失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                        return;
                    }
                }

                // ReadDWName has already shown its own message on failure, so an empty result just
                // ends the check.
                string dwName = ReadDWName();
                if (dwName == "")
                {
                    return;
                }
                GlobalQingBiao.gPro.DWName = dwName;

                // tbInfo is dynamic, so tempTxtFile is resolved at run time and a missing member
                // fails only where it is used.
                dynamic tbInfo = new QBFileDecompressHelper().SeparateTB(txtTechFilePath.Text, AppDomain.CurrentDomain.BaseDirectory + "TempTB");

                string tbDwName = common.GetTBDW(tbInfo.tempTxtFile);
                // Both names pass through FormatDanWeiName before the equality test, so the
                // normalized forms are compared.
                if (!QingBiaoCommonHelper.FormatDanWeiName(tbDwName).Equals(QingBiaoCommonHelper.FormatDanWeiName(dwName)))
                {
                    mf = new MessageForm("投标文件的单位与加密锁单位不一致！", MessageFormType.OK);
                    mf.ShowDialog(this);
                    Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("投标文件单位：" + tbDwName + "，加密锁单位：" + dwName);
                    return;
                }

                // Area 3700 has no tender XML, so the CompareBDBH match is skipped there.
                if (GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode != "3700" && !common.CompareBDBH(zbXmlPath, tbInfo.tempTxtFile))
                {
                    mf = new MessageForm("投标文件与招标文件不匹配！", MessageFormType.OK);
                    mf.ShowDialog(this);
                    return;
                }

                // The AnBiao folder is looked for beside the bid's temp text file, and every file
                // in it becomes a file to check.
                string formatDir = Path.GetDirectoryName(tbInfo.tempTxtFile) + "\\AnBiao";
                if (!Directory.Exists(formatDir))
                {
                    mf = new MessageForm("未找到技术标内容！", MessageFormType.OK);
                    mf.ShowDialog(this);
                    return;
                }

                techFiles = Directory.GetFiles(formatDir, "*.*");
            }

            // Applies to whichever list techFiles now holds: the chosen files or the AnBiao files.
            if (IsFileOccupied(techFiles))
            {
                mf = new MessageForm("文件被占用，请关闭后重试！", MessageFormType.OK);
                mf.ShowDialog(this);
                return;
            }

            // The result form gets the format path and file list, getABResult runs with an empty
            // argument, and the form is then shown modally.
            CheckControl.checkResult frmCheck = new CheckControl.checkResult();
            frmCheck.anbiaoformatPath = formatPath;
            frmCheck.anBiaoFilePath = techFiles;
            frmCheck.getABResult("");
            frmCheck.ShowDialog(this);
        }

        #region 验证函数
        /// <summary>
        /// Opens each file for reading with FileShare.None; any failure to open, including a
        /// missing file, counts as occupied and returns true at once. Each stream is closed in
        /// finally, and an empty array returns false.
        /// </summary>
        public bool IsFileOccupied(string[] techFilePath)
        {
            FileStream fs = null;
            try
            {
                foreach (var item in techFilePath)
                {
                    fs = null;
                    try
                    {
                        fs = new FileStream(item, FileMode.Open, FileAccess.Read, FileShare.None);
                    }
                    catch
                    {
                        return true;
                    }
                    finally
                    {
                        if (fs != null)
                        {

                            fs.Close();
                        }
                    }
                }

            }
            catch (Exception)
            {

                throw;
            }

            return false;
        }
        #endregion

        #region 事件
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            this.Close();
        }        

        /// <summary>
        /// Asks the dongle for the unit name; a nonzero return code is logged and shown, and the
        /// empty string tells the caller it failed.
        /// </summary>
        private string ReadDWName()
        {
            string dwName = "";

            uint iReturn = Alvorio.QB.ZLGLSenDog5.Sense5.GetDWName(ref dwName);

            if (iReturn != 0)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("读取单位信息失败：" + iReturn);

                MessageForm mf = new MessageForm("读取单位信息失败", MessageFormType.OK);
                mf.ShowDialog(this);
                return "";
            }

            return dwName;
        }

        /// <summary>
        /// Shows or hides the tender row by area code before the dongle setup below.
        /// </summary>
        private void frmChooseFile_Load(object sender, EventArgs e)
        {
            if (GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode == "3700")
            {
                ZBSelectShown(false);
            }
            else
            {
                ZBSelectShown(true);
            }

            // The dongle key is set up on load, before ReadDWName can query the unit name during a
            // check. A failure here (no dongle runtime, or the redacted PIN) is only logged: no key is
            // found, so ReadDWName reports the error when a check needs the unit name.
            try
            {
                Alvorio.QB.ZLGLSenDog5.Sense5.GetSense5Key(null);
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("初始化加密锁失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Besides visibility, it moves the technical-file controls and the check button: hiding
        /// the tender row shifts them 15 pixels left and 45 up, e.g. btnCheck goes from (229, 326)
        /// to (214, 281).
        /// </summary>
        private void ZBSelectShown(bool isZBSelectShow)
        {
            if (isZBSelectShow)
            {
                lblAsterisk2.Visible = true;
                lblSelectZBFile.Visible = true;
                baseZBFilePath.Visible = true;
                txtZBFilePath.Visible = true;
                btnChooseZBFile.Visible = true;

                lblAsterisk.Location = new System.Drawing.Point(63, 210);
                lblSelectTBFile.Location = new System.Drawing.Point(79, 210);
                txtTechFilePath.Location = new System.Drawing.Point(79, 257);
                baseTBFilePath.Location = new System.Drawing.Point(70, 247);
                btnChooseTBFile.Location = new System.Drawing.Point(472, 247);
                btnCheck.Location = new System.Drawing.Point(229, 326);
            }
            else
            {
                lblAsterisk2.Visible = false;
                lblSelectZBFile.Visible = false;
                baseZBFilePath.Visible = false;
                txtZBFilePath.Visible = false;
                btnChooseZBFile.Visible = false;

                lblAsterisk.Location = new System.Drawing.Point(48, 165);
                lblSelectTBFile.Location = new System.Drawing.Point(64, 165);
                txtTechFilePath.Location = new System.Drawing.Point(64, 212);
                baseTBFilePath.Location = new System.Drawing.Point(55, 202);
                btnChooseTBFile.Location = new System.Drawing.Point(457, 202);
                btnCheck.Location = new System.Drawing.Point(214, 281);
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 判断格式化文件路径是否存在
        /// </summary>
        /// <returns></returns>
        public bool ExistFormatTxtPath()
        {
            // Builds the same path the check uses as the area 3700 format file.
            string desDir = GlobalQingBiao.gSet.Instance.CurAreaInfo.QBAreaCode;
            string path = Application.StartupPath + "\\AnBiaoFormat\\" + desDir + "\\format.txt";
            return File.Exists(path);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls with the tender row visible, and ZBSelectShown repositions them at
        /// load. The placeholder texts set here are compared in the check handler, so changing one
        /// means changing both.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseFile));
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.txtTechFilePath = new DSkin.Controls.DSkinLabel();
            this.btnChooseTBFile = new DSkin.Controls.DSkinButton();
            this.baseTBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectTBFile = new System.Windows.Forms.Label();
            this.btnCheck = new DSkin.Controls.DSkinButton();
            this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblAsterisk = new System.Windows.Forms.Label();
            this.txtZBFilePath = new DSkin.Controls.DSkinLabel();
            this.btnChooseZBFile = new DSkin.Controls.DSkinButton();
            this.baseZBFilePath = new DSkin.Controls.DSkinBaseControl();
            this.lblSelectZBFile = new System.Windows.Forms.Label();
            this.lblAsterisk2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSplit
            // 
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.lblSplit.Location = new System.Drawing.Point(20, 55);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(590, 1);
            this.lblSplit.TabIndex = 73;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = Resources.confimDialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(592, 24);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 72;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // txtTechFilePath
            // 
            this.txtTechFilePath.AutoEllipsis = true;
            this.txtTechFilePath.AutoSize = false;
            this.txtTechFilePath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTechFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtTechFilePath.Location = new System.Drawing.Point(79, 257);
            this.txtTechFilePath.Name = "txtTechFilePath";
            this.txtTechFilePath.Size = new System.Drawing.Size(371, 22);
            this.txtTechFilePath.TabIndex = 122;
            this.txtTechFilePath.Text = "请选择投标文件";
            this.txtTechFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnChooseTBFile
            // 
            this.btnChooseTBFile.AdaptImage = true;
            this.btnChooseTBFile.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnChooseTBFile.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnChooseTBFile.ButtonBorderWidth = 1;
            this.btnChooseTBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseTBFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChooseTBFile.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnChooseTBFile.ForeColor = System.Drawing.Color.White;
            this.btnChooseTBFile.HoverColor = System.Drawing.Color.Empty;
            this.btnChooseTBFile.HoverImage = null;
            this.btnChooseTBFile.IsPureColor = true;
            this.btnChooseTBFile.Location = new System.Drawing.Point(472, 247);
            this.btnChooseTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseTBFile.Name = "btnChooseTBFile";
            this.btnChooseTBFile.NormalImage = null;
            this.btnChooseTBFile.PressColor = System.Drawing.Color.Empty;
            this.btnChooseTBFile.PressedImage = null;
            this.btnChooseTBFile.Radius = 3;
            this.btnChooseTBFile.ShowButtonBorder = false;
            this.btnChooseTBFile.Size = new System.Drawing.Size(93, 42);
            this.btnChooseTBFile.TabIndex = 121;
            this.btnChooseTBFile.Text = "浏览";
            this.btnChooseTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChooseTBFile.TextPadding = 0;
            this.btnChooseTBFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnChooseFile_MouseClick);
            // 
            // baseTBFilePath
            // 
            this.baseTBFilePath.BackColor = System.Drawing.Color.White;
            this.baseTBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.AllWidth = 0;
            this.baseTBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.BottomWidth = 0;
            this.baseTBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.LeftWidth = 0;
            this.baseTBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.RightWidth = 0;
            this.baseTBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.Borders.TopWidth = 0;
            this.baseTBFilePath.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseTBFilePath.DuiBackgroundRender.Radius = 5;
            this.baseTBFilePath.DuiBackgroundRender.RenderBorders = true;
            this.baseTBFilePath.Location = new System.Drawing.Point(70, 247);
            this.baseTBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseTBFilePath.Name = "baseTBFilePath";
            this.baseTBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseTBFilePath.TabIndex = 120;
            // 
            // lblSelectTBFile
            // 
            this.lblSelectTBFile.AutoSize = true;
            this.lblSelectTBFile.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectTBFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSelectTBFile.Location = new System.Drawing.Point(79, 210);
            this.lblSelectTBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectTBFile.Name = "lblSelectTBFile";
            this.lblSelectTBFile.Size = new System.Drawing.Size(244, 24);
            this.lblSelectTBFile.TabIndex = 119;
            this.lblSelectTBFile.Text = "请选择技术标文件：";
            this.lblSelectTBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCheck
            // 
            this.btnCheck.AdaptImage = true;
            this.btnCheck.BaseColor = System.Drawing.Color.Transparent;
            this.btnCheck.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnCheck.ButtonBorderWidth = 0;
            this.btnCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheck.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheck.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheck.ForeColor = System.Drawing.Color.White;
            this.btnCheck.HoverColor = System.Drawing.Color.Empty;
            this.btnCheck.HoverImage = Resources.buttoncheck_hover;
            this.btnCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheck.IsPureColor = true;
            this.btnCheck.Location = new System.Drawing.Point(229, 326);
            this.btnCheck.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.NormalImage = Resources.buttoncheck;
            this.btnCheck.PressColor = System.Drawing.Color.Empty;
            this.btnCheck.PressedImage = null;
            this.btnCheck.Radius = 3;
            this.btnCheck.ShowButtonBorder = false;
            this.btnCheck.Size = new System.Drawing.Size(175, 42);
            this.btnCheck.TabIndex = 123;
            this.btnCheck.Text = "开始检查";
            this.btnCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheck.TextPadding = 0;
            this.btnCheck.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnCheck_MouseClick);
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
            // lblAsterisk
            // 
            this.lblAsterisk.AutoSize = true;
            this.lblAsterisk.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk.Location = new System.Drawing.Point(63, 210);
            this.lblAsterisk.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk.Name = "lblAsterisk";
            this.lblAsterisk.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk.TabIndex = 124;
            this.lblAsterisk.Text = "*";
            this.lblAsterisk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtZBFilePath
            // 
            this.txtZBFilePath.AutoEllipsis = true;
            this.txtZBFilePath.AutoSize = false;
            this.txtZBFilePath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtZBFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.txtZBFilePath.Location = new System.Drawing.Point(80, 140);
            this.txtZBFilePath.Name = "txtZBFilePath";
            this.txtZBFilePath.Size = new System.Drawing.Size(371, 22);
            this.txtZBFilePath.TabIndex = 133;
            this.txtZBFilePath.Text = "请选择招标文件";
            this.txtZBFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnChooseZBFile
            // 
            this.btnChooseZBFile.AdaptImage = true;
            this.btnChooseZBFile.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.btnChooseZBFile.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnChooseZBFile.ButtonBorderWidth = 1;
            this.btnChooseZBFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseZBFile.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChooseZBFile.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnChooseZBFile.ForeColor = System.Drawing.Color.White;
            this.btnChooseZBFile.HoverColor = System.Drawing.Color.Empty;
            this.btnChooseZBFile.HoverImage = null;
            this.btnChooseZBFile.IsPureColor = true;
            this.btnChooseZBFile.Location = new System.Drawing.Point(473, 130);
            this.btnChooseZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseZBFile.Name = "btnChooseZBFile";
            this.btnChooseZBFile.NormalImage = null;
            this.btnChooseZBFile.PressColor = System.Drawing.Color.Empty;
            this.btnChooseZBFile.PressedImage = null;
            this.btnChooseZBFile.Radius = 3;
            this.btnChooseZBFile.ShowButtonBorder = false;
            this.btnChooseZBFile.Size = new System.Drawing.Size(93, 42);
            this.btnChooseZBFile.TabIndex = 132;
            this.btnChooseZBFile.Text = "浏览";
            this.btnChooseZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChooseZBFile.TextPadding = 0;
            this.btnChooseZBFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnChooseZBFile_MouseClick);
            // 
            // baseZBFilePath
            // 
            this.baseZBFilePath.BackColor = System.Drawing.Color.White;
            this.baseZBFilePath.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.AllWidth = 0;
            this.baseZBFilePath.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.BottomWidth = 0;
            this.baseZBFilePath.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.LeftWidth = 0;
            this.baseZBFilePath.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.RightWidth = 0;
            this.baseZBFilePath.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.Borders.TopWidth = 0;
            this.baseZBFilePath.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.baseZBFilePath.DuiBackgroundRender.Radius = 5;
            this.baseZBFilePath.DuiBackgroundRender.RenderBorders = true;
            this.baseZBFilePath.Location = new System.Drawing.Point(71, 130);
            this.baseZBFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.baseZBFilePath.Name = "baseZBFilePath";
            this.baseZBFilePath.Size = new System.Drawing.Size(390, 42);
            this.baseZBFilePath.TabIndex = 131;
            // 
            // lblSelectZBFile
            // 
            this.lblSelectZBFile.AutoSize = true;
            this.lblSelectZBFile.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectZBFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSelectZBFile.Location = new System.Drawing.Point(79, 93);
            this.lblSelectZBFile.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectZBFile.Name = "lblSelectZBFile";
            this.lblSelectZBFile.Size = new System.Drawing.Size(126, 24);
            this.lblSelectZBFile.TabIndex = 130;
            this.lblSelectZBFile.Text = "招标文件：";
            this.lblSelectZBFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAsterisk2
            // 
            this.lblAsterisk2.AutoSize = true;
            this.lblAsterisk2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAsterisk2.ForeColor = System.Drawing.Color.Red;
            this.lblAsterisk2.Location = new System.Drawing.Point(63, 92);
            this.lblAsterisk2.Margin = new System.Windows.Forms.Padding(0);
            this.lblAsterisk2.Name = "lblAsterisk2";
            this.lblAsterisk2.Size = new System.Drawing.Size(21, 25);
            this.lblAsterisk2.TabIndex = 134;
            this.lblAsterisk2.Text = "*";
            this.lblAsterisk2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmChooseFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.CaptionOffset = new System.Drawing.Point(12, 12);
            this.ClientSize = new System.Drawing.Size(630, 407);
            this.Controls.Add(this.lblSelectZBFile);
            this.Controls.Add(this.lblAsterisk2);
            this.Controls.Add(this.txtZBFilePath);
            this.Controls.Add(this.btnChooseZBFile);
            this.Controls.Add(this.baseZBFilePath);
            this.Controls.Add(this.lblAsterisk);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.txtTechFilePath);
            this.Controls.Add(this.btnChooseTBFile);
            this.Controls.Add(this.baseTBFilePath);
            this.Controls.Add(this.lblSelectTBFile);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(150)))), ((int)(((byte)(252)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChooseFile";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "选择文件";
            this.Load += new System.EventHandler(this.frmChooseFile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
