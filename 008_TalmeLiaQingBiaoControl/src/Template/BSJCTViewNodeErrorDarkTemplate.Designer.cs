namespace TalmeLia.QingBiao.Control.Template
{
    partial class BSJCTViewNodeErrorDarkTemplate
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeErrorDarkTemplate));
            this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BSJCLinePBox
            // 
            this.BSJCLinePBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BSJCLinePBox.BackgroundImage")));
            this.BSJCLinePBox.Images = null;
            this.BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
            this.BSJCLinePBox.Name = "BSJCLinePBox";
            this.BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCLinePBox.Font = new System.Drawing.Font("苹方-简", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCLinePBox.AutoSize = false;
            // 
            // BSJCRightBtnPictureBox
            // 
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(14, 11);
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            this.BSJCRightBtnPictureBox.BackgroundImage = Properties.Resources.TreeErrBtn;
            this.BSJCRightBtnPictureBox.Font = new System.Drawing.Font("苹方-简", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCRightBtnPictureBox.AutoSize = false;
       
            // 
             // BordenLbl
            // 
            this.BordenLbl.Font = new System.Drawing.Font("苹方-简", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(240, 47, 102);
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 34);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.Visible = false;
        
            // 
            // BSJCTLinePictureBox
            // 
            this.BSJCTLinePictureBox.Font = new System.Drawing.Font("苹方-简", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCTLinePictureBox.Images = new System.Drawing.Image[] {
        ((System.Drawing.Image)(Properties.Resources.TransverseLine))};
            this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            this.BSJCTLinePictureBox.Image = ((System.Drawing.Image)(Properties.Resources.TransverseLine));
            this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCTLinePictureBox.AutoSize = false;
       
            // 
             // BSJCVLineDownPictureBox
            // 
            this.BSJCVLineDownPictureBox.BackgroundImage = Properties.Resources.VerticalLine;
            this.BSJCVLineDownPictureBox.Font = new System.Drawing.Font("苹方-简", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCVLineDownPictureBox.Images = null;
            this.BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
            this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            this.BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.BSJCVLineDownPictureBox.AutoSize = false;
        
            // 
            // BSJCRightLbl
            // 
            this.BSJCRightLbl.Font = new System.Drawing.Font("苹方-简", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.BSJCRightLbl.ForeColor = System.Drawing.Color.FromArgb(240, 47, 102);
            this.BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            this.BSJCRightLbl.Text = ((string)(resources.GetObject("BSJCRightLbl.Text")));
            this.BSJCRightLbl.DesignModeCanResize = false;
            this.BSJCRightLbl.AutoSize = true;
       
            // 
            // BSJCTViewNodeErrorDarkTemplate
            // 
            this.AutoOffset = false;
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            this.Controls.Add(this.BSJCTLinePictureBox);
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            this.Controls.Add(this.BSJCRightLbl);
            this.Controls.Add(this.BSJCLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(200, 34);
            this.Load += new System.EventHandler(this.BSJCTreeChildRightViewNodeTemplate_Load);
            ((DSkin.DirectUI.DuiBaseControl)this).MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.BSJCTViewNodeErrTemplate_MouseClick);
        }
        #endregion

        //校验点正确时颜色
        private System.Drawing.Color rightColor;
        //校验点错误时颜色
        private System.Drawing.Color errColor;
        private System.Drawing.Color errBackColor;
        private System.Drawing.Color rightBackColor;
        private DSkin.DirectUI.DuiPictureBox BSJCTLinePictureBox;

        private DSkin.DirectUI.DuiPictureBox BSJCVLineDownPictureBox;

        private DSkin.DirectUI.DuiLabel BSJCRightLbl;

        private DSkin.DirectUI.DuiPictureBox BSJCLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;
        private DSkin.DirectUI.DuiPictureBox BSJCRightBtnPictureBox;

    }

}
