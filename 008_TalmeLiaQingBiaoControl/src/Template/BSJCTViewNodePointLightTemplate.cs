/*
 * Tree-view node template that shows a child node's text beside connector lines and, when clicked,
 * restyles itself while resetting other children across every group. Load copies the node text
 * into the label, and the click handler climbs two parent levels to the tree view, then scans each
 * group's children.
 */
using System;
using System.Drawing;
using DSkin.Controls;
using DSkin.DirectUI;

namespace TalmeLia.QingBiao.Control.Template
{
    public partial class BSJCTViewNodePointLightTemplate : DSkinTreeViewNodeTemplate
    {
        private const string HiddenDownLineNodeText = "HIDDEN_DOWN_LINE_NODE_TEXT";
        private const string HighlightLabelName = "HIGHLIGHT_LABEL_NAME";

        private void TreeChildNormalViewNodeTemplate_Load(object sender, EventArgs e)
        {
            NormalLbl.Text = Node.Text;
            // A node whose text equals this constant keeps only the upper connector line.
            if (Node.Text == HiddenDownLineNodeText)
            {
                DownLinePBox.Visible = false;
            }
        }

        private void BSJCTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            DSkinTreeViewNodeTemplate template = sender as DSkinTreeViewNodeTemplate;
            DSkinTreeViewNode node = template.Node;
            // Expects the clicked node to sit under a group node whose parent is the tree view
            // itself; either cast fails otherwise.
            DSkinTreeViewNode parentNode = (DSkinTreeViewNode)node.ParentNode;
            DSkinTreeView treeView = (DSkinTreeView)parentNode.ParentNode;

            foreach (DSkinTreeViewNode groupNode in treeView.Nodes)
            {
                foreach (DSkinTreeViewNode childNode in groupNode.Nodes)
                {
                    // Matching is by text, so any child sharing the clicked text, in any group,
                    // takes this branch.
                    if (node.Text == childNode.Text)
                    {
                        BordenLbl.Visible = true;
                        this.BackColor = Color.FromArgb(244, 248, 255);
                    }
                    else
                    {
                        // Each item's first control is taken to be that child's template.
                        childNode.Item.Controls[0].BackColor = Color.White;
                        DSkinTreeViewNodeTemplate childTemplate = (DSkinTreeViewNodeTemplate)childNode.Item.Controls[0];
                        foreach (object control in childTemplate.Controls)
                        {
                            DuiLabel label = control as DuiLabel;
                            // Only labels with this exact name are hidden.
                            if (label == null || label.Name != HighlightLabelName)
                            {
                                continue;
                            }
                            label.Visible = false;
                        }
                    }
                }
            }
        }
    }
}
