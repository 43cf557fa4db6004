// Stand-in for the DSkin UI skin library (DSkin.Controls): each control derives from the WinForms
// control it extends; look-only properties just keep their value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public enum ePageImagePosition { Left, Top, Right, Bottom }

    public enum GridLineShowModes { None, horizontalLine, verticalLine, both }

    internal static class Util
    {
        internal static TextFormatFlags Flags(ContentAlignment a)
        {
            var f = TextFormatFlags.WordBreak | TextFormatFlags.PreserveGraphicsTranslateTransform | TextFormatFlags.PreserveGraphicsClipping;
            if ((a & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0) f |= TextFormatFlags.HorizontalCenter;
            if ((a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) f |= TextFormatFlags.Right;
            if ((a & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0) f |= TextFormatFlags.VerticalCenter;
            if ((a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) f |= TextFormatFlags.Bottom;
            return f;
        }
    }

    public class BlendColor
    {
        public Color Color { get; set; }
        public float Position { get; set; }
    }

    public class DSkinBrush : Component
    {
    }

    public class DSkinLinearGradientBrush : DSkinBrush
    {
        public DSkin.Common.Collection<BlendColor> Colors { get; } = new DSkin.Common.Collection<BlendColor>();
        public WrapMode WrapMode { get; set; }
        public bool GammaCorrection { get; set; }
        public int Width { get; set; }
    }

    public class DSkinPen : Component
    {
        public DSkinPen() { }
        public DSkinPen(IContainer container) { container.Add(this); }
        public Color Color { get; set; }
        public float[] CompoundArray { get; set; }
        public float[] DashPattern { get; set; }
        public DashStyle DashStyle { get; set; }
        public LineCap EndCap { get; set; }
        public LineCap StartCap { get; set; }
        public float Width { get; set; } = 1;
    }

    public class DSkinToolTip : ToolTip
    {
        public DSkinToolTip() { }
        public DSkinToolTip(IContainer container) : base(container) { }
        public Color Border { get; set; }
        public double Opacity { get; set; } = 1;
        public Color TipFore { get; set; }
        public Font TitleFont { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
    }

    /// <summary>A plain box drawing its borders.</summary>
    public class DSkinBaseControl : Control
    {
        public DSkinBaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        public Borders Borders { get; } = new Borders();
        public DuiBackgroundRender DuiBackgroundRender { get; } = new DuiBackgroundRender();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Draw(e.Graphics, ClientRectangle);
        }
    }

    public class DSkinLabel : Label
    {
        /// <summary>
        /// Sizes itself to its text by default, like DSkin's label (designer code sets AutoSize = false
        /// where it must not); a label with no text keeps its size (separator lines).
        /// </summary>
        private bool fitText = true;

        public Borders Borders { get; } = new Borders();

        public new bool AutoSize { get => fitText; set { fitText = value; Fit(); } }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Fit(); }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Fit(); }

        private void Fit()
        {
            if (fitText && Text.Length > 0)
                Size = base.GetPreferredSize(Size.Empty);
        }
    }

    /// <summary>Shows its HTML text as plain text (tags removed, entities decoded).</summary>
    public class DSkinHtmlLabel : Label
    {
        public string BaseStylesheet { get; set; }

        private string Plain => WebUtility.HtmlDecode(Regex.Replace(
            Regex.Replace(Text ?? "", @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));

        public override Size GetPreferredSize(Size proposedSize) => TextRenderer.MeasureText(Plain, Font) + Padding.Size;

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Plain, Font, ClientRectangle, ForeColor, Util.Flags(TextAlign));
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }

    public class DSkinButton : Button
    {
        private Color baseColor;
        private Image normalImage;

        public bool AdaptImage { get; set; }
        public Borders Borders { get; } = new Borders();
        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public Color HoverColor { get; set; }
        public Image HoverImage { get; set; }
        public bool IsPureColor { get; set; }
        public Color PressColor { get; set; }
        public Image PressedImage { get; set; }
        public int Radius { get; set; }
        public bool ShowButtonBorder { get; set; }
        public int TextPadding { get; set; }

        /// <summary>Face color; also used as BackColor so the text stays readable.</summary>
        public Color BaseColor
        {
            get => baseColor;
            set { baseColor = value; if (value.A > 0) BackColor = value; }
        }

        /// <summary>Face image, shown stretched as the background.</summary>
        public Image NormalImage
        {
            get => normalImage;
            set { normalImage = value; if (value != null) { BackgroundImage = value; BackgroundImageLayout = ImageLayout.Stretch; } }
        }
    }

    public class DSkinPictureBox : PictureBox
    {
        public Image[] Images { get; set; }
    }

    public class DSkinTextBox : TextBox
    {
        public Color BorderColor { get; set; }
    }

    public class DSkinPanel : Panel
    {
        public Borders Borders { get; } = new Borders();
        public Image RightBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Draw(e.Graphics, ClientRectangle);
        }
    }

    public class DSkinNewPanel : DSkinPanel
    {
    }

    public class DSkinUserControl : UserControl
    {
        public Borders Borders { get; } = new Borders();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Borders.Draw(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>Combo box whose items are DirectUI labels; the list shows their Text.</summary>
    public class DSkinComboBox : ComboBox
    {
        public ContentAlignment TextAlign { get; set; }
        public DialogResult DialogResult { get; set; }
        public new DuiBaseControl SelectedItem => base.SelectedItem as DuiBaseControl;
    }

    public class DSkinListBox : ListBox
    {
        public int ScrollBarWidth { get; set; }
        public double Value { get; set; }
    }

    public class DSkinProgressBar : ProgressBar
    {
        public Color[] ForeColors { get; set; }
        public float ForeColorsAngle { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public TextEffects TextEffect { get; set; }
        public DuiBackgroundRender DuiBackgroundRender { get; } = new DuiBackgroundRender();
    }

    public class DSkinTabControl : TabControl
    {
        public Size ButtonSize { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public bool BitmapCache { get; set; }
        public Color[] NormalBackColors { get; set; }
        public Color[] HoverBackColors { get; set; }
        public Color[] SelectedBackColors { get; set; }
        public Image ItemBackgroundImage { get; set; }
        public Image ItemBackgroundImageHover { get; set; }
        public Image ItemBackgroundImageSelected { get; set; }
        public Color UpdownBtnBackColor { get; set; }
        public Color UpdownBtnBorderColor { get; set; }
        public Color UpdownBtnArrowNormalColor { get; set; }
        public Color UpdownBtnArrowPressColor { get; set; }

        /// <summary>The area the pages are shown in.</summary>
        public Rectangle GetTabRectangle() => DisplayRectangle;

        /// <summary>
        /// TabPages enumerate a copy, as on .NET: callers remove pages inside foreach (Mono's live
        /// enumerator would skip every other page).
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance() => new PageCollection(this);

        private class PageCollection : TabControl.ControlCollection
        {
            public PageCollection(TabControl owner) : base(owner) { }

            public override System.Collections.IEnumerator GetEnumerator()
            {
                Control[] copy = new Control[Count];
                CopyTo(copy, 0);
                return copy.GetEnumerator();
            }
        }
    }

    public class DSkinTabPage : TabPage
    {
        public DSkinTabPage() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        public Image TabItemImage { get; set; }
    }
}
