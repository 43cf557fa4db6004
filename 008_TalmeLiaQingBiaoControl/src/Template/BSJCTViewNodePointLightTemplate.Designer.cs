namespace TalmeLia.QingBiao.Control.Template
{
    partial class BSJCTViewNodePointLightTemplate
    {
        public BSJCTViewNodePointLightTemplate()
        {
            InitializeComponent();
        }

        public BSJCTViewNodePointLightTemplate(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.DownLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.NormalPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            this.NormalLbl = new DSkin.DirectUI.DuiLabel();
            this.NormalLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            // 
            // BSJCTViewNodePointLightTemplate
            // 
            this.Size = new System.Drawing.Size(195, 39);
            this.Load += new System.EventHandler(this.TreeChildNormalViewNodeTemplate_Load);
            this.AutoOffset = false;
            // 
            // NormalLbl
            // 
            this.NormalLbl.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.Size = new System.Drawing.Size(87, 21);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Text = "物资供应";
            this.NormalLbl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.NormalLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NormalLbl.AutoSize = true;
            this.NormalLbl.Location = new System.Drawing.Point(39, 9);
            this.NormalLbl.DesignModeCanResize = false;
            // 
            // NormalPictureBoxBtn
            // 
            this.NormalPictureBoxBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalPictureBoxBtn.Images = new System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn };
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.NormalPictureBoxBtn.Size = new System.Drawing.Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.NormalPictureBoxBtn.AutoSize = false;
            this.NormalPictureBoxBtn.Location = new System.Drawing.Point(16, 14);
            // 
            // BordenLbl
            // 
            this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
            this.BordenLbl.Size = new System.Drawing.Size(2, 39);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.DesignModeCanResize = false;
            // 
            // NormalLinePictureBox
            // 
            this.NormalLinePictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalLinePictureBox.Images = new System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine };
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new System.Drawing.Size(1, 14);
            this.NormalLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.NormalLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.NormalLinePictureBox.AutoSize = false;
            this.NormalLinePictureBox.Location = new System.Drawing.Point(21, 0);
            // 
            // DownLinePBox
            // 
            this.DownLinePBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DownLinePBox.Images = null;
            this.DownLinePBox.Name = "DownLinePBox";
            this.DownLinePBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.DownLinePBox.Size = new System.Drawing.Size(1, 14);
            this.DownLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.DownLinePBox.AutoSize = false;
            this.DownLinePBox.Location = new System.Drawing.Point(21, 25);
            // 
            // BSJCTViewNodePointLightTemplate
            // 
            this.BackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.DownLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.BSJCTViewNodePointTemplate_MouseClick);
        }

        private DSkin.DirectUI.DuiPictureBox NormalPictureBoxBtn;
        private DSkin.DirectUI.DuiPictureBox NormalLinePictureBox;
        private DSkin.DirectUI.DuiPictureBox DownLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;
        private DSkin.DirectUI.DuiLabel NormalLbl;
    }
}
