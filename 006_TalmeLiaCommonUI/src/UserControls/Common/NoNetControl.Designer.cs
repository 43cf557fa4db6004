using TalmeLia.CommonUI.Properties;

namespace TalmeLia.CommonUI.UserControls.Common
{
    partial class NoNetControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoNetControl));
            this.picNoNet = new DSkin.Controls.DSkinPictureBox();
            this.lblInfo1 = new DSkin.Controls.DSkinLabel();
            this.panelMiddle = new DSkin.Controls.DSkinPanel();
            this.lblInfo2 = new DSkin.Controls.DSkinLabel();
            this.panelMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // picNoNet
            // 
            this.picNoNet.BackgroundImage = global::TalmeLia.CommonUI.Properties.Resources.noNetWork;
            this.picNoNet.Image = null;
            this.picNoNet.Images = null;
            this.picNoNet.Location = new System.Drawing.Point(144, 30);
            this.picNoNet.Margin = new System.Windows.Forms.Padding(0);
            this.picNoNet.Name = "picNoNet";
            this.picNoNet.Size = new System.Drawing.Size(311, 289);
            this.picNoNet.TabIndex = 1;
            this.picNoNet.SizeChanged += new System.EventHandler(this.picNoResut_SizeChanged);
            // 
            // lblInfo1
            // 
            this.lblInfo1.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblInfo1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.lblInfo1.Location = new System.Drawing.Point(220, 302);
            this.lblInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(166, 32);
            this.lblInfo1.TabIndex = 2;
            this.lblInfo1.Text = "无法连接到网络";
            // 
            // panelMiddle
            // 
            this.panelMiddle.BackColor = System.Drawing.Color.Transparent;
            this.panelMiddle.Controls.Add(this.lblInfo1);
            this.panelMiddle.Controls.Add(this.lblInfo2);
            this.panelMiddle.Controls.Add(this.picNoNet);
            this.panelMiddle.Location = new System.Drawing.Point(104, 49);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMiddle.RightBottom")));
            this.panelMiddle.Size = new System.Drawing.Size(583, 396);
            this.panelMiddle.TabIndex = 3;
            // 
            // lblInfo2
            // 
            this.lblInfo2.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblInfo2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblInfo2.Location = new System.Drawing.Point(237, 340);
            this.lblInfo2.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(136, 27);
            this.lblInfo2.TabIndex = 3;
            this.lblInfo2.Text = "请检查网络设置";
            // 
            // NoNetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.Controls.Add(this.panelMiddle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NoNetControl";
            this.Size = new System.Drawing.Size(778, 512);
            this.Load += new System.EventHandler(this.NoResultControl_Load);
            this.panelMiddle.ResumeLayout(false);
            this.panelMiddle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPictureBox picNoNet;
        public DSkin.Controls.DSkinLabel lblInfo1;
        private DSkin.Controls.DSkinPanel panelMiddle;
        public DSkin.Controls.DSkinLabel lblInfo2;
    }
}
