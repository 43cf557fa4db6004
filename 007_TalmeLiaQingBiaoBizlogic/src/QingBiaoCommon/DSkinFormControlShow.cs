/*
 * Moves updates of a checking and update window onto the thread that owns its controls. Each
 * public method first checks its first control for null. If that control reports InvokeRequired,
 * the method calls itself again through Control.Invoke with the matching delegate declared below
 * and the same arguments, which blocks the calling thread until the UI thread has run it. On the
 * UI thread it changes the controls and then calls Application.DoEvents, so the change paints
 * before the call returns even when the UI thread is busy. Only the first argument is checked for
 * null; the other controls passed in must be set.
 */
using System;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin.Controls;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoCommon
{
    public class DSkinFormControlShow
    {
        #region 参数
        /// <summary>
        /// Each delegate mirrors the parameter list of one Set method so that method can pass
        /// itself to Invoke; the object arrays built below must keep the same order and count of
        /// arguments, or Invoke fails at run time.
        /// </summary>
        public delegate void FormContrl(DSkinForm showFrom, int controlType);
        public delegate void CheckResult(Label lbl, Label lblCheckInfo, int errorCount, bool status);
        public delegate void ProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo);
        public delegate void LabelContrl(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText);
        public delegate void UpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "");
        public delegate void FinishLabelContrl(Label lblFinish, DSkinPictureBox picSearch, Label lblCheckInfo, Label lblErrorCount, bool status, int errCnt);
        #endregion

        /// <summary>
        /// Lays out the update dialog for a status code from 1 to 6, placing each visible widget at
        /// fixed coordinates.
        /// </summary>
        public void SetUpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "")
        {
            if (pboxFinished == null)
                return;
            if (pboxFinished.InvokeRequired)
            {
                UpdateForm updateForm = new UpdateForm(SetUpdateForm);
                pboxFinished.Invoke(updateForm, new object[] { pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, status, lastVersion });
            }
            else
            {
                // Every widget except lblShow is hidden first and btnNoBG is re-enabled, so each
                // case only turns on what it needs; a status outside 1 to 6 leaves them all hidden
                // and lblShow's text unchanged.
                pboxFinished.Visible = false;
                pboxDowning.Visible = false;
                pboxNew.Visible = false;
                btnNoBG.Visible = false;
                btnBG.Visible = false;
                pbarDown.Visible = false;
                lblPercent.Visible = false;
                lblUpdatePic.Visible = false;
                btnNoBG.Enabled = true;
                switch (status)
                {
                    case 1:
                        pboxFinished.Visible = true;
                        pboxFinished.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "下载完成，可立即安装！";
                        lblShow.Location = new System.Drawing.Point(253, 186);
                        btnBG.Visible = true;
                        btnBG.Text = "安装新版";
                        btnBG.Location = new System.Drawing.Point(285, 235);
                        break;
                    case 2:
                        pboxDowning.Visible = true;
                        pboxDowning.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "正在下载新版本...";
                        lblShow.Location = new System.Drawing.Point(253, 186);
                        pbarDown.Visible = true;
                        // The bar restarts at 0 each time the download state is entered.
                        pbarDown.Value = 0;
                        lblPercent.Visible = true;
                        lblPercent.Location = new System.Drawing.Point(406, 187);
                        btnNoBG.Visible = true;
                        btnNoBG.Text = "取消下载";
                        btnNoBG.Location = new System.Drawing.Point(285, 235);

                        break;
                    case 3:
                        pboxNew.Visible = true;
                        pboxNew.Location = new System.Drawing.Point(211, 185);
                        // lastVersion is used only in this case; with its default empty string the
                        // text ends right after the colon.
                        lblShow.Text = "发现新版本：" + lastVersion;
                        lblShow.Location = new System.Drawing.Point(253, 186);
                        btnNoBG.Visible = true;
                        btnNoBG.Text = "稍后再说";
                        // Only status 3 disables btnNoBG; the reset above enables it again for
                        // every other status.
                        btnNoBG.Enabled = false;
                        btnNoBG.Location = new System.Drawing.Point(221, 239);
                        btnBG.Visible = true;
                        btnBG.Text = "立即更新";
                        btnBG.Location = new System.Drawing.Point(359, 239);

                        break;
                    case 4:
                        lblUpdatePic.Visible = true;
                        lblUpdatePic.Location = new System.Drawing.Point(252, 232);
                        lblShow.Text = "正在检查更新";
                        lblShow.Location = new System.Drawing.Point(286, 232);
                        break;
                    case 5:
                        lblUpdatePic.Visible = true;
                        lblUpdatePic.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "当前网络不稳定，请稍后再试";
                        lblShow.Location = new System.Drawing.Point(286, 186);
                        btnNoBG.Visible = true;
                        btnNoBG.Text = "稍后再说";
                        btnNoBG.Location = new System.Drawing.Point(221, 239);
                        btnBG.Visible = true;
                        btnBG.Text = "立即重试";
                        btnBG.Location = new System.Drawing.Point(359, 239);
                        break;
                    case 6:
                        pboxFinished.Visible = true;
                        pboxFinished.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "您安装的为最新版本,无需更新！";
                        lblShow.Location = new System.Drawing.Point(250, 186);
                        btnBG.Visible = true;
                        btnBG.Text = "确定";
                        btnBG.Location = new System.Drawing.Point(285, 235);
                        break;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Shows a progress value on the bar and as a percentage, with a message text.
        /// </summary>
        public void SetProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo)
        {
            if (bar == null)
                return;
            if (bar.InvokeRequired)
            {
                ProgressBar c_ProgressBar = new ProgressBar(SetProgressBar);
                bar.Invoke(c_ProgressBar, new object[] { bar, msgLb, percentLb, progressValue, progressInfo });
            }
            else
            {
                bar.Value = progressValue;
                msgLb.Text = progressInfo;
                // For example, a progressValue of 42 sets the bar to 42 and shows "42%"; the value
                // is passed on without a range check.
                percentLb.Text = progressValue + "%";
                Application.DoEvents();
            }
        }

        public void SetFormShow(DSkinForm showFrom, int controlType)
        {
            if (showFrom == null)
                return;
            if (showFrom.InvokeRequired)
            {
                FormContrl formControl = new FormContrl(SetFormShow);
                showFrom.Invoke(formControl, new object[] { showFrom, controlType });
            }
            else
            {
                // Only a controlType of 1 hides the form; 0 or any other value shows it.
                if (controlType == 1)
                    showFrom.Hide();
                else
                    showFrom.Show();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sets two label texts together in one UI-thread call.
        /// </summary>
        public void SetFormatView(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText)
        {
            if (lblFinish == null)
                return;
            if (lblFinish.InvokeRequired)
            {
                LabelContrl labelContrl = new LabelContrl(SetFormatView);
                lblFinish.Invoke(labelContrl, new object[] { lblFinish, lblCheckInfo, lblFinishText, lblCheckInfoText });
            }
            else
            {
                lblFinish.Text = lblFinishText;
                lblCheckInfo.Text = lblCheckInfoText;
                Application.DoEvents();
            }
        }

        public void SetFinishLabelContrl(Label lblFinish, DSkinPictureBox picSearch, Label lblCheckInfo, Label lblErrorCount, bool status, int errCnt)
        {
            if (lblFinish == null)
                return;
            if (lblFinish.InvokeRequired)
            {
                FinishLabelContrl labelContrl = new FinishLabelContrl(SetFinishLabelContrl);
                lblFinish.Invoke(labelContrl, new object[] { lblFinish, picSearch, lblCheckInfo, lblErrorCount, status, errCnt });
            }
            else
            {
                // When status is false, only lblFinish changes, so picSearch, lblCheckInfo and
                // lblErrorCount keep whatever an earlier call set.
                if (status)
                {
                    lblFinish.Text = "校对已经完成";
                    if (errCnt > 0)
                    {
                        picSearch.Image = Properties.Resources.warning;
                        // The number itself goes into lblErrorCount, not into this text; the
                        // zero-error branch below leaves lblErrorCount as it was.
                        lblCheckInfo.Text = "共          项未满足暗标要求，请立即优化或导出不符合要求的技术标文件";
                        lblErrorCount.Text = errCnt.ToString();
                    }
                    else
                    {
                        picSearch.Image = Properties.Resources.finish;
                        lblCheckInfo.Text = "符合全部暗标要求，您可以导出验证通过的技术标文件";
                    }
                }
                else
                {
                    lblFinish.Text = "正在进行校对...";
                }
                Application.DoEvents();
            }
        }

        public void SetCheckResult(Label lbl, Label lblCheckInfo, int errorCount, bool status = false)
        {
            if (lbl == null)
                return;
            if (lbl.InvokeRequired)
            {
                CheckResult checkResult = new CheckResult(SetCheckResult);
                lbl.Invoke(checkResult, new object[] { lbl, lblCheckInfo, errorCount, status });
            }
            else
            {
                // A passing item only changes the icon; the summary text is written on failures
                // alone.
                if (status)
                    lbl.Image = Properties.Resources.normal;
                else
                {
                    lbl.Image = Properties.Resources.error;
                    // Tag acts as a once-only flag: the summary text is written the first time an
                    // item fails, after which Tag becomes "NO". A label whose Tag was never set
                    // gets no summary.
                    if ("OK".Equals(lbl.Tag))
                    {
                        lbl.Tag = "NO";
                        // The total of 11 is fixed in the text, and only errorCount comes from the
                        // caller.
                        lblCheckInfo.Text = "检测共11项，已发现" + errorCount + "项不符合暗标要求";
                    }
                }
                Application.DoEvents();
            }
        }
    }
}
