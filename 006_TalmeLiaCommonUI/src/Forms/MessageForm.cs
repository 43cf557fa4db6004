/*
 * Shows a one-button notice with HTML-styled text and an icon chosen by a numeric type code; the
 * button and the close label both just close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using TalmeLia.Bizlogic.Common;
using DSkin.Common;
using DSkin.Controls;

namespace TalmeLia.CommonUI.Forms
{
    /// <summary>
    /// 公用提示弹出框
    /// </summary>
    [TalmeLiaUIAttribute("MessageForm")]
    public partial class MessageForm : DSkinForm
    {
        public MessageForm()
        {
            InitializeComponent();
        }
        public MessageForm(string msg, int msgType)
        {
            InitializeComponent();
            lblInfo.Text = "<span style='color:#666666;font-family:Microsoft YaHei;font-size;18pt;word-wrap: break-word;word-break: break-all;overflow: hidden;'>"+msg+"</span>";
            // msgType 1 shows the success icon and 2 the warning icon; any other value keeps the
            // designer's null image, so no icon appears.
            if (msgType == 1)
            {
                picTip.Image = global::TalmeLia.CommonUI.Properties.Resources.success;
            }
            else if (msgType == 2)
            {
                picTip.Image = global::TalmeLia.CommonUI.Properties.Resources.warn;
            }
        }
        #region 事件

        protected virtual void btnConfirm_Click(object sender, EventArgs e)
        {
            // Mouse clicks count only with the left button, while non-mouse activation such as the
            // keyboard also closes the form.
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.Close();
            }
        }
        protected virtual void lblClose_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.Close();
            }
        }
        #endregion
    }
}
