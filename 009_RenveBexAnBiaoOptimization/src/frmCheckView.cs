/*
 * Shows the errors found for one check type. The constructor styles the grid and stores the type,
 * caption and requirement text. On Load, the form sets its caption and requirement label, opens
 * the database at the path from Common().GetNewDBPath(), and fetches that type's errors with
 * DBOperate.GetErrorInfo. It then hands them to BindGrid, which builds columns, binds rows and
 * sets a tooltip on each cell. Any exception during loading is logged and shown as a warning
 * instead of propagating, and left-clicking the close label closes the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.AnBiaoBizlogic;

namespace RenveBex.AnBiaoOptimization
{
    public partial class frmCheckView : DSkinForm
    {
        /// <summary>
        /// Only read in the Load handler: checkType selects which errors GetErrorInfo returns,
        /// checkName becomes the caption, and checkRequirement follows the label prefix.
        /// </summary>
        private string checkType;
        private string checkName;
        private string checkRequirement;
        public frmCheckView(string type, string name,string remark)
        {
            // Must run before SetGridStyle, which dereferences gridErrorList and its scrollbars
            // created here.
            InitializeComponent();
            SetGridStyle();
            checkType = type;
            checkName = name;
            checkRequirement = remark;
        }

        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            this.gridErrorList.InnerListBox.InnerScrollBar.Fillet = true;
            this.gridErrorList.InnerListBox.InnerScrollBar.ShowArrow = false;
            this.gridErrorList.InnerListBox.InnerScrollBar.BackColor = Color.Transparent;
            this.gridErrorList.InnerListBox.InnerScrollBar.Width = 8;
            this.gridErrorList.InnerListBox.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(232, 232, 236);
            this.gridErrorList.InnerListBox.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(72, 137, 254);
            this.gridErrorList.InnerListBox.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(72, 137, 254);
            this.gridErrorList.HScrollBar.BackColor = Color.Transparent;
            this.gridErrorList.HScrollBar.ShowArrow = true;
            this.gridErrorList.HScrollBar.Height = 8;
            this.gridErrorList.HScrollBar.ScrollBarNormalColor = Color.FromArgb(232, 232, 236);
            this.gridErrorList.HScrollBar.ScrollBarHoverColor = Color.FromArgb(72, 137, 254);
            this.gridErrorList.HScrollBar.ScrollBarPressColor = Color.FromArgb(72, 137, 254);
            // A single-colour brush is shared by the normal, hover and press header states, so
            // column headers look the same whatever the mouse does.
            DSkinLinearGradientBrush backColorBrush = new DSkinLinearGradientBrush();
            backColorBrush.Colors.Add(new BlendColor() { Color = Color.FromArgb(244, 248, 255) });
            this.gridErrorList.ColumnHeaderBrush = backColorBrush;
            this.gridErrorList.ColumnHeaderHoverBrush = backColorBrush;
            this.gridErrorList.ColumnHeaderPressBrush = backColorBrush;
        }

        /// <summary>
        /// 窗体加载绑定数据
        /// </summary>
        private void frmCheckView_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = checkName;
                lblRequirement.Text = "检查要求：" + checkRequirement;
                // A fresh DBOperate is built on every load from the path Common returns at that
                // moment.
                string dbPath = new Common().GetNewDBPath();
                DBOperate helper = new DBOperate(dbPath);
                var listError = helper.GetErrorInfo(checkType);
                BindGrid(listError);
            }
            catch (Exception ex)
            {
                // The message and stack trace go to the log file, then a modal warning owned by
                // this form is shown; the grid is left unbound.
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("gridViewError_Load" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageForm message = new MessageForm("出现异常，请截图后联系模块提供方！", MessageForm.eMessageType.Warning);
                message.ShowDialog(this);
            }
        }


        private void BindGrid(List<CheckPointError> listError)
        {
            // Clearing first keeps columns from doubling if BindGrid runs again. Widths are
            // fractions of the grid width: at the designer width of 900 they come to 90, 90, 90,
            // 180, 180 and 252, totalling 882 px. Each column reads the CheckPointError member
            // named in its DataPropertyName.
            this.gridErrorList.Columns.Clear();
            this.gridErrorList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "序号",
                Width = Convert.ToInt32(this.gridErrorList.Width * 0.1),
                DataPropertyName = "num"
            });
            this.gridErrorList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "模块",
                Width = Convert.ToInt32(this.gridErrorList.Width * 0.1),
                DataPropertyName = "cpCode"
            });
            this.gridErrorList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "卷宗号",
                Width = Convert.ToInt32(this.gridErrorList.Width * 0.1),
                DataPropertyName = "juanzonghao"
            });
            this.gridErrorList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "文件编号",
                Width = Convert.ToInt32(this.gridErrorList.Width * 0.2),
                DataPropertyName = "filenum"
            });
            this.gridErrorList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "文件题名",
                Width = Convert.ToInt32(this.gridErrorList.Width * 0.2),
                DataPropertyName = "cptarget"
            });
            this.gridErrorList.Columns.Add(new DSkinGridListColumn()
            {
                Name = "问题描述",
                Width = Convert.ToInt32(this.gridErrorList.Width * 0.28),
                DataPropertyName = "erroInfo"
            });
            this.gridErrorList.DataSource = listError;
            // Rows exist only after DataSource is set, so tooltips are added in a second pass over
            // the bound rows.
            foreach (DSkinGridListRow row in this.gridErrorList.Rows)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    // Null values are skipped so ToString is never called on null, and those cells
                    // get no tooltip.
                    if (row.Cells[i].Value != null)
                    {
                        row.Cells[i].CellControl.ToolTip = row.Cells[i].Value.ToString();
                    }
                }
            }
        }

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Right and middle clicks are ignored; only the left button closes the dialog.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            this.Close();
        }
    }
}
