// Stand-in for the DSkin UI skin library (DSkin.DirectUI): lightweight items drawn by the DSkin
// control that hosts them (tree node templates, grid cells, header items).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public enum TextEffects { None, Glow, Shadow, Border }

    /// <summary>Border widths and colors of a control; AllColor/AllWidth set all four sides.</summary>
    public class Borders
    {
        public Color LeftColor { get; set; } = Color.Transparent;
        public Color TopColor { get; set; } = Color.Transparent;
        public Color RightColor { get; set; } = Color.Transparent;
        public Color BottomColor { get; set; } = Color.Transparent;
        public int LeftWidth { get; set; } = 1;
        public int TopWidth { get; set; } = 1;
        public int RightWidth { get; set; } = 1;
        public int BottomWidth { get; set; } = 1;
        public Color AllColor { get => LeftColor; set { LeftColor = TopColor = RightColor = BottomColor = value; } }
        public int AllWidth { get => LeftWidth; set { LeftWidth = TopWidth = RightWidth = BottomWidth = value; } }

        internal void Draw(Graphics g, Rectangle r)
        {
            Line(g, LeftColor, LeftWidth, r.Left, r.Top, r.Left, r.Bottom - 1);
            Line(g, TopColor, TopWidth, r.Left, r.Top, r.Right - 1, r.Top);
            Line(g, RightColor, RightWidth, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            Line(g, BottomColor, BottomWidth, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
        }

        static void Line(Graphics g, Color c, int w, int x1, int y1, int x2, int y2)
        {
            if (w <= 0 || c.A == 0) return;
            using (var p = new Pen(c, w)) g.DrawLine(p, x1, y1, x2, y2);
        }
    }

    /// <summary>Rounded border settings of a control's background (cosmetic).</summary>
    public class DuiBackgroundRender
    {
        public Color BorderColor { get; set; }
        public int Radius { get; set; }
        public bool RenderBorders { get; set; }
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }

        /// <summary>The item that was clicked.</summary>
        public DuiBaseControl Control { get; set; }

        /// <summary>Text of the tree node or grid row the click fell on.</summary>
        public string rowName { get; set; }
    }

    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly DuiBaseControl owner;

        public DuiControlCollection(DuiBaseControl owner) { this.owner = owner; }

        public void AddRange(DuiBaseControl[] items) { foreach (var c in items) Add(c); }

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (var c in this) c.Parent = null;
            base.ClearItems();
            owner.Invalidate();
        }
    }

    /// <summary>
    /// Base of the lightweight items: stores position, size, text and colors, paints itself and its
    /// children into the host control, and raises the mouse events the host passes on.
    /// </summary>
    public class DuiBaseControl : Component
    {
        private string text = "";
        private Point location;
        private Size size = new Size(100, 23);
        private Color backColor = Color.Transparent;
        private Color foreColor = Color.Black;
        private bool visible = true;
        private Image backgroundImage;
        private Font font;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(this);
        }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; } = true;
        public Cursor Cursor { get; set; }
        public Padding Margin { get; set; }
        public bool BitmapCache { get; set; }
        public bool DesignModeCanResize { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; } = ImageLayout.Tile;
        public Borders Borders { get; } = new Borders();
        public DuiControlCollection Controls { get; }
        public DuiBaseControl Parent { get; internal set; }

        /// <summary>The WinForms control that draws this item (set on the root item).</summary>
        public Control HostControl { get => host ?? Parent?.HostControl; internal set => host = value; }
        private Control host;

        public virtual bool AutoSize { get; set; }

        public virtual string Text
        {
            get => text;
            set { text = value ?? ""; OnTextChanged(); Invalidate(); }
        }

        public Point Location { get => location; set { location = value; Invalidate(); } }
        public Size Size { get => size; set { size = value; Invalidate(); } }
        public int Left { get => location.X; set => Location = new Point(value, location.Y); }
        public int Top { get => location.Y; set => Location = new Point(location.X, value); }
        public int Width { get => size.Width; set => Size = new Size(value, size.Height); }
        public int Height { get => size.Height; set => Size = new Size(size.Width, value); }
        public Rectangle Bounds => new Rectangle(location, size);
        public Color BackColor { get => backColor; set { backColor = value; Invalidate(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Invalidate(); } }
        public Font Font { get => font ?? Parent?.Font ?? Control.DefaultFont; set { font = value; OnTextChanged(); Invalidate(); } }
        public bool Visible { get => visible; set { visible = value; Invalidate(); } }
        public Image BackgroundImage { get => backgroundImage; set { backgroundImage = value; Invalidate(); } }

        public event EventHandler<DuiMouseEventArgs> MouseClick;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler Load;

        public void Invalidate() => HostControl?.Invalidate();

        protected virtual void OnTextChanged() { }

        internal void RaiseLoad() => Load?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseClick(DuiMouseEventArgs e) => MouseClick?.Invoke(this, e);
        internal void RaiseMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);

        /// <summary>Paints this item (in its own coordinates) then its children.</summary>
        internal void Render(Graphics g)
        {
            if (!visible) return;
            var state = g.Save();
            g.TranslateTransform(location.X, location.Y);
            g.SetClip(new Rectangle(Point.Empty, size), CombineMode.Intersect);
            OnPaint(g, new Rectangle(Point.Empty, size));
            foreach (var c in Controls) c.Render(g);
            g.Restore(state);
        }

        protected virtual void OnPaint(Graphics g, Rectangle r)
        {
            if (backColor.A > 0)
                using (var b = new SolidBrush(backColor)) g.FillRectangle(b, r);
            if (backgroundImage != null)
            {
                if (BackgroundImageLayout == ImageLayout.Tile)
                    using (var tb = new TextureBrush(backgroundImage)) g.FillRectangle(tb, r);
                else
                    g.DrawImage(backgroundImage, r);
            }
            Borders.Draw(g, r);
        }

        /// <summary>Deepest visible item under p (p in the parent's coordinates), or null.</summary>
        internal DuiBaseControl HitTest(Point p)
        {
            if (!visible || !Bounds.Contains(p)) return null;
            var local = new Point(p.X - location.X, p.Y - location.Y);
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                var hit = Controls[i].HitTest(local);
                if (hit != null) return hit;
            }
            return this;
        }

        public override string ToString() => Text;
    }

    public class DuiLabel : DuiBaseControl
    {
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.TopLeft;
        public TextRenderingHint TextRenderMode { get; set; }
        public Color EffectColor { get; set; }

        public override bool AutoSize { get => base.AutoSize; set { base.AutoSize = value; OnTextChanged(); } }

        protected override void OnTextChanged()
        {
            if (AutoSize && Text.Length > 0)
                Size = TextRenderer.MeasureText(Text, Font);
        }

        protected override void OnPaint(Graphics g, Rectangle r)
        {
            base.OnPaint(g, r);
            TextRenderer.DrawText(g, Text, Font, r, ForeColor, DSkin.Controls.Util.Flags(TextAlign));
        }
    }

    public class DuiPictureBox : DuiBaseControl
    {
        private Image image;
        public Image Image { get => image; set { image = value; Invalidate(); } }
        public Image[] Images { get; set; }
        public PictureBoxSizeMode SizeMode { get; set; }

        protected override void OnPaint(Graphics g, Rectangle r)
        {
            base.OnPaint(g, r);
            if (image == null) return;
            if (SizeMode == PictureBoxSizeMode.StretchImage || SizeMode == PictureBoxSizeMode.Zoom) g.DrawImage(image, r);
            else if (SizeMode == PictureBoxSizeMode.CenterImage)
                g.DrawImage(image, (r.Width - image.Width) / 2, (r.Height - image.Height) / 2, image.Width, image.Height);
            else g.DrawImage(image, 0, 0, image.Width, image.Height);
        }
    }

    public class DuiButton : DuiBaseControl
    {
        public Color BaseColor { get; set; }
        public Color ButtonBorderColor { get; set; }
        public Color HoverColor { get; set; }
        public Color PressColor { get; set; }
        public bool IsPureColor { get; set; }
        public int Radius { get; set; }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;
        public TextRenderingHint TextRenderMode { get; set; }

        protected override void OnPaint(Graphics g, Rectangle r)
        {
            if (BaseColor.A > 0)
                using (var b = new SolidBrush(BaseColor)) g.FillRectangle(b, r);
            base.OnPaint(g, r);
            TextRenderer.DrawText(g, Text, Font, r, ForeColor, DSkin.Controls.Util.Flags(TextAlign));
        }
    }

    /// <summary>Scroll bar look settings (the hosting WinForms control scrolls by itself).</summary>
    public class DuiScrollBar : DuiBaseControl
    {
        public bool Fillet { get; set; }
        public Orientation Orientation { get; set; }
        public Padding ScrollBarPartitionWidth { get; set; }
        public int LargeChange { get; set; }
        public int SmallChange { get; set; }
        public int Maximum { get; set; }
        public bool ShowArrow { get; set; }
        public Color ScrollBarNormalColor { get; set; }
        public Color ScrollBarHoverColor { get; set; }
        public Color ScrollBarPressColor { get; set; }
        public Color ArrowNormalColor { get; set; }
        public Color ArrowHoverColor { get; set; }
        public Color ArrowPressColor { get; set; }
        public Color ThumbNormalColor { get; set; }
        public Color ThumbHoverColor { get; set; }
        public Color ThumbPressColor { get; set; }
    }
}
