/*
 * Applies UI changes to WinForms and DSkin controls that are passed in on every call, because the
 * class keeps no state of its own. Each public method first checks InvokeRequired on one of its
 * controls. If the call comes from a worker thread, the method calls itself again on the UI thread
 * through a matching delegate, using a blocking Invoke. On the UI thread it sets texts,
 * visibility, positions or images, and most methods then call Application.DoEvents so the change
 * is painted at once.
 */
using DSkin.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of forms and threads. Each method works
    /// only on the controls given to it.
    /// </summary>
    public class DskinFormControlShow
    {
        /// <summary>
        /// Switches the update dialog between layouts chosen by status codes 1 to 6, with
        /// lastVersion used only by code 3. Any other status leaves every control hidden except
        /// lblShow, which keeps its previous text and position.
        /// </summary>
        public void SetUpdateForm(DSkin.Controls.DSkinPictureBox pboxFinished, DSkin.Controls.DSkinPictureBox pboxDowning,
                 DSkin.Controls.DSkinPictureBox pboxNew, DSkin.Controls.DSkinButton btnNoBG, DSkin.Controls.DSkinButton btnBG,
                 DSkin.Controls.DSkinProgressBar pbarDown, DSkin.Controls.DSkinLabel lblPercent,
                 DSkin.Controls.DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "")
        {
            // Only pboxFinished is checked for null, because it is also the control used for the
            // thread check. The other controls are dereferenced without a check.
            if (pboxFinished == null)
            {
                return;
            }

            if (pboxFinished.InvokeRequired)
            {
                UpdateForm filter = new UpdateForm(SetUpdateForm);
                // The array must list the arguments in the delegate's parameter order. Invoke
                // blocks the calling thread until the UI thread has run the layout.
                pboxFinished.Invoke(filter, new object[] { pboxFinished, pboxDowning,
                    pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, status, lastVersion });
            }
            else
            {
                // Everything optional is hidden first, so each case only has to turn on its own
                // controls. lblShow is left out because every case rewrites it.
                pboxFinished.Visible = false;
                pboxDowning.Visible = false;
                pboxNew.Visible = false;
                btnNoBG.Visible = false;
                btnBG.Visible = false;
                pbarDown.Visible = false;
                lblPercent.Visible = false;
                lblUpdatePic.Visible = false;
                // The button is re-enabled on each call because case 3 disables it. Without this,
                // a later layout would inherit a dead button.
                btnNoBG.Enabled = true;
                switch (status) 
                {
                    case 1:
                        pboxFinished.Visible = true;
                        pboxFinished.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "已是最新版本,无需更新";
                        lblShow.Location = new System.Drawing.Point(253, 186);
                        btnBG.Visible = true;
                        btnBG.Text = "关闭";
                        btnBG.Location = new System.Drawing.Point(285, 235);
                        break;
                    // The bar restarts at 0 here. Later progress is pushed through SetProgressBar.
                    case 2:
                        pboxDowning.Visible = true;
                        pboxDowning.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "正在更新";
                        lblShow.Location = new System.Drawing.Point(253, 186);
                        pbarDown.Visible = true;
                        pbarDown.Value = 0;
                        lblPercent.Visible = true;
                        lblPercent.Location = new System.Drawing.Point(406, 187);
                        btnNoBG.Visible = false;
                        btnNoBG.Text = "取消";
                        btnNoBG.Location = new System.Drawing.Point(285, 235);
                        break;
                    // The version is placed after the message text. With the default empty
                    // lastVersion, the message simply ends with no version.
                    case 3:
                        pboxNew.Visible = true;
                        pboxNew.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = $"覆盖文件升级到新版本{lastVersion}";
                        lblShow.Location = new System.Drawing.Point(253, 186);
                        btnNoBG.Visible = false;
                        btnNoBG.Text = "取消";
                        btnNoBG.Enabled = false;
                        btnNoBG.Location = new System.Drawing.Point(221, 239);
                        btnBG.Visible = true;
                        btnBG.Text = "立即更新";
                        btnBG.Location = new System.Drawing.Point(282, 261);
                        break;
                    // Only the picture label and the message move here, and all buttons stay
                    // hidden from the reset above.
                    case 4:
                        lblUpdatePic.Visible = true;
                        lblUpdatePic.Location = new System.Drawing.Point(252, 232);
                        lblShow.Text = "有新版本需要更新";
                        lblShow.Location = new System.Drawing.Point(286, 232);
                        break;
                    case 5:
                        lblUpdatePic.Visible = true;
                        lblUpdatePic.Location = new System.Drawing.Point(211, 185);
                        lblShow.Text = "更新失败";
                        lblShow.Location = new System.Drawing.Point(238, 186);
                        btnNoBG.Visible = false;
                        btnNoBG.Text = "关闭";
                        btnNoBG.Location = new System.Drawing.Point(221, 239);
                        btnBG.Visible = true;
                        btnBG.Text = "重试";
                        btnBG.Location = new System.Drawing.Point(359, 239);
                        break;
                    // Uses the same controls as case 1, but shifted left (178 instead of 211) to
                    // fit a longer message.
                    case 6:
                        pboxFinished.Visible = true;
                        pboxFinished.Location = new System.Drawing.Point(178, 185);
                        lblShow.Text = "版本相同，请尝试重新更新";
                        lblShow.Location = new System.Drawing.Point(218, 186);
                        btnBG.Visible = true;
                        btnBG.Text = "完成";
                        btnBG.Location = new System.Drawing.Point(285, 235);
                        break;
                }
                // Processes pending window messages so the new layout paints before returning,
                // even when the caller keeps the UI thread busy afterwards.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Pushes one progress step. Here the name ProgressBar means the nested delegate below, not
        /// the WinForms control.
        /// </summary>
        public void SetProgressBar(DSkin.Controls.DSkinProgressBar bar, DSkin.Controls.DSkinLabel msgLb,
                 DSkin.Controls.DSkinLabel percentLb, int progressValue, string progressInfo)
        {
            if (bar == null)
            {
                return;
            }

            if (bar.InvokeRequired)
            {
                ProgressBar filter = new ProgressBar(SetProgressBar);
                bar.Invoke(filter, new object[] { bar, msgLb, percentLb, progressValue, progressInfo });
            }
            else
            {
                // The value goes to the bar unchanged, and the percentage label is built from it:
                // 45 becomes "45%".
                bar.Value=(progressValue);
                msgLb.Text = progressInfo;
                percentLb.Text = (progressValue).ToString() + "%";
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// controlType 1 hides the form, and any other value, including 0, shows it.
        /// </summary>
        public void SetFormShow(DSkin.Forms.DSkinForm showFrom, int controlType)
        {
            if (showFrom == null)
            {
                return;
            }
            if (showFrom.InvokeRequired)
            {
                FormContrl filter = new FormContrl(SetFormShow);
                showFrom.Invoke(filter, new object[] { showFrom,controlType });
            }
            else
            {
                if (controlType == 1)
                {
                    showFrom.Hide();
                }
                else
                {
                    showFrom.Show();
                }
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Sets two label texts in one UI-thread call. Only lblFinish is null-checked and used for
        /// the thread test.
        /// </summary>
        public void SetFormatView(Label lblFinish, Label lblCheckInfo, string lblFinishText,string lblCheckInfoText)
        {
            if (lblFinish == null)
            {
                return;
            }
            if (lblFinish.InvokeRequired)
            {
                LabelContrl filter = new LabelContrl(SetFormatView);
                lblFinish.Invoke(filter, new object[] { lblFinish,lblCheckInfo, lblFinishText, lblCheckInfoText });
            }
            else
            {
                lblFinish.Text = lblFinishText;
                lblCheckInfo.Text = lblCheckInfoText;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// When status is true, the icon and info text depend on errCnt. With errCnt 3, the warning
        /// image is shown and lblErrorCount reads "3". With errCnt 0, the finish image is shown and
        /// lblErrorCount is not touched. When status is false, only lblFinish changes.
        /// </summary>
        public void SetFinishLabelContrl(Label lblFinish,DSkin.Controls.DSkinPictureBox picSearch, Label lblCheckInfo,Label lblErrorCount,bool status,int errCnt)
        {
            if (lblFinish == null)
            {
                return;
            }
            if (lblFinish.InvokeRequired)
            {
                FinishLabelContrl filter = new FinishLabelContrl(SetFinishLabelContrl);
                lblFinish.Invoke(filter, new object[] { lblFinish, picSearch, lblCheckInfo,lblErrorCount, status, errCnt });
            }
            else
            {
                if (status)
                {
                    lblFinish.Text = "爬虫库校验完成";
                    if (errCnt > 0)
                    {
                        picSearch.Image = Alvorio.QB.Properties.Resources.warning;
                        lblCheckInfo.Text = "校验发现错误，请查看错误明细";
                        lblErrorCount.Text = errCnt.ToString();
                    }
                    else
                    {
                        picSearch.Image = Alvorio.QB.Properties.Resources.finish;
                        lblCheckInfo.Text = "校验通过，未发现错误";
                    }
                }
                else
                {
                    lblFinish.Text = "爬虫库校验有错误";
                }
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// status defaults to false, so a call without it takes the error branch.
        /// </summary>
        public void SetCheckResult(Label lbl, Label lblCheckInfo, int errorCount, bool status=false)
        {
            if (lbl == null)
            {
                return;
            }
            if (lbl.InvokeRequired)
            {
                CheckResult filter = new CheckResult(SetCheckResult);
                lbl.Invoke(filter, new object[] { lbl, lblCheckInfo, errorCount, status });
            }
            else
            {
                if (status)
                {
                    lbl.Image = Alvorio.QB.Properties.Resources.normal;
                }
                else
                {
                    lbl.Image = Alvorio.QB.Properties.Resources.error;
                    // Tag works as a one-shot flag. The first failing call on a label tagged
                    // "searching" changes the tag to "searched" and writes the repair count. Later
                    // failing calls only set the error image.
                    if ("searching".Equals((lbl as Label).Tag))
                    {
                        lbl.Tag = "searched";
                        lblCheckInfo.Text = "原标题查重共修复研究内容" + errorCount.ToString() + "处";
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Shows the unit name and serial number, for example "单位名称：A  序列号：B". The text is always
        /// written, but the label is shown only when both values are non-empty.
        /// </summary>
        public void SetLockInfo(DSkin.Controls.DSkinLabel lblLockInfo, DSkin.Controls.DSkinToolTip dSkinToolTip1, string dwName, string sN)
        {
            if (lblLockInfo == null)
            {
                return;
            }
            if (lblLockInfo.InvokeRequired)
            {
                SetLockInfoCallBack filter = new SetLockInfoCallBack(SetLockInfo);
                lblLockInfo.Invoke(filter, new object[] { lblLockInfo, dSkinToolTip1, dwName, sN });
            }
            else
            {
                lblLockInfo.Text = "单位名称：" + dwName + "  序列号：" + sN;
                if (string.IsNullOrEmpty(dwName) || string.IsNullOrEmpty(sN))
                {
                    lblLockInfo.Visible = false;
                }
                else
                {
                    lblLockInfo.Visible = true;
                    // The tooltip repeats the full text and is set only in the visible case. A
                    // hidden label keeps whatever tooltip it had before.
                    dSkinToolTip1.SetToolTip(lblLockInfo, lblLockInfo.Text);
                }
            }
        }


        /// <summary>
        /// A private delegate with the same signature as SetMessageForm, so that method can
        /// re-enter itself through Invoke.
        /// </summary>
        delegate void SetMessageFormCallBack(DSkinForm baseForm, string text);

        /// <summary>
        /// Shows a modal MessageForm owned by baseForm with Abort/Retry/Ignore buttons, and
        /// discards the dialog result. Called from a worker thread, Invoke keeps that thread
        /// blocked until the user closes the dialog.
        /// </summary>
        public void SetMessageForm(DSkin.Forms.DSkinForm baseForm, string msg)
        {
            if (baseForm == null)
            {
                return;
            }
            if (baseForm.InvokeRequired)
            {
                SetMessageFormCallBack filter = new SetMessageFormCallBack(SetMessageForm);
                baseForm.Invoke(filter, new object[] { baseForm, msg });
            }
            else
            {
                Alvorio.CommonUI.Forms.MessageForm _MessageForm = new Alvorio.CommonUI.Forms.MessageForm(msg, MessageBoxButtons.AbortRetryIgnore);
                _MessageForm.ShowDialog(baseForm);
            }
        }
        /// <summary>
        /// Each delegate below mirrors one public method's parameters, so that method can pass
        /// itself to Control.Invoke.
        /// </summary>
        public delegate void UpdateForm(DSkin.Controls.DSkinPictureBox pboxFinished, DSkin.Controls.DSkinPictureBox pboxDowning,
                 DSkin.Controls.DSkinPictureBox pboxNew, DSkin.Controls.DSkinButton btnNoBG, DSkin.Controls.DSkinButton btnBG,
                 DSkin.Controls.DSkinProgressBar pbarDown, DSkin.Controls.DSkinLabel lblPercent,
                 DSkin.Controls.DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "");

        /// <summary>
        /// This delegate hides System.Windows.Forms.ProgressBar inside this class. Any use of the
        /// WinForms control here would need its full name.
        /// </summary>
        public delegate void ProgressBar(DSkin.Controls.DSkinProgressBar bar, DSkin.Controls.DSkinLabel msgLb,
                 DSkin.Controls.DSkinLabel percentLb, int progressValue, string progressInfo);

        /// <summary>
        /// Matches SetFormShow: the form and the hide/show code.
        /// </summary>
        public delegate void FormContrl(DSkin.Forms.DSkinForm showFrom, int controlType);

        /// <summary>
        /// Matches SetFormatView, with both label texts passed in label order.
        /// </summary>
        public delegate void LabelContrl(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText);

        /// <summary>
        /// Matches SetFinishLabelContrl, so status and errCnt stay the last two arguments.
        /// </summary>
        public delegate void FinishLabelContrl(Label lblFinish, DSkin.Controls.DSkinPictureBox picSearch, Label lblCheckInfo, Label lblErrorCount, bool status, int errCnt);

        /// <summary>
        /// The delegate has no default for status, so the Invoke array in SetCheckResult always
        /// passes it explicitly.
        /// </summary>
        public delegate void CheckResult(Label lbl, Label lblCheckInfo, int errorCount, bool status);

        /// <summary>
        /// Matches SetLockInfo: the label, its tooltip component and the two strings.
        /// </summary>
        public delegate void SetLockInfoCallBack(DSkin.Controls.DSkinLabel lblLockInfo, DSkin.Controls.DSkinToolTip dSkinToolTip1, string dwName, string sN);

    }

}
