namespace TalmeLia.CommonUI.Forms
{
    partial class MessageForm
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picTip = new DSkin.Controls.DSkinPictureBox();
            this.lblInfo = new DSkin.Controls.DSkinHtmlLabel();
            this.btnConfirm = new DSkin.Controls.DSkinButton();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.lblTopBorder = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            //
            // picTip
            //
            this.picTip.Image = null;
            this.picTip.Images = new System.Drawing.Image[] {null};
            this.picTip.Location = new System.Drawing.Point(55, 105);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(40, 53);
            this.picTip.TabIndex = 57;
            //
            // lblInfo
            //
            this.lblInfo.AutoSize = false;
            this.lblInfo.BaseStylesheet = "";
            this.lblInfo.Location = new System.Drawing.Point(110, 115);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(345, 95);
            this.lblInfo.TabIndex = 59;
            this.lblInfo.Text = null;
            //
            // btnConfirm
            //
            this.btnConfirm.AdaptImage = true;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnConfirm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnConfirm.ButtonBorderWidth = 1;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.HoverColor = System.Drawing.Color.Empty;
            this.btnConfirm.HoverImage = null;
            this.btnConfirm.IsPureColor = true;
            this.btnConfirm.Location = new System.Drawing.Point(198, 221);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NormalImage = null;
            this.btnConfirm.PressColor = System.Drawing.Color.Empty;
            this.btnConfirm.PressedImage = null;
            this.btnConfirm.Radius = 3;
            this.btnConfirm.ShowButtonBorder = false;
            this.btnConfirm.Size = new System.Drawing.Size(95, 34);
            this.btnConfirm.TabIndex = 60;
            this.btnConfirm.Text = "知道了";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConfirm.TextPadding = 0;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            //
            // lblClose
            //
            this.lblClose.BackgroundImage = global::TalmeLia.CommonUI.Properties.Resources.dialogClose;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(458, 22);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 61;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            //
            // lblTopBorder
            //
            this.lblTopBorder.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblTopBorder.Location = new System.Drawing.Point(0, 0);
            this.lblTopBorder.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopBorder.Name = "lblTopBorder";
            this.lblTopBorder.Size = new System.Drawing.Size(492, 3);
            this.lblTopBorder.TabIndex = 62;
            //
            // MessageForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CaptionOffset = new System.Drawing.Point(10, 10);
            this.ClientSize = new System.Drawing.Size(492, 277);
            this.CloseBox.Size = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.lblTopBorder);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picTip);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Radius = 2;
            this.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
            this.ShadowWidth = 5;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private DSkin.Controls.DSkinHtmlLabel lblInfo;
        public DSkin.Controls.DSkinPictureBox picTip;
        private DSkin.Controls.DSkinButton btnConfirm;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel lblTopBorder;


    }
}
