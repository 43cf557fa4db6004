/*
 * Shows a message dialog whose text, tooltip and icon come from the constructor; left-clicking the
 * confirm button or the close label closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using Alvorio.CommonUI.Properties;

namespace Alvorio.CommonUI.Forms
{
    public partial class MessageForm : DSkinForm
	{
        public MessageForm() 
		{
			InitializeComponent();
		}

		public MessageForm(string msg, int msgType)
		{

			InitializeComponent();

			this.lblInfo.Text = msg;

			
			// lblInfo truncates long text with an ellipsis, so the tooltip carries the full
			// message.
			this.msgToolTip.SetToolTip(this.lblInfo, msg);

			// 1, 2 and 3 pick the ok, warn and error icons; any other value leaves picTip without
			// an image.
			if (msgType == 1)
			{
				this.picTip.Image = Resources.ok;
			}
			else if (msgType == 2)
			{
				this.picTip.Image = Resources.warn;
			}
		    else if (msgType == 3)
			{
				this.picTip.Image = Resources.error;
			}
		}

		/// <summary>
		/// 其它调用方的类型枚举（MessageFormType、MessageFormEnum、eMessageType、MsgBoxForm.enumMessageDialogType、
		/// MessageBoxButtons）按其数值对应上面的 1/2/3。
		/// </summary>
		public MessageForm(string msg, System.Enum msgType) : this(msg, System.Convert.ToInt32(msgType))
		{
		}

		public enum eMessageType
		{
			/// <summary>
			/// The Enum constructor converts this to 2, which shows the warn icon.
			/// </summary>
			Warning = 2
		}

		private void btnConfirm_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.Close();
            }
		}

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.Close();
			}
		}
	}
}
