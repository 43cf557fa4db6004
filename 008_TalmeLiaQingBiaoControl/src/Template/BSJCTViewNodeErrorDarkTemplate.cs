/*
 * Draws a tree node in an error style and highlights it when it is clicked. The constructors fill
 * four color fields, Load copies the bound node's Text and Name onto the caption label, and a
 * click walks the tree to clear the highlight on other second-level nodes. JudgeCheckItem does the
 * highlighting: it shows the side border and picks error or correct colors from the caption's text
 * color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace TalmeLia.QingBiao.Control.Template
{
    public partial class BSJCTViewNodeErrorDarkTemplate : DSkinTreeViewNodeTemplate
    {
        public BSJCTViewNodeErrorDarkTemplate()
        {
            rightColor = Color.FromArgb(61, 146, 245);
            errColor = Color.FromArgb(240, 47, 102);
            errBackColor =Color.FromArgb(255, 247, 249);
            rightBackColor =Color.FromArgb(244, 248, 255);
      
            InitializeComponent();
        }
        public BSJCTViewNodeErrorDarkTemplate(IContainer container)
        {
            rightColor = Color.FromArgb(61, 146, 245);
            errColor = Color.FromArgb(240, 47, 102);
            errBackColor =Color.FromArgb(255, 247, 249);
            rightBackColor =Color.FromArgb(244, 248, 255);

            container.Add(this);
            InitializeComponent();
        }
      
        void BSJCTreeChildRightViewNodeTemplate_Load(object sender, EventArgs e)
        {
            DSkinTreeViewNode dn = this.Node as DSkinTreeViewNode;
            BSJCRightLbl.Text = dn.Text;
            BSJCRightLbl.Name = dn.Name;//写上节点指针，用于右侧点击事件
        }

        void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate childtemplate = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode chilenode = childtemplate.Node as DSkinTreeViewNode;
            // The clicked node is taken to sit two levels below the tree view, so its parent's
            // ParentNode is cast to the tree itself.
            DSkinTreeViewNode parentnode = (DSkinTreeViewNode)chilenode.ParentNode;

            DSkinTreeView tv = (DSkinTreeView)parentnode.ParentNode;
            // Only children of top-level nodes are visited; deeper nodes keep whatever highlight
            // they had.
            foreach (DSkinTreeViewNode node in tv.Nodes)
            {

                foreach (DSkinTreeViewNode node2 in node.Nodes)
                {
                    // Nodes are matched by Text, so any node with the same caption as the clicked
                    // one is skipped too, and each match calls JudgeCheckItem on this template
                    // rather than on node2's.
                    if (chilenode.Text == node2.Text)
                    {
                        JudgeCheckItem();
                        //正确时执行
                        continue;
                    }
                    // Controls[0] of each node's Item is treated as its template; it is set to
                    // white before its border label is hidden.
                    node2.Item.Controls[0].BackColor = Color.White;
                    DSkinTreeViewNodeTemplate template = node2.Item.Controls[0] as DSkinTreeViewNodeTemplate;
                    foreach (object control in template.Controls)
                    {
                        DuiLabel item = control as DuiLabel;
                        if (item == null)
                        {
                            continue;
                        }
                        string m = item.Name;
                        // Load renames only the caption label BSJCRightLbl to the node's Name;
                        // the border label keeps its designer name "BordenLbl".
                        if (m != "BordenLbl")
                        {
                            continue;
                        }
                        item.Visible = false;
                    }
                }
            }
        }
        private void JudgeCheckItem()
        {
            BordenLbl.Visible = true;
            // The designer gives the caption the same ARGB as errColor, so unless other code
            // changes ForeColor the error colors are chosen.
            if (BSJCRightLbl.ForeColor == errColor)
            {
                this.BackColor = errBackColor;
                BordenLbl.BackColor = errColor;
                return;
            }
            BordenLbl.BackColor = rightColor;
            this.BackColor = rightBackColor;
        }
    }
}
