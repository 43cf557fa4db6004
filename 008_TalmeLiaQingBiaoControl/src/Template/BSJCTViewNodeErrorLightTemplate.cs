/*
 * Renders one tree-view child row in an error style: a left border strip, connector-line images, a
 * status icon and a hand-cursor label on a pink background. When the row loads, the label takes
 * the bound node's text and name. Clicking the row climbs to the tree view and resets the other
 * child rows to a white background with their border hidden. It then re-highlights this row,
 * picking the blue or error colours from the label's fore colour.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalmeLia.QingBiao.Control.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TalmeLia.QingBiao.Control.Template
{
    public class BSJCTViewNodeErrorLightTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiPictureBox BSJCTLinePictureBox;
        private DuiPictureBox BSJCVLineDownPictureBox;
        private DuiLabel BSJCRightLbl;
        private DuiPictureBox BSJCLinePBox;
        private DuiLabel BordenLbl;
        private DuiPictureBox BSJCRightBtnPictureBox;

        public BSJCTViewNodeErrorLightTemplate():base()
        { 
            InitializeComponent();
        }
        public BSJCTViewNodeErrorLightTemplate(IContainer container) : base()
        {
            // A null container fails here, before any child element is built.
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// There are two colour pairs: the blue pair marks a row whose label is not errColor, and
        /// the error pair marks an error row. The row starts with the error pair.
        /// </summary>
        Color rightColor = Color.FromArgb(61, 146, 245);
        Color errColor = Color.FromArgb(240, 47, 102);
        Color errBackColor= Color.FromArgb(255, 247, 249);
        Color rightBackColor = Color.FromArgb(244, 248, 255);
        /// <summary>
        /// Children sit at fixed pixel positions in a 200×34 row, and the border label fills the
        /// full 34-pixel height at x=0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BSJCTViewNodeErrorLightTemplate));
            this.BSJCTLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCVLineDownPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCRightLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            this.BSJCRightBtnPictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.BSJCTLinePictureBox.AutoSize = false;
            this.BSJCTLinePictureBox.Image = Resources.TransverseLine;
            this.BSJCTLinePictureBox.Location = new Point(27, 18);
            this.BSJCTLinePictureBox.Name = "BSJCTLinePictureBox";
            this.BSJCTLinePictureBox.Size = new Size(10, 1);
            this.BSJCTLinePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this.BSJCTLinePictureBox.Images = new Image[] {
            Resources.TransverseLine};
            this.BSJCTLinePictureBox.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BSJCVLineDownPictureBox.AutoSize = false;
            this.BSJCVLineDownPictureBox.BackgroundImage = Resources.VerticalLine;
            this.BSJCVLineDownPictureBox.Images = null;
            this.BSJCVLineDownPictureBox.Location = new Point(21, 0);
            this.BSJCVLineDownPictureBox.Name = "BSJCVLineDownPictureBox";
            this.BSJCVLineDownPictureBox.Size = new Size(1, 11);
            this.BSJCVLineDownPictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this.BSJCVLineDownPictureBox.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BSJCRightLbl.AutoSize = true;
            this.BSJCRightLbl.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.BSJCRightLbl.ForeColor = errColor;
            this.BSJCRightLbl.Location = new Point(39, 9);
            this.BSJCRightLbl.Name = "BSJCRightLbl";
            this.BSJCRightLbl.Size = new Size(87, 21);
            this.BSJCRightLbl.Text = "甲方已确认";
            this.BSJCRightLbl.Cursor = Cursors.Hand;
            this.BSJCRightLbl.DesignModeCanResize = false;
            this.BSJCLinePBox.AutoSize = false;
            this.BSJCLinePBox.BackgroundImage = ((Image)(resources.GetObject("BSJCLinePBox.BackgroundImage")));
            this.BSJCLinePBox.Images = null;
            this.BSJCLinePBox.Location = new Point(21, 23);
            this.BSJCLinePBox.Name = "BSJCLinePBox";
            this.BSJCLinePBox.Size = new Size(1, 11);
            this.BSJCLinePBox.SizeMode = PictureBoxSizeMode.Normal;
            this.BSJCLinePBox.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))); 
            this.BordenLbl.BackColor = errColor;
            this.BordenLbl.Location = new Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new Size(2, 34);
            this.BordenLbl.DesignModeCanResize = false;
            this.BSJCRightBtnPictureBox.AutoSize = false;
            this.BSJCRightBtnPictureBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.TreeErrBtn;
            this.BSJCRightBtnPictureBox.Images = null;
            this.BSJCRightBtnPictureBox.Location = new Point(14, 11);
            this.BSJCRightBtnPictureBox.Name = "BSJCRightBtnPictureBox";
            this.BSJCRightBtnPictureBox.Size = new Size(12, 12);
            this.BSJCRightBtnPictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this.BSJCRightBtnPictureBox.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(BSJCTViewNodeErrTemplate_MouseClick);
            this.Load += new EventHandler(BSJCTreeChildRightViewNodeTemplate_Load);
            this.BackColor = errBackColor;
            this.AutoOffset = false;
            this.Controls.Add(this.BSJCRightBtnPictureBox);
            this.Controls.Add(this.BSJCTLinePictureBox);
            this.Controls.Add(this.BSJCVLineDownPictureBox);
            this.Controls.Add(this.BSJCRightLbl);
            this.Controls.Add(this.BSJCLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new Size(200, 34);

        }

        private void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e)
        {
            DSkinTreeViewNodeTemplate nodeTemplate = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode node = (DSkinTreeViewNode)((DSkinTreeViewNode)nodeTemplate.Node).ParentNode;
            BSJCRightLbl.Text = this.Node.Text;
            BSJCRightLbl.Name = this.Node.Name;
        }
        /// <summary>
        /// 给兄弟节点设置模板样式(修改模板需要用到)
        /// </summary>
        private void SetTemplate(DSkinTreeViewNode node ,DSkinTreeView treeView)
        {
            // Only two levels are scanned: each top-level node and its direct children. Deeper
            // nodes are never reset.
            foreach (DSkinTreeViewNode item in treeView.Nodes)
            {
                foreach (DSkinTreeViewNode chChildnode in item.Nodes)
                {
                    // Rows are matched by Text, so any row that shares the clicked row's text is
                    // left alone rather than reset. Each match re-runs JudgeCheckItem on this
                    // template.
                    if (node.Text== chChildnode.Text)
                    {
                        JudgeCheckItem();
                        continue;
                    }

                    // Each row's template is expected to be the first control of its item, and the
                    // cast below throws if it is not.
                    chChildnode.Item.Controls[0].BackColor = Color.White;
                    DSkinTreeViewNodeTemplate d = (DSkinTreeViewNodeTemplate)chChildnode.Item.Controls[0];
                    foreach (var itemus in d.Controls)
                    {
                        DuiLabel ForeChoose = itemus as DuiLabel;
                        // Only the border label "BordenLbl" is hidden; the null-conditional skips
                        // children that are not DuiLabel.
                        if (ForeChoose?.Name == "BordenLbl")
                        {
                            ForeChoose.Visible = false;
                        }
                      }
                }
            }
        }
        /// <summary>
        /// 根据右侧文字颜色判断有无错误(修改模板需要用到)
        /// </summary>
        private void JudgeCheckItem()
        {
            BordenLbl.Visible = true;
            // The label is set to errColor at construction, so the row keeps the error colours
            // unless something changes the label's fore colour.
            if (!BSJCRightLbl.ForeColor.Equals(errColor))
            {
                BordenLbl.BackColor = rightColor;
                this.BackColor = rightBackColor;
                return;
            }
            BordenLbl.BackColor = errColor;
            this.BackColor = errBackColor;
        }

        private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate nodeTemp = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode node = (DSkinTreeViewNode)nodeTemp.Node;
            DSkinTreeViewNode node2 = (DSkinTreeViewNode)node.ParentNode;
            // The clicked node must be a grandchild whose parent's ParentNode is the tree view
            // itself, or this cast fails.
            DSkinTreeView treeView = (DSkinTreeView)node2.ParentNode;
            SetTemplate(node, treeView);
        }
    }
}
