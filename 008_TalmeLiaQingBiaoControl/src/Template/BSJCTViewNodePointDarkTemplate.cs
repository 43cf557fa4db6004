/*
 * Builds a dark-theme tree node template from a small bullet image, vertical connector lines above
 * and below it, a text label and a hidden left accent strip. On load the label takes the bound
 * node's text. On click, the template highlights itself and then walks every second-level node of
 * the owning tree, resetting the others' background and hiding their accent strip.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Template
{
    /// <summary>
    /// 节点【暗色主题】
    /// </summary>
    public class BSJCTViewNodePointDarkTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiPictureBox NormalPictureBoxBtn;
        private DuiPictureBox NormalLinePictureBox;
        private DuiPictureBox DownLinePBox;
        private DuiLabel BordenLbl;
        private DuiLabel NormalLbl;
        /// <summary>
        /// 节点 构造函数
        /// </summary>
        public BSJCTViewNodePointDarkTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 节点 构造函数
        /// </summary>
        /// <param name="container"></param>
        public BSJCTViewNodePointDarkTemplate(IContainer container)
        {
            // Registers the template with the container so that it is disposed with it.
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.NormalPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.NormalLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.NormalLbl = new DSkin.DirectUI.DuiLabel();
            this.DownLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            //
            // NormalPictureBoxBtn
            //
            this.NormalPictureBoxBtn.AutoSize = false;
            this.NormalPictureBoxBtn.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalPictureBoxBtn.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.NormalPictureBoxBtn.Images = new global::System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn };
            this.NormalPictureBoxBtn.Location = new global::System.Drawing.Point(16, 14);
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Size = new global::System.Drawing.Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
            //
            // NormalLinePictureBox
            //
            this.NormalLinePictureBox.AutoSize = false;
            this.NormalLinePictureBox.Font = new global::System.Drawing.Font("黑体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.NormalLinePictureBox.Images = new global::System.Drawing.Image[] { global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine };
            this.NormalLinePictureBox.Location = new global::System.Drawing.Point(21, 0);
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new global::System.Drawing.Size(1, 14);
            this.NormalLinePictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
            //
            // NormalLbl
            //
            this.NormalLbl.AutoSize = true;
            this.NormalLbl.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.NormalLbl.DesignModeCanResize = false;
            this.NormalLbl.Font = new global::System.Drawing.Font("微软雅黑", 14F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.NormalLbl.Location = new global::System.Drawing.Point(39, 9);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Size = new global::System.Drawing.Size(87, 21);
            this.NormalLbl.Text = "基本信息";
            //
            // DownLinePBox
            //
            this.DownLinePBox.AutoSize = false;
            this.DownLinePBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.DownLinePBox.Font = new global::System.Drawing.Font("黑体", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DownLinePBox.Images = null;
            this.DownLinePBox.Location = new global::System.Drawing.Point(21, 25);
            this.DownLinePBox.Name = "DownLinePBox";
            this.DownLinePBox.Size = new global::System.Drawing.Size(1, 14);
            this.DownLinePBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
            //
            // BordenLbl
            //
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new global::System.Drawing.Font("微软雅黑", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new global::System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new global::System.Drawing.Size(2, 39);
            this.BordenLbl.Visible = false;
            //
            // BSJCTViewNodePointDarkTemplate
            //
            this.AutoOffset = false;
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.DownLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new global::System.Drawing.Size(195, 39);
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(BSJCTViewNodePointTemplate_MouseClick);
            this.Load += new EventHandler(TreeChildNormalViewNodeTemplate_Load);
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeChildNormalViewNodeTemplate_Load(object sender, EventArgs e)
        {
            NormalLbl.Text = Node.Text;
            // The node titled 基本信息 gets no lower connector line.
            if (Node.Text == "基本信息")
                DownLinePBox.Visible = false;
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BSJCTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            var curretnNodeTemplate = sender as DSkinTreeViewNodeTemplate;
            var node = (DSkinTreeViewNode)curretnNodeTemplate.Node;
            var parentNode = (DSkinTreeViewNode)node.ParentNode;
            // The clicked node must sit two levels below the tree view, because the parent's
            // ParentNode is cast straight to the tree view.
            var treeView = (DSkinTreeView)parentNode.ParentNode;

            foreach (var treeNodeOne in treeView.Nodes)
            {
                foreach (var treeNodeTwo in treeNodeOne.Nodes)
                {
                    // Nodes are matched by text rather than by reference, so any node sharing the
                    // clicked node's text is left unchanged. The highlight goes on this template,
                    // which is the sender.
                    if (node.Text == treeNodeTwo.Text)
                    {
                        BordenLbl.Visible = true;
                        BackColor = Color.FromArgb(244, 248, 255);
                    }
                    else
                    {
                        ((DuiBaseControl)treeNodeTwo.Item).Controls[0].BackColor = Color.White;
                        // Relies on the template being the first child control of each node's
                        // item; the label is then found by its designer name "BordenLbl".
                        var templateOnCurretnTreeItem = (DSkinTreeViewNodeTemplate)((DuiBaseControl)treeNodeTwo.Item).Controls[0];
                        // Scans every child of the other template and hides only labels named
                        // BordenLbl.
                        foreach (var ctrlOne in templateOnCurretnTreeItem.Controls)
                        {
                            var ctrlInc = ctrlOne as DuiLabel;

                            if (ctrlInc != null && ctrlInc.Name == "BordenLbl")
                            {
                                ctrlInc.Visible = false;
                            }
                        }
                    }
                }
            }
        }

    }
}
