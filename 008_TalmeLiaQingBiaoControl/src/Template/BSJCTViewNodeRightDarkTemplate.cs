/*
 * Tree-view node template that shows a child node's text and highlights the clicked entry. Load
 * copies the bound node's Text and Name into the label. A click walks every child of every
 * top-level node, whitens its background and hides its "BordenLbl" bar. For a child whose text
 * matches the clicked one, it calls JudgeCheckItem, which shows this template's bar and picks red
 * or blue colours from the label's fore colour.
 */
using System.ComponentModel;
using DSkin.Controls;
using DSkin.DirectUI;

namespace TalmeLia.QingBiao.Control.Template
{
    public partial class BSJCTViewNodeRightDarkTemplate : DSkinTreeViewNodeTemplate
    {
        /// <summary>
        /// rightColor matches the label's designer ForeColor; errColor matches the bar's designer
        /// BackColor.
        /// </summary>
        System.Drawing.Color rightColor;
        System.Drawing.Color errColor;
        System.Drawing.Color errBackColor;
        System.Drawing.Color rightBackColor;
        public BSJCTViewNodeRightDarkTemplate()
        {
            rightBackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            InitializeComponent();
            rightColor = System.Drawing.Color.FromArgb(61, 146, 245);
            errBackColor = System.Drawing.Color.FromArgb(255, 247, 249);
            errColor = System.Drawing.Color.FromArgb(240, 47, 102);
        }

        public BSJCTViewNodeRightDarkTemplate(IContainer container)
        {
            rightBackColor = System.Drawing.Color.FromArgb(244, 248, 255);
            container.Add(this);
            InitializeComponent();
            rightColor = System.Drawing.Color.FromArgb(61, 146, 245);
            errBackColor = System.Drawing.Color.FromArgb(255, 247, 249);
            errColor = System.Drawing.Color.FromArgb(240, 47, 102);
        }

        private void BSJCTreeChildRightViewNodeTemplate_Load(object sender, System.EventArgs e)
        {
            DSkinTreeViewNodeTemplate viewTemplate = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode childParent = (DSkinTreeViewNode)((DSkinTreeViewNode)viewTemplate.Node).ParentNode;
            DSkinTreeViewNode childNode = (DSkinTreeViewNode)this.Node;
            BSJCRightLbl.Text = childNode.Text;
            // This overwrites the designer name "BSJCRightLbl" with the node's Name.
            BSJCRightLbl.Name = childNode.Name;
        }

        private void BSJCTViewNodeErrTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate viewTemplate = sender as DSkinTreeViewNodeTemplate;

            DSkinTreeViewNode selectedClause = (DSkinTreeViewNode)viewTemplate.Node;
            DSkinTreeViewNode selectClauseParent = (DSkinTreeViewNode)selectedClause.ParentNode;
            // The grandparent is cast to the tree view, so the clicked node must sit exactly two
            // levels deep.
            DSkinTreeView view = (DSkinTreeView)selectClauseParent.ParentNode;
            foreach (DSkinTreeViewNode parentnode in view.Nodes)
            {
                foreach (DSkinTreeViewNode node in parentnode.Nodes)
                {
                    // Matching is by Text, so every child sharing the clicked text skips the reset
                    // and re-runs JudgeCheckItem on this template.
                    if (selectedClause.Text == node.Text)
                    {
                        JudgeCheckItem();
                        continue;
                    }
                    ((DuiBaseControl)node.Item).Controls[0].BackColor = System.Drawing.Color.White;
                    // Controls[0] of each node's item is cast to a template; a different first
                    // control makes this cast throw.
                    DSkinTreeViewNodeTemplate template = (DSkinTreeViewNodeTemplate)((DuiBaseControl)node.Item).Controls[0];
                    foreach (var control in template.Controls)
                    {
                        DuiLabel ctnl = control as DuiLabel;
                        if (ctnl == null)
                        {
                            continue;
                        }
                        // Bars are found by name because other templates are seen only through the
                        // base type.
                        if (ctnl.Name == "BordenLbl")
                        {
                            ctnl.Visible = false;
                        }
                    }
                }
            }
        }

        void JudgeCheckItem()
        {
            BordenLbl.Visible = true;
            // Only a ForeColor equal to errColor gets the red scheme; any other, including the
            // initial blue, gets the blue one.
            if (BSJCRightLbl.ForeColor == errColor)
            {
                BordenLbl.BackColor = errColor;
                this.BackColor = errBackColor;
                return;
            }
            BordenLbl.BackColor = rightColor;
            this.BackColor = rightBackColor;
        }
    }
}
