namespace TalmeLia.QingBiao.Control.Template
{
    partial class BSJCTViewNodeRightDarkTemplate
    {
        private DSkin.DirectUI.DuiPictureBox BSJCTLinePictureBox;
        private DSkin.DirectUI.DuiPictureBox BSJCVLineDownPictureBox;
        private DSkin.DirectUI.DuiLabel BSJCRightLbl;
        private DSkin.DirectUI.DuiPictureBox BSJCLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;
        private DSkin.DirectUI.DuiPictureBox BSJCRightBtnPictureBox;
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeRightDarkTemplate));
            BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BSJCRightBtnPictureBox
            // 
            BSJCRightBtnPictureBox.AutoSize = false;
            BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeRightBtn;
            BSJCRightBtnPictureBox.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            BSJCRightBtnPictureBox.Images = null;
            BSJCRightBtnPictureBox.Location = new System.Drawing.Point(15, 11);
            BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCTLinePictureBox
            // 
            BSJCTLinePictureBox.AutoSize = false;
            BSJCTLinePictureBox.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            BSJCTLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine;
            BSJCTLinePictureBox.Images = new System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine };
            BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCVLineDownPictureBox
            // 
            BSJCVLineDownPictureBox.AutoSize = false;
            BSJCVLineDownPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            BSJCVLineDownPictureBox.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            BSJCVLineDownPictureBox.Images = null;
            BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
            BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
            BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BSJCRightLbl
            // 
            BSJCRightLbl.AutoSize = true;
            BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            BSJCRightLbl.DesignModeCanResize = false;
            BSJCRightLbl.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name, 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, (byte)134);
            BSJCRightLbl.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
            BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            BSJCRightLbl.Name = "BSJCRightLbl";
            BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            BSJCRightLbl.Text = "dt1_新建投标文件";
            // 
            // BSJCLinePBox
            // 
            BSJCLinePBox.AutoSize = false;
            BSJCLinePBox.BackgroundImage = (System.Drawing.Image)resources.GetObject("BSJCLinePBox.BackgroundImage");
            BSJCLinePBox.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            BSJCLinePBox.Images = null;
            BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
            BSJCLinePBox.Name = "BSJCLinePBox";
            BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
            BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            BordenLbl.AutoSize = true;
            BordenLbl.BackColor = System.Drawing.Color.FromArgb(240, 47, 102);
            BordenLbl.DesignModeCanResize = false;
            BordenLbl.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily.Name, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            BordenLbl.Location = new System.Drawing.Point(0, 0);
            BordenLbl.Name = "BordenLbl";
            BordenLbl.Size = new System.Drawing.Size(2, 34);
            BordenLbl.Visible = false;
            // 
            // BSJCTViewNodeRightDarkTemplate
            // 
            this.AutoOffset = false;
            this.Controls.Add(BSJCRightBtnPictureBox);
            this.Controls.Add(BSJCTLinePictureBox);
            this.Controls.Add(BSJCVLineDownPictureBox);
            this.Controls.Add(BSJCRightLbl);
            this.Controls.Add(BSJCLinePBox);
            this.Controls.Add(BordenLbl);
            this.Size = new System.Drawing.Size(200, 34);
            ((DSkin.DirectUI.DuiBaseControl)this).MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(BSJCTViewNodeErrTemplate_MouseClick);
            this.Load += new System.EventHandler(this.BSJCTreeChildRightViewNodeTemplate_Load);
        }

        #endregion
    }
}
