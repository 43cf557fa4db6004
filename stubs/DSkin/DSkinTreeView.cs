// Stand-in for the DSkin UI skin library: a tree whose nodes are drawn by DirectUI templates.
// Each visible node is one row; the row's Item holds an instance of the node's Template type.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>A node's look: DirectUI items laid out in the node's row.</summary>
    public class DSkinTreeViewNodeTemplate : DuiBaseControl
    {
        /// <summary>True: the row is indented by the node's depth.</summary>
        public bool AutoOffset { get; set; } = true;
        public DSkinTreeViewNode Node { get; internal set; }
    }

    public class DSkinTreeViewNodeCollection : Collection<DSkinTreeViewNode>
    {
        private readonly object owner;

        internal DSkinTreeViewNodeCollection(object owner) { this.owner = owner; }

        protected override void InsertItem(int index, DSkinTreeViewNode item)
        {
            base.InsertItem(index, item);
            item.ParentNode = owner;
            item.Attach();
            Tree?.Relayout();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentNode = null;
            base.RemoveItem(index);
            Tree?.Relayout();
        }

        protected override void ClearItems()
        {
            foreach (var n in this) n.ParentNode = null;
            base.ClearItems();
            Tree?.Relayout();
        }

        private DSkinTreeView Tree => owner as DSkinTreeView ?? (owner as DSkinTreeViewNode)?.TreeView;
    }

    public class DSkinTreeViewNode
    {
        private Type template;

        public DSkinTreeViewNode()
        {
            Nodes = new DSkinTreeViewNodeCollection(this);
        }

        public DSkinTreeViewNode(string text, Type template) : this()
        {
            Text = text;
            Template = template;
        }

        public string Text { get; set; } = "";
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public DSkinTreeViewNodeCollection Nodes { get; }
        public bool IsExpanded { get; private set; }

        /// <summary>The row item; its first control is the template instance.</summary>
        public DuiBaseControl Item { get; } = new DuiBaseControl();
        public DuiBaseControl DirectUI => Item;
        public DuiBaseControl Control => Item;

        /// <summary>The parent node, or the tree itself for a top-level node.</summary>
        public object ParentNode { get; internal set; }

        public DSkinTreeView TreeView => ParentNode as DSkinTreeView ?? (ParentNode as DSkinTreeViewNode)?.TreeView;

        public int Level => ParentNode is DSkinTreeViewNode p ? p.Level + 1 : 0;

        /// <summary>Type of the DSkinTreeViewNodeTemplate that draws this node.</summary>
        public Type Template
        {
            get => template;
            set { template = value; Item.Controls.Clear(); Attach(); TreeView?.Relayout(); }
        }

        /// <summary>Raised when the node's row is clicked (sender is the node).</summary>
        public event EventHandler<DuiMouseEventArgs> MouseClick;

        public void Expand() { IsExpanded = true; TreeView?.Relayout(); }
        public void Collapse() { IsExpanded = false; TreeView?.Relayout(); }
        public void Open() => Expand();
        public void Close() => Collapse();

        internal void RaiseMouseClick(DuiMouseEventArgs e) => MouseClick?.Invoke(this, e);

        /// <summary>Once the node is in a tree, builds its template (raising its Load) and its children's.</summary>
        internal void Attach()
        {
            var tree = TreeView;
            if (tree == null) return;
            Item.HostControl = tree;
            if (template != null && Item.Controls.Count == 0)
            {
                var tpl = (DSkinTreeViewNodeTemplate)Activator.CreateInstance(template);
                tpl.Node = this;
                Item.Size = tpl.Size;
                Item.Controls.Add(tpl);
                tpl.RaiseLoad();
            }
            foreach (var child in Nodes) child.Attach();
        }
    }

    /// <summary>Scrollable list of the expanded nodes; clicks go to the items under the mouse.</summary>
    public class DSkinTreeView : ScrollableControl, System.ComponentModel.ISupportInitialize
    {
        private const int Indent = 16;

        public void BeginInit() { }
        public void EndInit() { }
        private readonly ToolTip tip = new ToolTip();
        private DuiBaseControl hover;

        public DSkinTreeView()
        {
            Nodes = new DSkinTreeViewNodeCollection(this);
            AutoScroll = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public DSkinTreeViewNodeCollection Nodes { get; }
        public Image Image { get; set; }
        public Color ItemBackColorHover { get; set; }
        public Color ItemBorderColorHover { get; set; }
        public Color ItemSelectedBackColor { get; set; }
        public Color ItemSelectedBorderColor { get; set; }

        /// <summary>Places the rows of all visible nodes one below the other.</summary>
        internal void Relayout()
        {
            int y = 0;
            foreach (var n in Nodes) y = Place(n, y);
            AutoScrollMinSize = new Size(0, y);
            Invalidate();
        }

        private int Place(DSkinTreeViewNode node, int y)
        {
            var tpl = node.Item.Controls.Count > 0 ? node.Item.Controls[0] as DSkinTreeViewNodeTemplate : null;
            int x = tpl == null || tpl.AutoOffset ? node.Level * Indent : 0;
            int h = tpl != null ? tpl.Height : Math.Max(Font.Height + 6, 24);
            node.Item.Location = new Point(0, y);
            node.Item.Size = new Size(Math.Max(ClientSize.Width, (tpl != null ? tpl.Width : 0) + x), h);
            if (tpl != null) tpl.Location = new Point(x, 0);
            node.Item.Visible = true;
            y += h;
            foreach (var child in node.Nodes)
            {
                if (node.IsExpanded) y = Place(child, y);
                else HideNode(child);
            }
            return y;
        }

        private static void HideNode(DSkinTreeViewNode node)
        {
            node.Item.Visible = false;
            foreach (var child in node.Nodes) HideNode(child);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (var n in Nodes) PaintNode(e.Graphics, n);
        }

        private void PaintNode(Graphics g, DSkinTreeViewNode node)
        {
            if (!node.Item.Visible) return;
            node.Item.Render(g);
            if (node.Item.Controls.Count == 0)
                TextRenderer.DrawText(g, node.Text, Font, new Rectangle(node.Item.Left + node.Level * Indent + 4, node.Item.Top, node.Item.Width, node.Item.Height),
                    ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsTranslateTransform);
            foreach (var child in node.Nodes) PaintNode(g, child);
        }

        private DSkinTreeViewNode NodeAt(Point p, out DuiBaseControl hit)
        {
            hit = null;
            var q = new Point(p.X - AutoScrollPosition.X, p.Y - AutoScrollPosition.Y);
            foreach (var n in Nodes)
            {
                var found = Find(n, q, ref hit);
                if (found != null) return found;
            }
            return null;
        }

        private static DSkinTreeViewNode Find(DSkinTreeViewNode node, Point q, ref DuiBaseControl hit)
        {
            if (!node.Item.Visible) return null;
            hit = node.Item.HitTest(q);
            if (hit != null) return node;
            foreach (var child in node.Nodes)
            {
                var found = Find(child, q, ref hit);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The item under the mouse gets MouseClick, then each item holding it, then the node.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var node = NodeAt(e.Location, out var hit);
            if (node == null) return;
            var args = new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Control = hit, rowName = node.Text };
            for (var c = hit; c != null; c = c.Parent) c.RaiseMouseClick(args);
            node.RaiseMouseClick(args);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            NodeAt(e.Location, out var hit);
            if (hit == hover) return;
            hover?.RaiseMouseLeave();
            hover = hit;
            hover?.RaiseMouseEnter();
            Cursor cursor = null;
            string text = null;
            for (var c = hit; c != null; c = c.Parent)
            {
                cursor = cursor ?? c.Cursor;
                text = text ?? (string.IsNullOrEmpty(c.ToolTip) ? null : c.ToolTip);
            }
            Cursor = cursor ?? Cursors.Default;
            tip.SetToolTip(this, text);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover?.RaiseMouseLeave();
            hover = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
