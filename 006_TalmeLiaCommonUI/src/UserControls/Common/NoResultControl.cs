/*
 * Shows a "no results" picture and caption, and on Load centres both within the container given to
 * the constructor, using that container's size rather than this control's.
 */
using System;
using System.Windows.Forms;

namespace TalmeLia.CommonUI.UserControls.Common
{
    public partial class NoResultControl : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 父级控件
        /// </summary>
        private Control parent;
        public NoResultControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 自定义无数据页面
        /// </summary>
        /// <param name="info">显示透明提示</param>
        /// <param name="p">用于设置缺省内容显示的位置的容器</param>
        public NoResultControl(string info, Control p)
        {
            InitializeComponent();
            lblInfo.Text = info;
            parent = p;
        }
        /// <summary>
        /// 重绘位置
        /// </summary>
        private void SetLoctaion()
        {
            // With the parameterless constructor there is no container, so the designer positions
            // are kept.
            if (parent == null)
            {
                return;
            }
            // Centred, then raised 30 px; e.g. a 534x336 container and 156x102 picture give (189,
            // 87).
            this.picNoResut.Location = new System.Drawing.Point(parent.Width / 2 - this.picNoResut.Width / 2, parent.Height / 2 - this.picNoResut.Height / 2 - 30);

            // Centred horizontally, 15 px below the picture: Y = 87 + 102 + 15 = 204.
            this.lblInfo.Location = new System.Drawing.Point(parent.Width / 2 - this.lblInfo.Width / 2, this.picNoResut.Location.Y + this.picNoResut.Height + 15);
        }

        private void NoResultControl_Load(object sender, EventArgs e)
        {
            // Runs only at Load, so later container resizes do not re-centre.
            SetLoctaion();
        }
    }
}
