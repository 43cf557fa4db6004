using DSkin.Controls;
namespace TalmeLia.CommonUI.UserControls.OnLineUpdate
{
    partial class OnLineUpdatePage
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            this.panelMyOrder = new DSkin.Controls.DSkinNewPanel();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.lblUpdateNum = new DSkin.Controls.DSkinLabel();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.lblAllUpdate = new DSkin.Controls.DSkinButton();
            this.lblUpdating = new DSkin.Controls.DSkinLabel();
            this.lblCheckUpdate = new DSkin.Controls.DSkinButton();
            this.SuspendLayout();
            // 
            // panelMyOrder
            // 
            this.panelMyOrder.BackColor = System.Drawing.Color.White;
            this.panelMyOrder.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.panelMyOrder.Borders.AllWidth = 0;
            this.panelMyOrder.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.panelMyOrder.Borders.BottomWidth = 0;
            this.panelMyOrder.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.panelMyOrder.Borders.LeftWidth = 0;
            this.panelMyOrder.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.panelMyOrder.Borders.RightWidth = 0;
            this.panelMyOrder.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.panelMyOrder.Borders.TopWidth = 0;
            this.panelMyOrder.Location = new System.Drawing.Point(23, 85);
            this.panelMyOrder.Margin = new System.Windows.Forms.Padding(0);
            this.panelMyOrder.Name = "panelMyOrder";
            this.panelMyOrder.Size = new System.Drawing.Size(1664, 885);
            this.panelMyOrder.TabIndex = 4;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.BackColor = System.Drawing.Color.White;
            this.dSkinPictureBox1.Image = null;
            this.dSkinPictureBox1.Images = null;
            this.dSkinPictureBox1.Location = new System.Drawing.Point(0, 3);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(1710, 58);
            this.dSkinPictureBox1.TabIndex = 60;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dSkinLabel1.Location = new System.Drawing.Point(36, 25);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(32, 19);
            this.dSkinLabel1.TabIndex = 61;
            this.dSkinLabel1.Text = "共计";
            // 
            // lblUpdateNum
            // 
            this.lblUpdateNum.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpdateNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(131)))), ((int)(((byte)(38)))));
            this.lblUpdateNum.Location = new System.Drawing.Point(75, 17);
            this.lblUpdateNum.Name = "lblUpdateNum";
            this.lblUpdateNum.Size = new System.Drawing.Size(20, 31);
            this.lblUpdateNum.TabIndex = 62;
            this.lblUpdateNum.Text = "4";
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dSkinLabel3.Location = new System.Drawing.Point(104, 25);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(99, 19);
            this.dSkinLabel3.TabIndex = 63;
            this.dSkinLabel3.Text = "款软件需要升级";
            // 
            // lblAllUpdate
            // 
            this.lblAllUpdate.AdaptImage = true;
            this.lblAllUpdate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(166)))), ((int)(((byte)(66)))));
            this.lblAllUpdate.Borders.AllWidth = 0;
            this.lblAllUpdate.Borders.BottomWidth = 0;
            this.lblAllUpdate.Borders.LeftWidth = 0;
            this.lblAllUpdate.Borders.RightWidth = 0;
            this.lblAllUpdate.Borders.TopWidth = 0;
            this.lblAllUpdate.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(187)))), ((int)(((byte)(219)))));
            this.lblAllUpdate.ButtonBorderWidth = 0;
            this.lblAllUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lblAllUpdate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAllUpdate.ForeColor = System.Drawing.Color.White;
            this.lblAllUpdate.HoverColor = System.Drawing.Color.Empty;
            this.lblAllUpdate.HoverImage = null;
            this.lblAllUpdate.IsPureColor = true;
            this.lblAllUpdate.Location = new System.Drawing.Point(1538, 17);
            this.lblAllUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.lblAllUpdate.Name = "lblAllUpdate";
            this.lblAllUpdate.NormalImage = null;
            this.lblAllUpdate.PressColor = System.Drawing.Color.Empty;
            this.lblAllUpdate.PressedImage = null;
            this.lblAllUpdate.Radius = 3;
            this.lblAllUpdate.ShowButtonBorder = true;
            this.lblAllUpdate.Size = new System.Drawing.Size(118, 38);
            this.lblAllUpdate.TabIndex = 102;
            this.lblAllUpdate.Text = "一键升级";
            this.lblAllUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAllUpdate.TextPadding = 0;
            this.lblAllUpdate.Visible = false;
            this.lblAllUpdate.Click += new System.EventHandler(this.lblOpen_Click);
            // 
            // lblUpdating
            // 
            this.lblUpdating.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpdating.Location = new System.Drawing.Point(1524, 25);
            this.lblUpdating.Name = "lblUpdating";
            this.lblUpdating.Size = new System.Drawing.Size(136, 19);
            this.lblUpdating.TabIndex = 103;
            this.lblUpdating.Text = "升级中，请耐心等待…";
            this.lblUpdating.Visible = false;
            // 
            // lblCheckUpdate
            // 
            this.lblCheckUpdate.AdaptImage = true;
            this.lblCheckUpdate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.lblCheckUpdate.Borders.AllWidth = 0;
            this.lblCheckUpdate.Borders.BottomWidth = 0;
            this.lblCheckUpdate.Borders.LeftWidth = 0;
            this.lblCheckUpdate.Borders.RightWidth = 0;
            this.lblCheckUpdate.Borders.TopWidth = 0;
            this.lblCheckUpdate.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(187)))), ((int)(((byte)(219)))));
            this.lblCheckUpdate.ButtonBorderWidth = 0;
            this.lblCheckUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCheckUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lblCheckUpdate.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCheckUpdate.ForeColor = System.Drawing.Color.White;
            this.lblCheckUpdate.HoverColor = System.Drawing.Color.Empty;
            this.lblCheckUpdate.HoverImage = null;
            this.lblCheckUpdate.IsPureColor = true;
            this.lblCheckUpdate.Location = new System.Drawing.Point(1538, 17);
            this.lblCheckUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.lblCheckUpdate.Name = "lblCheckUpdate";
            this.lblCheckUpdate.NormalImage = null;
            this.lblCheckUpdate.PressColor = System.Drawing.Color.Empty;
            this.lblCheckUpdate.PressedImage = null;
            this.lblCheckUpdate.Radius = 3;
            this.lblCheckUpdate.ShowButtonBorder = true;
            this.lblCheckUpdate.Size = new System.Drawing.Size(118, 38);
            this.lblCheckUpdate.TabIndex = 104;
            this.lblCheckUpdate.Text = "检查更新";
            this.lblCheckUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCheckUpdate.TextPadding = 0;
            this.lblCheckUpdate.Visible = false;
            this.lblCheckUpdate.Click += new System.EventHandler(this.lblCheckUpdate_Click);
            // 
            // OnLineUpdatePage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblCheckUpdate);
            this.Controls.Add(this.lblUpdating);
            this.Controls.Add(this.lblAllUpdate);
            this.Controls.Add(this.dSkinLabel3);
            this.Controls.Add(this.lblUpdateNum);
            this.Controls.Add(this.dSkinLabel1);
            this.Controls.Add(this.dSkinPictureBox1);
            this.Controls.Add(this.panelMyOrder);
            this.Name = "OnLineUpdatePage";
            this.Size = new System.Drawing.Size(1710, 970);
            this.Load += new System.EventHandler(this.OnLineUpdatePage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSkin.Controls.DSkinNewPanel panelMyOrder;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;
        private DSkinLabel dSkinLabel1;
        private DSkinLabel lblUpdateNum;
        private DSkinLabel dSkinLabel3;
        public DSkinButton lblAllUpdate;
        private DSkinLabel lblUpdating;
        public DSkinButton lblCheckUpdate;
    }
}
