/*
 * Draws one tree-view row with a title label, connector line images, an arrow image and a 2-pixel
 * left bar, and highlights the row when it is clicked. On load the label takes the bound node's
 * text and name. A click walks every second-level node in the tree. It restyles the clicked row
 * and resets the others to white with their bar hidden, finding each bar by the name "BordenLbl".
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TalmeLia.QingBiao.Control.Template
{
    public class BSJCTViewNodeRightLightTemplate : DSkinTreeViewNodeTemplate
    {

        private DuiPictureBox BSJCTLinePictureBox;
        private DuiPictureBox BSJCVLineDownPictureBox;
        private DuiLabel BSJCRightLbl;
        private DuiPictureBox BSJCLinePBox;
        /// <summary>
        /// The 2x34 bar at the row's left edge; other rows' click handlers locate it by its Name,
        /// so that name must not change.
        /// </summary>
        private DuiLabel BordenLbl;
        private DuiPictureBox BSJCRightBtnPictureBox;

        /// <summary>
        /// Paired colours: the error pair is used only when the label's ForeColor equals errColor;
        /// any other colour gets the blue pair.
        /// </summary>
        Color rightColor;
        Color errColor;
        Color errBackColor;
        Color rightBackColor;


        public BSJCTViewNodeRightLightTemplate()
        {
            InitializeComponent();
            rightColor = Color.FromArgb(61, 146, 245);
            errColor = Color.FromArgb(240, 47, 102);
            rightBackColor = Color.FromArgb(244, 248, 255);
            errBackColor = Color.FromArgb(255, 247, 249);
        }

        public BSJCTViewNodeRightLightTemplate(IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            rightColor = Color.FromArgb(61, 146, 245);
            errColor = Color.FromArgb(240, 47, 102);
            rightBackColor = Color.FromArgb(244, 248, 255);
            errBackColor = Color.FromArgb(255, 247, 249);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeRightLightTemplate));
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightLbl = new DuiLabel();
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // BSJCTLinePictureBox
            // 
            this.BSJCTLinePictureBox.AutoSize = false;
            this.BSJCTLinePictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCTLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine;
            this.BSJCTLinePictureBox.Images = new System.Drawing.Image[] {
        global::TalmeLia.QingBiao.Control.Properties.Resources.TransverseLine};
            this.BSJCTLinePictureBox.Location = new System.Drawing.Point(27, 18);
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Size = new System.Drawing.Size(10, 1);
            this.BSJCTLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.Controls.Add(this.BSJCTLinePictureBox);
            // 
            // BSJCVLineDownPictureBox
            // 
            this.BSJCVLineDownPictureBox.AutoSize = false;
            this.BSJCVLineDownPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.BSJCVLineDownPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCVLineDownPictureBox.Images = null;
            this.BSJCVLineDownPictureBox.Location = new System.Drawing.Point(21, 0);
            this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            this.BSJCVLineDownPictureBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCVLineDownPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            // 
            // BSJCRightLbl
            // 
            this.BSJCRightLbl.AutoSize = true;
            this.BSJCRightLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BSJCRightLbl.DesignModeCanResize = false;
            this.BSJCRightLbl.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.BSJCRightLbl.ForeColor = Color.FromArgb(61, 146, 245);
            this.BSJCRightLbl.Location = new System.Drawing.Point(39, 9);
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Size = new System.Drawing.Size(87, 21);
            this.BSJCRightLbl.Text = "标题";
            this.Controls.Add(this.BSJCRightLbl);
            // 
            // BSJCRightBtnPictureBox
            // 
            this.BSJCRightBtnPictureBox.AutoSize = false;
            this.BSJCRightBtnPictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeRightBtn;
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.Location = new System.Drawing.Point(14, 11);
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Size = new System.Drawing.Size(12, 12);
            this.BSJCRightBtnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            // 
            // BSJCLinePBox
            // 
            this.BSJCLinePBox.AutoSize = false;
            this.BSJCLinePBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BSJCLinePBox.BackgroundImage")));
            this.BSJCLinePBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BSJCLinePBox.Images = null;
            this.BSJCLinePBox.Location = new System.Drawing.Point(21, 23);
            this.BSJCLinePBox.Name = "BSJCLinePBox";
            this.BSJCLinePBox.Size = new System.Drawing.Size(1, 11);
            this.BSJCLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.Controls.Add(this.BSJCLinePBox);

            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = Color.FromArgb(61, 146, 245);
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 34);
            this.Controls.Add(this.BordenLbl);

            this.AutoOffset = false;
            this.BackColor = Color.FromArgb(244, 248, 255);
            ((DuiBaseControl)this).MouseClick += BSJCTViewNodeErrTemplate_MouseClick;
            this.Load += new System.EventHandler(this.BSJCTreeChildRightViewNodeTemplate_Load);
            this.Size = new Size(200, 34);

        }

        void BSJCTreeChildRightViewNodeTemplate_Load(object sender, System.EventArgs e)
        {
            DSkinTreeViewNodeTemplate node = sender as DSkinTreeViewNodeTemplate;

            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)node.Node.ParentNode;

            // Both the label's text and its Name are replaced by the bound node's values.
            this.BSJCRightLbl.Text = this.Node.Text;
            this.BSJCRightLbl.Name = this.Node.Name;
        }



        void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {

            DSkinTreeViewNodeTemplate node = sender as DSkinTreeViewNodeTemplate;

            // These casts require the clicked node to sit under a top-level node whose parent is
            // the tree itself.
            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)node.Node;

            DSkinTreeViewNode rootNode = (DSkinTreeViewNode)parentNode.ParentNode;

            DSkinTreeView allTreeParam = (DSkinTreeView)rootNode.ParentNode;

            foreach (DSkinTreeViewNode topNode in allTreeParam.Nodes)
            {
                foreach (DSkinTreeViewNode node1 in topNode.Nodes)
                {
                    // Matching is by Text, so every row sharing the clicked title takes this
                    // branch, and each call restyles this template only.
                    if (parentNode.Text == node1.Text)
                    {
                        //右边标题样式
                        JudgeCheckItem();
                    }
                    else
                    {
                        ((DSkinTreeViewNodeTemplate)((DuiBaseControl)node1.Item).Controls[0]).BackColor = Color.White;

                        // Each node's row template is taken to be the first control of its Item.
                        DSkinTreeViewNodeTemplate parentTemplate = (DSkinTreeViewNodeTemplate)((DuiBaseControl)node1.Item).Controls[0];

                        foreach (var control in parentTemplate.Controls)
                        {
                            DuiLabel lbl = control as DuiLabel;
                            if (lbl == null)
                                continue;
                            if (lbl.Name != "BordenLbl")
                                continue;

                            lbl.Visible = false;
                        }
                    }
                }
            }



        }

        /// <summary>
        /// For example, a label ForeColor of (240,47,102) gives a red bar over a (255,247,249)
        /// background; the default blue gives a blue bar over (244,248,255).
        /// </summary>
        void JudgeCheckItem()
        {
            //右边标题样式
            if (this.BSJCRightLbl.ForeColor == errColor)
            {
                this.BordenLbl.Visible = true;
                this.BordenLbl.BackColor = errColor;
                this.BackColor = errBackColor;
            }
            else
            {
                this.BordenLbl.Visible = true;
                this.BordenLbl.BackColor = rightColor;
                this.BackColor = rightBackColor;
            }
        }

    }

}
