/*
 * A tree-view node template that shows its node's text with the node's name as a tooltip and gives
 * the clicked node a selected look. A click walks every node in the owning tree and restores each
 * leaf's template to the unselected style: a white background and a hidden accent label. It then
 * tints its own background and shows its own accent label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;
using DSkin.Common;

namespace TalmeLia.QingBiao.Control.Template
{
   public class TViewNodePFDTemplate:DSkinTreeViewNodeTemplate
   {
       private DuiPictureBox NormalPictureBoxBtn;
       private DuiPictureBox NormalLinePictureBox;
       private DuiLabel BordenLbl;
       private DuiLabel NormalLbl;

        public TViewNodePFDTemplate()
            : base()
        {
            InitializeComponent();
        }

        public TViewNodePFDTemplate(IContainer container)
            : base()
        {
            container.Add(this);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            NormalPictureBoxBtn = new DuiPictureBox();
            NormalLinePictureBox = new DuiPictureBox();
            NormalLbl = new DuiLabel();
            BordenLbl = new DuiLabel();


            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
			this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
			this.BordenLbl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 27);
            // 
            // NormalLbl
            // 
            this.NormalLbl.AutoSize = true;
            this.NormalLbl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.NormalLbl.DesignModeCanResize = false;
            this.NormalLbl.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.NormalLbl.Location = new System.Drawing.Point(87, 9);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Size = new System.Drawing.Size(87, 21);
            this.NormalLbl.Text = "NormalLbl";
            // 
            // NormalLinePictureBox
            // 
            this.NormalLinePictureBox.AutoSize = false;
            this.NormalLinePictureBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.NormalLinePictureBox.Images = new System.Drawing.Image[] {
        ((System.Drawing.Image)(global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine))};
            this.NormalLinePictureBox.Location = new System.Drawing.Point(66, 0);
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new System.Drawing.Size(1, 15);
            this.NormalLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // NormalPictureBoxBtn
            // 
            this.NormalPictureBoxBtn.AutoSize = false;
            this.NormalPictureBoxBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalPictureBoxBtn.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.NormalPictureBoxBtn.Images = new System.Drawing.Image[] {
        ((System.Drawing.Image)(global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn))};
            this.NormalPictureBoxBtn.Location = new System.Drawing.Point(61, 15);
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Size = new System.Drawing.Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // TViewNodePFDTemplate
            // 
            this.AutoOffset = false;
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(215, 27);
            this.Load += new System.EventHandler(this.TViewNodePFDTemplate_Load);
            ((DuiBaseControl)this).MouseClick += new EventHandler<DuiMouseEventArgs>(TViewNodePFDTemplate_MouseClick);

        }

        private void TViewNodePFDTemplate_Load(object sender, EventArgs e)
        {
            // The accent label starts hidden and appears only once the node is clicked.
            NormalLbl.Text = Node.Text;
            NormalLbl.ToolTip = Node.Name;
            BordenLbl.Visible = false;
        }

        private void TViewNodePFDTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate ctr = sender as DSkinTreeViewNodeTemplate;


            DSkinTreeView DSkinTreeView = (DSkinTreeView)ctr.Node.TreeView;

            foreach (DSkinTreeViewNode item in DSkinTreeView.Nodes)
            {
                InitTreeView(item);
            }
            // This runs after the reset walk, which also cleared this node if it is a leaf, so
            // only the clicked node stays highlighted.
            this.BackColor = Color.FromArgb(244, 248, 255);
            this.BordenLbl.Visible = true;
        }

        void InitTreeView(DSkinTreeViewNode node)
        {
            // Only leaf nodes are restored, and branch nodes keep whatever style they had.
            if (node.Nodes.Count > 0)
            {
                foreach (DSkinTreeViewNode item in node.Nodes)
                {
                    InitTreeView(item);
                }
            }
            else
            {
                //节点的模板
                DSkinTreeViewNodeTemplate curtemp = (DSkinTreeViewNodeTemplate)node.Item.Controls[0];
                //恢复未选中样式
                curtemp.BackColor = Color.White;
                foreach (var item in curtemp.Controls)
                {
                    if (item is DuiLabel)
                    {
                        DuiLabel cLbl = item as DuiLabel;
                        // The accent label is found by the Name set in InitializeComponent, so
                        // renaming it there stops the reset from hiding it.
                        if (cLbl.Name != "BordenLbl")
                        {
                            continue;
                        }
                        cLbl.Visible = false;
                    }
                }
            }
        }
    }
}
