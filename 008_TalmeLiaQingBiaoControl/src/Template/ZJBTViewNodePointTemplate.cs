/*
 * Renders one leaf-style row of a DSkin tree view: a button image, a text label, vertical
 * connector lines above and below, and a thin left highlight bar. On load the row copies its
 * node's text into the label and starts highlighted if that text matches the tree's first
 * top-level node. A click walks every node in the tree, resets each leaf row to a white background
 * and hides its highlight label, then highlights this row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using System.ComponentModel;
using TalmeLia.QingBiao.Control.Properties;
using System.Runtime.CompilerServices;

namespace TalmeLia.QingBiao.Control.Template
{
	public class ZJBTViewNodePointTemplate : DSkinTreeViewNodeTemplate
	{
		private DuiLabel lbl;
		private DuiPictureBox TreeViewPictureBoxBtn;
		private DuiPictureBox DownLinePBox;
		private DuiPictureBox UpLinePBox;
		/// <summary>
		/// The 2×30 blue bar at the row's left edge that marks the highlighted row.
		/// </summary>
		private DuiLabel BordenLbl;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ZJBTViewNodePointTemplate()
		{
			InitializeComponent();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ZJBTViewNodePointTemplate(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.TreeViewPictureBoxBtn = new DuiPictureBox();
			this.lbl = new DuiLabel();
			this.DownLinePBox = new DuiPictureBox();
			this.UpLinePBox = new DuiPictureBox();
			this.BordenLbl = new DuiLabel();
			this.TreeViewPictureBoxBtn.AutoSize = false;
			this.TreeViewPictureBoxBtn.BackgroundImage = (Image)Resources.NormalBtn;
			this.TreeViewPictureBoxBtn.Font = new Font(MessageTable.StringTable.ZZjUuhaX4(20418), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.TreeViewPictureBoxBtn.Images = null;
			this.TreeViewPictureBoxBtn.Location = new Point(14, 11);
			this.TreeViewPictureBoxBtn.Name = MessageTable.StringTable.ZZjUuhaX4(20426);
			this.TreeViewPictureBoxBtn.Size = new Size(10, 10);
			this.TreeViewPictureBoxBtn.SizeMode = PictureBoxSizeMode.Normal;
			this.lbl.AutoSize = true;
			this.lbl.DesignModeCanResize = false;
			this.lbl.Font = new Font(MessageTable.StringTable.ZZjUuhaX4(20472), 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			this.lbl.ForeColor = Color.FromArgb(51, 51, 51);
			this.lbl.Location = new Point(39, 5);
			this.lbl.Name = MessageTable.StringTable.ZZjUuhaX4(20484);
			this.lbl.Size = new Size(99, 24);
			this.lbl.Cursor = Cursors.Hand;
			this.lbl.Text = MessageTable.StringTable.ZZjUuhaX4(20494);
			this.DownLinePBox.AutoSize = false;
			this.DownLinePBox.BackgroundImage = (Image)Resources.VerticalLine;
			this.DownLinePBox.Font = new Font(MessageTable.StringTable.ZZjUuhaX4(20512), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.DownLinePBox.Images = null;
			this.DownLinePBox.Location = new Point(19, 21);
			this.DownLinePBox.Name = MessageTable.StringTable.ZZjUuhaX4(20520);
			this.DownLinePBox.Size = new Size(1, 10);
			this.DownLinePBox.SizeMode = PictureBoxSizeMode.Normal;
			this.UpLinePBox.AutoSize = false;
			this.UpLinePBox.BackgroundImage = (Image)Resources.VerticalLine;
			this.UpLinePBox.Font = new Font(MessageTable.StringTable.ZZjUuhaX4(20548), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.UpLinePBox.Images = null;
			this.UpLinePBox.Location = new Point(19, 0);
			this.UpLinePBox.Name = MessageTable.StringTable.ZZjUuhaX4(20556);
			this.UpLinePBox.Size = new Size(1, 12);
			this.UpLinePBox.SizeMode = PictureBoxSizeMode.Normal;
			this.BordenLbl.AutoSize = true;
			this.BordenLbl.BackColor = Color.FromArgb(61, 146, 245);
			this.BordenLbl.DesignModeCanResize = false;
			this.BordenLbl.Font = new Font(MessageTable.StringTable.ZZjUuhaX4(20580), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.BordenLbl.Location = new Point(0, 0);
			this.BordenLbl.Name = MessageTable.StringTable.ZZjUuhaX4(20588);
			this.BordenLbl.Size = new Size(2, 30);
			DuiControlCollection controls = this.Controls;
			controls.Add(this.TreeViewPictureBoxBtn);
			controls.Add(this.lbl);
			controls.Add(this.DownLinePBox);
			controls.Add(this.UpLinePBox);
			controls.Add(this.BordenLbl);
			((DuiBaseControl)this).Size = new Size(180, 30);
			((DuiBaseControl)this).MouseClick += ZJBTViewNodePointTemplate_MouseClick;
			((DuiBaseControl)this).Load += ZJBTreeParentViewNodeTemplate_Load;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ZJBTViewNodePointTemplate_MouseClick(object sender, DuiMouseEventArgs e)
		{
			// The row's parent node is treated as the tree view itself, so the reset below starts
			// from the tree's top-level nodes.
			DSkinTreeView treeView = (DSkinTreeView)(sender as DSkinTreeViewNodeTemplate).Node.ParentNode;
			IEnumerator<DSkinTreeViewNode> enumerator = treeView.Nodes.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DSkinTreeViewNode current = enumerator.Current;
					InitTreeView(current);
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			((DuiBaseControl)BordenLbl).Visible = true;
			((DuiBaseControl)this).BackColor = Color.FromArgb(244, 248, 255);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitTreeView(DSkinTreeViewNode node)
		{
			// Nodes with children are only recursed into, so only leaf rows get reset.
			if (node.Nodes.Count > 0)
			{
				IEnumerator<DSkinTreeViewNode> enumerator2 = node.Nodes.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						DSkinTreeViewNode current2 = enumerator2.Current;
						InitTreeView(current2);
					}
				}
				finally
				{
					IDisposable disposable2 = enumerator2 as IDisposable;
					if (disposable2 != null)
					{
						disposable2.Dispose();
					}
				}
			}
			else
			{
				((DuiBaseControl)node.Item).Controls[0].BackColor = Color.White;
				// The first child control of the node's item is taken as that row's template
				// instance.
				DSkinTreeViewNodeTemplate dSkinTreeViewNodeTemplate = (DSkinTreeViewNodeTemplate)((DuiBaseControl)node.Item).Controls[0];
				IEnumerator<DuiBaseControl> enumerator = ((DuiBaseControl)dSkinTreeViewNodeTemplate).Controls.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						DuiBaseControl current = enumerator.Current;
						DuiLabel duiLabel = current as DuiLabel;
						// Only labels whose name equals this string are hidden, which clears the
						// highlight bar on rows built from this template.
						if (duiLabel != null && duiLabel.Name == MessageTable.StringTable.ZZjUuhaX4(20610))
						{
							((DuiBaseControl)duiLabel).Visible = false;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ZJBTreeParentViewNodeTemplate_Load(object sender, EventArgs e)
		{
			DSkinTreeViewNodeTemplate dSkinTreeViewNodeTemplate = sender as DSkinTreeViewNodeTemplate;
			DSkinTreeView treeView = (DSkinTreeView)dSkinTreeViewNodeTemplate.Node.ParentNode;
			((DuiBaseControl)lbl).Text = this.Node.Text;
			((DuiBaseControl)BordenLbl).Visible = false;
			// The match is by text, so every node sharing the first top-level node's text also
			// starts highlighted and loses its upper connector line.
			if (this.Node.Text == treeView.Nodes[0].Text)
			{
				((DuiBaseControl)UpLinePBox).Visible = false;
				((DuiBaseControl)BordenLbl).Visible = true;
				((DuiBaseControl)this).BackColor = Color.FromArgb(244, 248, 255);
			}
		}
	}
}
