namespace TalmeLia.CommonUI.UserControls.Common
{
    partial class NoResultControl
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picNoResut = new DSkin.Controls.DSkinPictureBox();
            this.lblInfo = new DSkin.Controls.DSkinLabel();
            this.SuspendLayout();
            // 
            // picNoResut
            // 
            this.picNoResut.BackgroundImage = global::TalmeLia.CommonUI.Properties.Resources.noSearch;
            this.picNoResut.Image = null;
            this.picNoResut.Images = null;
            this.picNoResut.Location = new System.Drawing.Point(189, 96);
            this.picNoResut.Margin = new System.Windows.Forms.Padding(0);
            this.picNoResut.Name = "picNoResut";
            this.picNoResut.Size = new System.Drawing.Size(156, 102);
            this.picNoResut.TabIndex = 3;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(141)))), ((int)(((byte)(179)))));
            this.lblInfo.Location = new System.Drawing.Point(189, 220);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(136, 27);
            this.lblInfo.TabIndex = 4;
            this.lblInfo.Text = "没有相关的软件";
            // 
            // NoResultControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picNoResut);
            this.Controls.Add(this.lblInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NoResultControl";
            this.Size = new System.Drawing.Size(534, 336);
            this.Load += new System.EventHandler(this.NoResultControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DSkin.Controls.DSkinPictureBox picNoResut;
        public DSkin.Controls.DSkinLabel lblInfo;
    }
}
