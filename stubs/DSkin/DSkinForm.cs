// Stand-in for the DSkin UI skin library (DSkin.Forms): the skinned form is a plain Form; caption,
// shadow and border settings only keep their value.
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    public class DSkinForm : Form
    {
        /// <summary>Skinned forms are designed with a transparent BackColor.</summary>
        public DSkinForm()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color BorderColor { get; set; }
        public Color InnerBorderColor { get; set; }
        public bool CanResize { get; set; } = true;
        public Color CaptionColor { get; set; }
        public Font CaptionFont { get; set; }
        public int CaptionHeight { get; set; }
        public Point CaptionOffset { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public bool DoubleClickMaximized { get; set; }
        public bool DrawIcon { get; set; }
        public bool EnableAnimation { get; set; }
        public int Radius { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowWidth { get; set; }
        public bool ShowShadow { get; set; }
        public bool ShowSystemButtons { get; set; } = true;
        public Point SystemButtonsOffset { get; set; }

        /// <summary>The caption's close button (look only).</summary>
        public DuiBaseControl CloseBox { get; } = new DuiBaseControl();

        /// <summary>A form can't be see-through here: a transparent color is shown opaque.</summary>
        public override Color BackColor { get => base.BackColor; set => base.BackColor = Color.FromArgb(255, value); }
    }
}
