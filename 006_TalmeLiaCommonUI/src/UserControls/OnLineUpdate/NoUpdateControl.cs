/*
 * Shows a centered message above a fixed "no update" picture; the info constructor sets the text
 * and then recenters the label horizontally.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace TalmeLia.CommonUI.UserControls.OnLineUpdate
{
    /// <summary>
    /// 没有更新控件
    /// </summary>
    public partial class NoUpdateControl : DSkin.Controls.DSkinUserControl
    {
        public NoUpdateControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 构造函数 传入info信息
        /// </summary>
        /// <param name="info">信息</param>
        public NoUpdateControl(string info)
        {
            InitializeComponent();
            lblInfo.Text = info;

            // X = half the control width minus half the label width, taken after the text is set.
            // With the designer sizes (1720 and 2) that is 860 - 1 = 859, and Y stays at 439.
            int X = this.Width / 2 - lblInfo.Width / 2;
            int Y = lblInfo.Location.Y;
            lblInfo.Location = new System.Drawing.Point(X, Y);
        }
    }
}
