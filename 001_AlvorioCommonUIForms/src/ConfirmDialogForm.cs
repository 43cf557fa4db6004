/*
 * Shows a confirmation dialog. Each constructor first calls InitializeComponent to build the
 * controls, then fills in the message, its tooltip and, depending on the overload, the title, the
 * button captions or whether the question image is shown. A left click on confirm or cancel sets
 * DialogResult to OK or Cancel. The close label calls Close instead.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CommonUI.Forms
{
    /// <summary>
    /// 确认对话框窗口
    /// </summary>
    public partial class ConfirmDialogForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// 显示一个确认对话框
        /// </summary>
        public ConfirmDialogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示一个确认对话框
        /// </summary>
        /// <param name="msg"></param>
        public ConfirmDialogForm(string msg)
        {
            // InitializeComponent must run first because it creates lblInfo and msgToolTip, which
            // the next lines use.
            InitializeComponent();
            lblInfo.Text = msg;

            // lblInfo is fixed at 400x145 with AutoEllipsis, so long text is cut off; the tooltip
            // still shows the whole message.
            this.msgToolTip.SetToolTip(this.lblInfo, msg);
        }

        public ConfirmDialogForm(string title, string msg)
        {
            InitializeComponent();

            this.Text = title;
            lblInfo.Text = msg;

            this.msgToolTip.SetToolTip(this.lblInfo, msg);

            // With AutoSize, the label grows to fit the message instead of clipping it with an
            // ellipsis.
            this.lblInfo.AutoSize = true;
        }

        public ConfirmDialogForm(string msg, string confirmSh, string cancelSh)
        {
            InitializeComponent();
            lblInfo.Text = msg;
            btnConfirm.Text = confirmSh;
            btnCancel.Text = cancelSh;

            this.msgToolTip.SetToolTip(this.lblInfo, msg);
        }
        public ConfirmDialogForm(string msg, string confirmSh, string cancelSh,bool isShowPic)
        {
            InitializeComponent();

            lblInfo.Text = msg;
            btnConfirm.Text = confirmSh;
            btnCancel.Text = cancelSh;
            this.msgToolTip.SetToolTip(this.lblInfo, msg);
            // Without the image, the message is left-aligned and the label is 150 tall instead of
            // 145.
            if (!isShowPic)
            {
                this.picWenHao.Visible = false;
                this.lblInfo.Location = new System.Drawing.Point(83, 71);
                this.lblInfo.Height = 150;
                this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
        }
        #region 关闭相关按钮事件们
        private void btnConfirm_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks with other mouse buttons do nothing.
            if (e.Button == MouseButtons.Left)
            {
                // 确认
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_MouseClick(object sender, MouseEventArgs e)
        {
            // 取消
            if (e.Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // 取消
            if (e.Button == MouseButtons.Left)
            {
                // Closes the form without setting DialogResult.
                this.Close();
            }
        }

        #endregion
    }
}
