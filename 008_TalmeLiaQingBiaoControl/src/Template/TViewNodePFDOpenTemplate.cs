/*
 * Tree-view node template that shows a toggle button and a label. Clicking the button collapses or
 * expands the bound node and swaps the button image to match. On load, the label takes the node's
 * text and the tooltip takes its name. The node is treated as open at first.
 */
using DSkin.DirectUI;
using DSkin.Controls;
using TalmeLia.QingBiao.Control.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Template
{
    public class TViewNodePFDOpenTemplate : DSkinTreeViewNodeTemplate
    {
        private DuiLabel duiLabel1;
        private DuiPictureBox TreeViewPictureBoxBtn;
       
        /// <summary>
        /// Set true in both constructors to match the open image assigned in InitializeComponent.
        /// Only the button flips it, so it can drift from the node's real state.
        /// </summary>
        private bool isOpen;

        public TViewNodePFDOpenTemplate()
        {
            InitializeComponent();
            isOpen = true;
        }

        public TViewNodePFDOpenTemplate(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            isOpen = true;
        }

        private void InitializeComponent()
        {
            this.duiLabel1 = new DSkin.DirectUI.DuiLabel();
            this.TreeViewPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            // 
            // TreeViewPictureBoxBtn
            // 
            this.TreeViewPictureBoxBtn.AutoSize = false;
            this.TreeViewPictureBoxBtn.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.treeopenbtn;
            this.TreeViewPictureBoxBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TreeViewPictureBoxBtn.Images = null;
            this.TreeViewPictureBoxBtn.Location = new System.Drawing.Point(14, 13);
            this.TreeViewPictureBoxBtn.Name = "TreeViewPictureBoxBtn";
            this.TreeViewPictureBoxBtn.Size = new System.Drawing.Size(13, 13);
            this.TreeViewPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.TreeViewPictureBoxBtn.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.TreeViewPictureBoxBtn_MouseClick);
            // 
            // duiLabel1
            // 
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.duiLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.duiLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.duiLabel1.Location = new System.Drawing.Point(39, 10);
            this.duiLabel1.Name = "duiLabel1";
            this.duiLabel1.Size = new System.Drawing.Size(87, 21);
            this.duiLabel1.Text = "文件";
            // 
            // TViewNodePFDOpenTemplate
            //
            this.Controls.Add(this.TreeViewPictureBoxBtn);
            this.Controls.Add(this.duiLabel1);
            this.Size = new System.Drawing.Size(187, 26);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Load += new System.EventHandler(this.BSJCTreeParentViewNodeTemplate_Load);

        }

        private void TreeViewPictureBoxBtn_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Acts on the current state before flipping it, so the first click closes the node.
            if (isOpen)
            {
                
                Node.Close();
            }
            else
            {
               
                Node.Open();
            }
            isOpen = !isOpen;
            
            if (isOpen)
            {
                TreeViewPictureBoxBtn.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.treeopenbtn;
            }
            else
            {
                TreeViewPictureBoxBtn.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.treeclosebtn;
            }
            // Repaints the whole tree so the new image and the changed node layout show.
            Node.TreeView.Invalidate();
        }
        private void BSJCTreeParentViewNodeTemplate_Load(object sender, System.EventArgs e)
        {
            this.duiLabel1.Text = Node.Text;
            this.duiLabel1.ToolTip = Node.Name;
        }
    }
}
