using System;
using System.Drawing;
using DSkin.DirectUI;

namespace RenveBex.AnBiaoOptimization.CheckControl
{
    /// <summary>
    /// 暗标检查点：检查结果列表中的一行（名称、检查要求、检查结果、查看）
    /// </summary>
    public class CheckPoint : DuiBaseControl
    {
        private DuiLabel lblName = new DuiLabel();
        private DuiLabel lblRequirement = new DuiLabel();
        private DuiLabel lblResult = new DuiLabel();
        private DuiLabel lblView = new DuiLabel();

        /// <summary>检查点类别（js_checkpoint_error.cptype）</summary>
        public string CheckType { get; private set; }
        public string CheckName { get; private set; }
        public string Requirement { get; private set; }
        /// <summary>检查未通过</summary>
        public bool HasError { get; private set; }

        public CheckPoint(string type, string name, string requirement, bool hasError)
        {
            CheckType = type;
            CheckName = name;
            Requirement = requirement;
            HasError = hasError;
            Height = 40;
            lblName.Text = name;
            lblRequirement.Text = requirement;
            lblResult.Text = hasError ? "未通过" : "通过";
            lblResult.ForeColor = hasError ? Color.Red : Color.FromArgb(0, 160, 60);
            lblView.Text = hasError ? "查看" : "";
            lblView.ForeColor = Color.FromArgb(61, 146, 245);
            lblView.MouseClick += (s, e) => ShowErrors();
            foreach (DuiLabel lbl in new[] { lblName, lblRequirement, lblResult, lblView })
            {
                lbl.TextAlign = ContentAlignment.MiddleLeft;
                Controls.Add(lbl);
            }
            Text = name + "    " + lblResult.Text;
        }

        /// <summary>
        /// 按当前宽度重新排列各列：名称 0.25、检查要求 0.45、结果 0.15、查看 0.15
        /// </summary>
        public void ResetColumn()
        {
            int width = HostControl != null ? HostControl.ClientSize.Width : Width;
            Width = width;
            int left = Place(lblName, 0, Convert.ToInt32(width * 0.25));
            left = Place(lblRequirement, left, Convert.ToInt32(width * 0.45));
            left = Place(lblResult, left, Convert.ToInt32(width * 0.15));
            Place(lblView, left, width - left);
        }

        private int Place(DuiLabel lbl, int left, int width)
        {
            lbl.Location = new Point(left, 0);
            lbl.Size = new Size(width, Height);
            return left + width;
        }

        /// <summary>
        /// 未通过的检查点打开错误明细
        /// </summary>
        public void ShowErrors()
        {
            if (!HasError)
            {
                return;
            }
            frmCheckView view = new frmCheckView(CheckType, CheckName, Requirement);
            view.ShowDialog();
        }
    }
}
