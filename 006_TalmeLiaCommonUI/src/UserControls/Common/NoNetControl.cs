using System;
using System.Windows.Forms;

namespace TalmeLia.CommonUI.UserControls.Common
{
    public partial class NoNetControl : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 宽度
        /// </summary>
        private int pWidth;
        /// <summary>
        /// 高度
        /// </summary>
        private int pHeight;
        /// <summary>
        /// With this constructor pWidth and pHeight stay 0, so centring uses the control's
        /// current size.
        /// </summary>
        public NoNetControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 自定义显示未联网的控件
        /// </summary>
        /// <param name="width">父级容器宽度</param>
        /// <param name="height">父级容器高度</param>
        public NoNetControl(int width, int height)
        {
            InitializeComponent();
            this.pWidth = width;
            this.pHeight = height;
        }
        /// <summary>
        /// 重绘位置
        /// </summary>
        private void SetLoctaion()
        {
            // Uses the size given at construction, or the current one when none was given; e.g. 778x512 with the
            // 583x396 panel gives (98, 58).
            int w = pWidth > 0 ? pWidth : this.Width;
            int h = pHeight > 0 ? pHeight : this.Height;
            this.panelMiddle.Location = new System.Drawing.Point(w/2-this.panelMiddle.Width/2, h/2-this.panelMiddle.Height/2);
        }
        private void NoResultControl_Load(object sender, EventArgs e)
        {
            SetLoctaion();

        }

        private void picNoResut_SizeChanged(object sender, EventArgs e)
        {
            SetLoctaion();
        }
    }
}
