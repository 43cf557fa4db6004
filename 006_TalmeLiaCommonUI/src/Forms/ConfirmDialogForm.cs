using System;
using System.Windows.Forms;
using DSkin.Forms;

namespace TalmeLia.CommonUI.Forms
{
    /// <summary>
    /// 公用确认框类。
    /// </summary>
    public partial class ConfirmDialogForm : DSkinForm
    {
        public ConfirmDialogForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 重写构造方法 可以传入窗体title 和提示信息
        /// </summary>
        /// <param name="title">窗体标题栏</param>
        /// <param name="msg">提示信息</param>
        public ConfirmDialogForm(string title, string msg)
        {
            InitializeComponent();
            this.Text = title;
            lblInfo.Text = msg;
            // The designer leaves the label 1x1 with AutoSize off; turning it on lets it grow to
            // fit msg.
            this.lblInfo.AutoSize = true;
            this.dSkinToolTip1.SetToolTip(lblInfo, msg);
        }
        public ConfirmDialogForm(string title, string msg,string tipmsg)
        {
            InitializeComponent();
            this.Text = title;
            lblInfo.Text = msg;
            this.lblInfo.AutoSize = true;
            // Here the tooltip text can differ from the visible message.
            this.dSkinToolTip1.SetToolTip(lblInfo, tipmsg);
        }
        //确定
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The buttons' own DialogResult is None, so the result comes only from here, and only
            // for a left mouse click or a non-mouse activation such as the keyboard.
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.Close();
            }
        }
    }
}
