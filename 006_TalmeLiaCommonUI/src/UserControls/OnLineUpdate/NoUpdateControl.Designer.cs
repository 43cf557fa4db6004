namespace TalmeLia.CommonUI.UserControls.OnLineUpdate {
    partial class NoUpdateControl {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.lblInfo = new DSkin.Controls.DSkinLabel();
            this.picNoResut = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.lblInfo.Location = new System.Drawing.Point(500, 439);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(2, 20);
            this.lblInfo.TabIndex = 4;
            // 
            // picNoResut
            // 
            this.picNoResut.BackgroundImage = global::TalmeLia.CommonUI.Properties.Resources.noupdate;
            this.picNoResut.Image = null;
            this.picNoResut.Images = null;
            this.picNoResut.Location = new System.Drawing.Point(778, 300);
            this.picNoResut.Margin = new System.Windows.Forms.Padding(0);
            this.picNoResut.Name = "picNoResut";
            this.picNoResut.Size = new System.Drawing.Size(156, 102);
            this.picNoResut.TabIndex = 3;
            // 
            // NoUpdateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picNoResut);
            this.Name = "NoUpdateControl";
            this.Size = new System.Drawing.Size(1720, 969);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DSkin.Controls.DSkinLabel lblInfo;
        private DSkin.Controls.DSkinPictureBox picNoResut;
    }
}
