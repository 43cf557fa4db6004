/*
 * Draws a tree node as a toggle picture plus a label that shows the node's text. Clicking the
 * picture closes or opens the bound node, swaps the button image and repaints the tree. The isOpen
 * flag starts true, which matches the open image set in InitializeComponent.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TalmeLia.QingBiao.Control.Template
{
    public class TViewNodeOpenTemplate : DSkinTreeViewNodeTemplate
    {
        private DSkin.DirectUI.DuiLabel duiLabel1;
        private DSkin.DirectUI.DuiPictureBox TreeViewPictureBoxBtn;
        /// <summary>
        /// Only the click handler here changes this flag, so it treats every node as starting open.
        /// </summary>
        private bool isOpen;
        public TViewNodeOpenTemplate()
        {
            InitializeComponent();
            this.Load += BSJCTreeParentViewNodeTemplate_Load;
            isOpen = true;

        }
        public TViewNodeOpenTemplate(IContainer container)
        {
            // Registers with the given container so its lifetime follows that container.
            container.Add(this);
            InitializeComponent();
            this.Load += BSJCTreeParentViewNodeTemplate_Load;
            isOpen =true;

        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TreeViewPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.TreeViewPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.TreeViewPictureBoxBtn.Images = null;
            this.TreeViewPictureBoxBtn.Size = new System.Drawing.Size(13, 13);
            this.TreeViewPictureBoxBtn.AutoSize = false;
            this.duiLabel1 = new  DSkin.DirectUI.DuiLabel();
            this.Controls.Add(this.TreeViewPictureBoxBtn);
            this.Controls.Add(this.duiLabel1);
            this.TreeViewPictureBoxBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TreeViewPictureBoxBtn.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.treeopenbtn;
            this.TreeViewPictureBoxBtn.Location = new System.Drawing.Point(14, 4);
            this.TreeViewPictureBoxBtn.Name = "TreeViewPictureBoxBtn";
            this.TreeViewPictureBoxBtn.MouseClick +=
                new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(TreeViewPictureBoxBtn_MouseClick);
            // 
            // titleLabel
            // 
            this.duiLabel1.DesignModeCanResize = false;
            this.duiLabel1.Location = new System.Drawing.Point(39, 0);
            this.duiLabel1.Name = "titleLabel";
            this.duiLabel1.Size = new System.Drawing.Size(99, 24);
            this.duiLabel1.Text = "Label";
            this.duiLabel1.AutoSize = true;
            this.duiLabel1.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.duiLabel1.ForeColor = System.Drawing.Color.FromArgb(51,51,51);
           
          
            // 
            // TViewNodeOpenTemplate
            // 
           
            this.Size = new System.Drawing.Size(187, 20);

        }

        #endregion

        void TreeViewPictureBoxBtn_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            
            // Each click flips the state and swaps treeopenbtn and treeclosebtn to match it.
            if(isOpen)
            {
                this.Node.Close();
                this.TreeViewPictureBoxBtn.BackgroundImage = Properties.Resources.treeclosebtn;
                isOpen = false;
                // Invalidate makes the tree redraw once the node's children are hidden.
                this.Node.TreeView.Invalidate();
            }
            else
            {
                this.Node.Open();
                this.TreeViewPictureBoxBtn.BackgroundImage = Properties.Resources.treeopenbtn;
                this.Node.TreeView.Invalidate();
                isOpen = true;
            }
        }
        void BSJCTreeParentViewNodeTemplate_Load(object sender, EventArgs e)
        {
            // Replaces the "Label" placeholder with the bound node's text.
            this.duiLabel1.Text = this.Node.Text;
        }
    }
}
