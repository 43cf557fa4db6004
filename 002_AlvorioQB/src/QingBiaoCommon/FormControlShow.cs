/*
 * Marshals UI updates from any thread onto the thread that owns the target controls, then applies
 * them. Each public method follows the same path: it returns quietly if its first control is null,
 * and if that control needs invoking it wraps itself in a matching delegate and calls Invoke,
 * which blocks until the same method runs again on the UI thread. Each method ends by calling
 * Application.DoEvents so the change paints at once, even while the UI thread is busy with long
 * work. SetUpdateForm switches an update panel between several fixed layouts chosen by a status
 * code.
 */
namespace Alvorio.QB.QingBiaoCommon
{
    using DSkin;
    using DSkin.Controls;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormControlShow
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFormatView(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText)
        {
            if (lblFinish == null)
            {
                return;
            }
            // Invoke re-enters this method on the owning thread, where InvokeRequired is false, so
            // the assignments below only ever run on the UI thread.
            if (lblFinish.InvokeRequired)
            {
                LabelContrl labelContrl = new LabelContrl(SetFormatView);
                object[] args = new object[] { lblFinish, lblCheckInfo, lblFinishText, lblCheckInfoText };
                lblFinish.Invoke(labelContrl, args);
                return;
            }
            lblFinish.Text = lblFinishText;
            lblCheckInfo.Text = lblCheckInfoText;
            // DoEvents pumps pending window messages so the new text is drawn before control
            // returns to a caller that may keep the UI thread busy.
            Application.DoEvents();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFormShow(DSkin.Forms.DSkinForm showFrom, int controlType)
        {
            object[] args;
            if (showFrom == null)
            {
                return;
            }
            if (showFrom.InvokeRequired)
            {
                FormContrl formContrl = new FormContrl(SetFormShow);
                args = new object[] { showFrom, controlType };
                showFrom.Invoke(formContrl, args);
                return;
            }
            // Only 1 hides the form; 0, 2 or any other value shows it.
            if (controlType == 1)
            {
                showFrom.Hide();
            }
            else
            {
                showFrom.Show();
            }
            Application.DoEvents();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo)
        {
            object[] args;
            if (bar == null)
            {
                return;
            }
            // The progress bar decides the thread, so msgLb and percentLb are assumed to belong to
            // the same UI thread.
            if (bar.InvokeRequired)
            {
                ProgressBar progressBar = new ProgressBar(SetProgressBar);
                args = new object[] { bar, msgLb, percentLb, progressValue, progressInfo };
                bar.Invoke(progressBar, args);
                return;
            }
            bar.Value = progressValue;
            msgLb.Text = progressInfo;
            // The label shows the raw value with a percent sign, so 45 gives "45%"; the value is
            // not scaled against the bar's range.
            percentLb.Text = progressValue.ToString() + "%";
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "")
        {
            if (pboxFinished == null)
            {
                return;
            }
            if (pboxFinished.InvokeRequired)
            {
                UpdateForm updateForm = new UpdateForm(SetUpdateForm);
                object[] args = new object[] { pboxFinished, pboxDowning, pboxNew, btnNoBG, btnBG, pbarDown, lblPercent, lblShow, lblUpdatePic, status, lastVersion };
                pboxFinished.Invoke(updateForm, args);
                return;
            }
            // Every control except lblShow is first hidden and btnNoBG is re-enabled, so each case
            // starts from the same blank state and only shows what it needs. An unknown status
            // therefore leaves only lblShow, with its previous text.
            pboxFinished.Visible = false;
            pboxDowning.Visible = false;
            pboxNew.Visible = false;
            btnNoBG.Visible = false;
            btnBG.Visible = false;
            pbarDown.Visible = false;
            lblPercent.Visible = false;
            lblUpdatePic.Visible = false;
            btnNoBG.Enabled = true;
            // The hex literals are pixel positions within the parent control; changing one moves
            // that control in that layout only.
            switch (status)
            {
                case 1:
                    pboxFinished.Visible = true;
                    pboxFinished.Location = new Point(0xd3, 0xb9);
                    lblShow.Text = "";
                    lblShow.Location = new Point(0xfd, 0xba);
                    btnBG.Visible = true;
                    btnBG.Text = "";
                    btnBG.Location = new Point(0x11d, 0xeb);
                    break;

                // The downloading layout resets the bar to 0 and shows the percent label, so
                // progress from a previous run does not carry over before SetProgressBar updates
                // it.
                case 2:
                    pboxDowning.Visible = true;
                    pboxDowning.Location = new Point(0xd3, 0xb9);
                    lblShow.Text = "正在更新至最新版本中，请稍后...";
                    lblShow.Location = new Point(0xfd, 0xba);
                    pbarDown.Visible = true;
                    pbarDown.Value = 0;
                    lblPercent.Visible = true;
                    lblPercent.Location = new Point(0x196, 0xbb);
                    btnNoBG.Visible = false;
                    btnNoBG.Text = "";
                    btnNoBG.Location = new Point(0x11d, 0xeb);
                    break;

                // lastVersion is appended directly after the question text with no separator;
                // btnNoBG is left hidden and disabled here.
                case 3:
                    pboxNew.Visible = true;
                    pboxNew.Location = new Point(0xd3, 0xb9);
                    lblShow.Text = "有新软件更新，请尽快更新，是否立即更新？" + lastVersion;
                    lblShow.Location = new Point(0xfd, 0xba);
                    btnNoBG.Visible = false;
                    btnNoBG.Text = "";
                    btnNoBG.Enabled = false;
                    btnNoBG.Location = new Point(0xdd, 0xef);
                    btnBG.Visible = true;
                    btnBG.Text = "";
                    btnBG.Location = new Point(0x167, 0xef);
                    break;

                // The up-to-date layout shows no buttons, so the panel has no button for the user
                // to act on in this state.
                case 4:
                    lblUpdatePic.Visible = true;
                    lblUpdatePic.Location = new Point(0xfc, 0xe8);
                    lblShow.Text = "您正在使用的是最新版本。";
                    lblShow.Location = new Point(0x11e, 0xe8);
                    break;

                case 5:
                    lblUpdatePic.Visible = true;
                    lblUpdatePic.Location = new Point(0xd3, 0xb9);
                    lblShow.Text = "您的客户端已过期，请及时更新客户端。";
                    lblShow.Location = new Point(0xee, 0xba);
                    btnNoBG.Visible = false;
                    btnNoBG.Text = "";
                    btnNoBG.Location = new Point(0xdd, 0xef);
                    btnBG.Visible = true;
                    btnBG.Text = "";
                    btnBG.Location = new Point(0x167, 0xef);
                    break;

                // Same controls and text as status 1, but the picture box and label sit further
                // left.
                case 6:
                    pboxFinished.Visible = true;
                    pboxFinished.Location = new Point(0xb2, 0xb9);
                    lblShow.Text = "";
                    lblShow.Location = new Point(0xda, 0xba);
                    btnBG.Visible = true;
                    btnBG.Text = "";
                    btnBG.Location = new Point(0x11d, 0xeb);
                    break;

                default:
                    break;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Each delegate mirrors the signature of the method it re-invokes, so the args array built
        /// there must list the parameters in exactly this order. Inside this class the name
        /// ProgressBar refers to the delegate, not the WinForms control.
        /// </summary>
        public delegate void FormContrl(DSkin.Forms.DSkinForm showFrom, int controlType);
        public delegate void LabelContrl(Label lblFinish, Label lblCheckInfo, string lblFinishText, string lblCheckInfoText);
        public delegate void ProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo);
        public delegate void UpdateForm(DSkinPictureBox pboxFinished, DSkinPictureBox pboxDowning, DSkinPictureBox pboxNew, DSkinButton btnNoBG, DSkinButton btnBG, DSkinProgressBar pbarDown, DSkinLabel lblPercent, DSkinLabel lblShow, Label lblUpdatePic, int status, string lastVersion = "");
    }
}
