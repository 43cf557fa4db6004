namespace Alvorio.CommonUI.Forms
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DSkin.Controls;

	public partial class MessageForm
	{

		
		private IContainer components = null;


		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
            }
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageForm));
            this.picTip = new DSkinPictureBox();
            this.lblInfo = new DSkinLabel();
            this.btnConfirm = new DSkinButton();
            this.lblClose = new DSkinLabel();
            this.msgToolTip = new ToolTip(this.components);
            this.SuspendLayout();

            this.lblClose.BackgroundImage = resources.GetObject("lblClose.BackgroundImage") as Image;
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(510, 23);
            this.lblClose.Margin = new Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new Size(14, 14);
            this.lblClose.TabIndex = 61;
            this.lblClose.MouseClick += new MouseEventHandler(this.lblClose_MouseClick);

            this.btnConfirm.Cursor = Cursors.Hand;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.TextPadding = 0;
            this.btnConfirm.TextAlign = ContentAlignment.MiddleCenter;
            this.btnConfirm.DialogResult = DialogResult.None;
            this.btnConfirm.Font = new Font("微软雅黑", 11F);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NormalImage = null;
            this.btnConfirm.PressColor = Color.Empty;
            this.btnConfirm.PressedImage = null;
            this.btnConfirm.HoverImage = null;
            this.btnConfirm.AdaptImage = true;
            this.btnConfirm.BaseColor = Color.FromArgb(61, 146, 245);
            this.btnConfirm.ButtonBorderColor = Color.Gray;
            this.btnConfirm.ButtonBorderWidth = 1;
            this.btnConfirm.HoverColor = Color.Empty;
            this.btnConfirm.IsPureColor = true;
            this.btnConfirm.Location = new System.Drawing.Point(228, 232);
            this.btnConfirm.Margin = new Padding(0);
            this.btnConfirm.Radius = 3;
            this.btnConfirm.Size = new Size(95, 34);
            this.btnConfirm.ShowButtonBorder = false;
            this.btnConfirm.TabIndex = 60;
            this.btnConfirm.ForeColor = Color.White;
            this.btnConfirm.MouseClick += new MouseEventHandler(this.btnConfirm_MouseClick);

            this.picTip.BackgroundImageLayout = ImageLayout.Center;
            this.picTip.Image = null;
            this.picTip.Images = new Image[1];
            this.picTip.Location = new System.Drawing.Point(248, 45);
            this.picTip.Margin = new Padding(0);
            this.picTip.Name = "picTip";
            this.picTip.Size = new Size(68, 68);
            this.picTip.TabIndex = 57;

            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.Location = new System.Drawing.Point(135, 120);
            this.lblInfo.Margin = new Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.lblInfo.Size = new Size(300, 80);
            this.lblInfo.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblInfo.AutoSize = false;
            this.lblInfo.TabIndex = 59;

            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.CanResize = false;
            this.CaptionFont = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.CaptionOffset = new Point(10, 10);
            this.ClientSize = new Size(550, 306);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picTip);
            this.CloseBox.Size = new Size(10, 10);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.BackgroundImage = resources.GetObject("$this.BackgroundImage") as Image;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.Padding = new Padding(0);
            this.Radius = 2;
            this.ShadowColor = Color.FromArgb(226, 231, 238);
            this.ShadowWidth = 3;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		private DSkinLabel lblInfo;
		private DSkinButton btnConfirm;
		private DSkinLabel lblClose;
		private ToolTip msgToolTip;
		private DSkinPictureBox picTip;
	}
}
