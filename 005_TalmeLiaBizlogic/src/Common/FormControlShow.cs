/*
 * Moves progress-bar and form-visibility updates onto the thread that owns the DSkin control. Each
 * setter checks InvokeRequired. When called from another thread, it re-invokes itself
 * synchronously through a matching delegate, so the actual update runs in the else branch on the
 * UI thread while the caller waits.
 */
using System.Windows.Forms;

using DSkin.Forms;
using DSkin.Controls;
namespace TalmeLia.Bizlogic.Common
{
    /// <summary>
    /// 控制窗口提示 
    /// </summary>
    public class FormControlShow
    {
        /// <summary>
        /// The signature must match SetProgressBar so the method can be wrapped and passed to
        /// Invoke.
        /// </summary>
        public delegate void ProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo);

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="bar"></param>
        /// <param name="msgLb"></param>
        /// <param name="percentLb"></param>
        /// <param name="progressValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgressBar(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, int progressValue, string progressInfo)
        {
            // Only the bar is checked for null, so msgLb and percentLb must both be non-null.
            if (bar == null)
                return;
            if (bar.InvokeRequired)
            {
                ProgressBar Set = new ProgressBar(SetProgressBar);
                bar.Invoke(Set, new object[] { bar, msgLb, percentLb, progressValue, progressInfo});
            }
            else
            {
                // The value goes to the bar unchanged. The percent label appends "%", so 45 is
                // shown as "45%".
                bar.Value = progressValue;
                msgLb.Text = progressInfo;
                percentLb.Text = progressValue + "%";
                // DoEvents pumps pending messages so the change is repainted even while the UI
                // thread is inside a long loop.
                Application.DoEvents();
            }
        }

        public delegate void FormContrl(DSkinForm showFrom, int controlType );

        /// <summary>
        /// 显示隐藏窗口
        /// </summary>
        /// <param name="showFrom"></param>
        /// <param name="controlType">1隐藏，其他显示</param>
        public void SetFormShow(DSkinForm showFrom, int controlType)
        {
            if (showFrom == null)
                return;
            if (showFrom.InvokeRequired)
            {
                FormContrl Set = new FormContrl(SetFormShow);
                showFrom.Invoke(Set, new object[] { showFrom, controlType});
            }
            else
            {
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
        }
    }
}
