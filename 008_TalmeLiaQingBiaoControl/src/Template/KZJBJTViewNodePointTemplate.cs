/*
 * Draws one node of a tree that sits inside another tree node, with a dot, connector lines above
 * and below, a text label and a side highlight bar. On load it shows the node's text, highlights
 * the first sibling and trims the connectors at the ends. A click highlights this node and clears
 * its siblings' highlight.
 */
using System;
using System.Drawing;
using DSkin.Controls;
using DSkin.DirectUI;
namespace TalmeLia.QingBiao.Control.Template
{
	public partial class KZJBJTViewNodePointTemplate : DSkinTreeViewNodeTemplate
	{
		public KZJBJTViewNodePointTemplate()
		{
			InitializeComponent();
		}

		public KZJBJTViewNodePointTemplate(global::System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		private void TreeChildNormalViewNodeTemplate_Load(object sender, global::System.EventArgs e)
		{
			DSkinTreeViewNodeTemplate den = sender as DSkinTreeViewNodeTemplate;
			// The node's ParentNode must be a DSkinTreeView, or the cast throws.
			DSkinTreeView innerTree = (DSkinTreeView)den.Node.ParentNode;
			this.NormalLbl.Text = this.Node.Text;
			this.BordenLbl.Visible = false;
			// Nodes are matched by Text, so a node sharing the first node's text is highlighted
			// too.
			if (this.Node.Text == innerTree.Nodes[0].Text)
			{
				this.UpLinePBox.Visible = false;
				this.BordenLbl.Visible = true;
				this.BackColor = Color.FromArgb(244, 248, 255);
			}
			// In a one-node tree both connectors end up hidden.
			if (this.Node.Text == innerTree.Nodes[innerTree.Nodes.Count - 1].Text)
			{
				this.DownLinePBox.Visible = false;
			}
		}

		private void BSJCTViewNodePointTemplate_MouseClick(object sender, global::DSkin.DirectUI.DuiMouseEventArgs e)
		{
			DSkinTreeViewNodeTemplate den = sender as DSkinTreeViewNodeTemplate;
			DSkinTreeViewNode val = den.Node;
			DSkinTreeView innerTree = (DSkinTreeView)val.ParentNode;
			foreach (DSkinTreeViewNode o in innerTree.Nodes)
			{
				if (val.Text == o.Text)
				{
					this.BordenLbl.Visible = true;
					this.BackColor = Color.FromArgb(244, 248, 255);
				}
				else
				{
					// Controls[0] of each sibling's Item is assumed to be its template.
					o.Item.Controls[0].BackColor = Color.White;
					DSkinTreeViewNodeTemplate p = (DSkinTreeViewNodeTemplate)o.Item.Controls[0];
					foreach (object obj2 in p.Controls)
					{
						DuiLabel label = obj2 as DuiLabel;
						if (label == null)
						{
							continue;
						}
						if (label.Name != global::MessageTable.StringTable.ZZjUuhaX4(19888))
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
