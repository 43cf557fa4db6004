namespace Alvorio.CommonUI.Forms
{
    partial class ConfirmDialogForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDialogForm));
            this.btnConfirm = new DSkin.Controls.DSkinButton();
            this.btnCancel = new DSkin.Controls.DSkinButton();
            this.picWenHao = new DSkin.Controls.DSkinPictureBox();
            this.lblInfo = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.msgToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.AdaptImage = true;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnConfirm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnConfirm.ButtonBorderWidth = 1;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConfirm.Font = new System.Drawing.Font("", 11F);
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.HoverColor = System.Drawing.Color.Empty;
            this.btnConfirm.HoverImage = null;
            this.btnConfirm.IsPureColor = true;
            this.btnConfirm.Location = new System.Drawing.Point(170, 220);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfirm.Name = "";
            this.btnConfirm.NormalImage = null;
            this.btnConfirm.PressColor = System.Drawing.Color.Empty;
            this.btnConfirm.PressedImage = null;
            this.btnConfirm.Radius = 2;
            this.btnConfirm.ShowButtonBorder = false;
            this.btnConfirm.Size = new System.Drawing.Size(95, 34);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirm.TextPadding = 0;
            this.btnConfirm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnConfirm_MouseClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AdaptImage = true;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(241, 246, 254);
            this.btnCancel.Borders.AllColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnCancel.Borders.BottomColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnCancel.Borders.LeftColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnCancel.Borders.RightColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnCancel.Borders.TopColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnCancel.ButtonBorderColor = System.Drawing.Color.FromArgb(169, 187, 239);
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Font = new System.Drawing.Font("", 11F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(128, 141, 179);
            this.btnCancel.HoverColor = System.Drawing.Color.Empty;
            this.btnCancel.HoverImage = null;
            this.btnCancel.IsPureColor = true;
            this.btnCancel.Location = new System.Drawing.Point(285, 220);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = System.Drawing.Color.Empty;
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 3;
            this.btnCancel.ShowButtonBorder = false;
            this.btnCancel.Size = new System.Drawing.Size(95, 34);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextPadding = 0;
            this.btnCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseClick);
            // 
            // picWenHao
            // 
            this.picWenHao.BackgroundImage = global::Alvorio.CommonUI.Properties.Resources.question;
            this.picWenHao.Image = null;
            this.picWenHao.Images = null;
            this.picWenHao.Location = new System.Drawing.Point(243, 45);
            this.picWenHao.Margin = new System.Windows.Forms.Padding(0);
            this.picWenHao.Name = "";
            this.picWenHao.Size = new System.Drawing.Size(67, 66);
            this.picWenHao.TabIndex = 57;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.AutoSize = false;
            this.lblInfo.Font = new System.Drawing.Font("", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblInfo.Location = new System.Drawing.Point(83, 71);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "";
            this.lblInfo.Size = new System.Drawing.Size(400, 145);
            this.lblInfo.TabIndex = 59;
            this.lblInfo.Text = "";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblClose
            // 
            this.lblClose.BackgroundImage = (System.Drawing.Image)resources.GetObject("");
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(510, 23);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 60;
            this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
            // 
            // ConfirmDialogForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("");
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BorderColor = System.Drawing.Color.Empty;
            this.CanResize = false;
            this.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.CaptionFont = new System.Drawing.Font("", 13.5F, System.Drawing.FontStyle.Bold);
            this.CaptionHeight = 64;
            this.CaptionOffset = new System.Drawing.Point(15, 13);
            this.CaptionShowMode = default(DSkin.TextShowModes);
            this.ClientSize = new System.Drawing.Size(550, 306);
            this.CloseBox.Size = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picWenHao);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.InnerBorderColor = System.Drawing.Color.Empty;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Radius = 2;
            this.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
            this.ShadowWidth = 3;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.SystemButtonsOffset = new System.Drawing.Point(18, 15);
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DSkin.Controls.DSkinButton btnConfirm;
        private DSkin.Controls.DSkinButton btnCancel;
        private DSkin.Controls.DSkinPictureBox picWenHao;
        private DSkin.Controls.DSkinLabel lblInfo;
        private DSkin.Controls.DSkinLabel lblClose;
        private System.Windows.Forms.ToolTip msgToolTip;
    }
}
