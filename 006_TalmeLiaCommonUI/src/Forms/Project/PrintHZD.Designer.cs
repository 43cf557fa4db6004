namespace TalmeLia.CommonUI.Forms.Project
{
    public partial class PrintHZD
    { /// <summary>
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
            this.lblTopBorder = new DSkin.Controls.DSkinLabel();
            this.lblClose = new DSkin.Controls.DSkinLabel();
            this.lblSplit = new DSkin.Controls.DSkinLabel();
            this.btnPrintHZ = new DSkin.Controls.DSkinButton();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            //
            // lblTopBorder
            //
            this.lblTopBorder.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.lblTopBorder.Location = new System.Drawing.Point(0, 0);
            this.lblTopBorder.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopBorder.Name = "lblTopBorder";
            this.lblTopBorder.Size = new System.Drawing.Size(819, 3);
            this.lblTopBorder.TabIndex = 65;
            //
            // lblClose
            //
            this.lblClose.BackgroundImage = global::TalmeLia.CommonUI.Properties.Resources.dialogClose;
            this.lblClose.Location = new System.Drawing.Point(781, 22);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(14, 14);
            this.lblClose.TabIndex = 66;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            //
            // lblSplit
            //
            this.lblSplit.BackColor = System.Drawing.Color.FromArgb(223, 231, 234);
            this.lblSplit.Location = new System.Drawing.Point(20, 52);
            this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
            this.lblSplit.Name = "lblSplit";
            this.lblSplit.Size = new System.Drawing.Size(775, 1);
            this.lblSplit.TabIndex = 67;
            //
            // btnPrintHZ
            //
            this.btnPrintHZ.AdaptImage = true;
            this.btnPrintHZ.BaseColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.btnPrintHZ.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnPrintHZ.ButtonBorderWidth = 1;
            this.btnPrintHZ.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintHZ.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnPrintHZ.ForeColor = System.Drawing.Color.White;
            this.btnPrintHZ.HoverColor = System.Drawing.Color.Empty;
            this.btnPrintHZ.HoverImage = null;
            this.btnPrintHZ.IsPureColor = true;
            this.btnPrintHZ.Location = new System.Drawing.Point(353, 492);
            this.btnPrintHZ.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrintHZ.Name = "btnPrintHZ";
            this.btnPrintHZ.NormalImage = null;
            this.btnPrintHZ.PressColor = System.Drawing.Color.Empty;
            this.btnPrintHZ.PressedImage = null;
            this.btnPrintHZ.Radius = 3;
            this.btnPrintHZ.ShowButtonBorder = false;
            this.btnPrintHZ.Size = new System.Drawing.Size(112, 38);
            this.btnPrintHZ.TabIndex = 100;
            this.btnPrintHZ.Text = "打印";
            this.btnPrintHZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintHZ.TextPadding = 0;
            this.btnPrintHZ.Click += new System.EventHandler(this.btnPrintHZ_Click);
            //
            // webBrowser1
            //
            this.webBrowser1.Location = new System.Drawing.Point(8, 59);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(804, 410);
            this.webBrowser1.TabIndex = 101;
            //
            // PrintHZD
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.CaptionHeight = 55;
            this.CaptionOffset = new System.Drawing.Point(10, 10);
            this.ClientSize = new System.Drawing.Size(819, 554);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.btnPrintHZ);
            this.Controls.Add(this.lblSplit);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblTopBorder);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PrintHZD";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
            this.ShadowWidth = 7;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "打印回执单";
            this.Load += new System.EventHandler(this.PrintHZD_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DSkin.Controls.DSkinLabel lblTopBorder;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinButton btnPrintHZ;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
