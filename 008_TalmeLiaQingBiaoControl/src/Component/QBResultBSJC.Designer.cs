using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 最简界面：左侧检查项树，右侧结果页（文件校验、无需校验、清单信息、标书信息、暗标优化）
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BSJCLeftTabCtr = new DSkin.Controls.DSkinTabControl();
            this.BSJCLeftTabPage = new DSkin.Controls.DSkinTabPage();
            this.BSJCTreeVeiw = new DSkin.Controls.DSkinTreeView();
            this.BSJCRightTabCtr = new DSkin.Controls.DSkinTabControl();
            this.WJJYTabPage = new DSkin.Controls.DSkinTabPage();
            this.WJJYGridList = new DSkin.Controls.DSkinGridList();
            this.CorrectTabPage = new DSkin.Controls.DSkinTabPage();
            this.CorrectLbl = new DSkin.Controls.DSkinLabel();
            this.QDXXTabPage = new DSkin.Controls.DSkinTabPage();
            this.XMMCLbl = new DSkin.Controls.DSkinLabel();
            this.XMMCTextLbl = new DSkin.Controls.DSkinLabel();
            this.ZBDLLbl = new DSkin.Controls.DSkinLabel();
            this.ZBDLTextLbl = new DSkin.Controls.DSkinLabel();
            this.BDBMLbl = new DSkin.Controls.DSkinLabel();
            this.BDBMTextLbl = new DSkin.Controls.DSkinLabel();
            this.TBDWLbl = new DSkin.Controls.DSkinLabel();
            this.TBDWTextLbl = new DSkin.Controls.DSkinLabel();
            this.TBZJLbl = new DSkin.Controls.DSkinLabel();
            this.TBZJTextLbl = new DSkin.Controls.DSkinLabel();
            this.QDXXGridList = new DSkin.Controls.DSkinGridList();
            this.BSXXTabPage = new DSkin.Controls.DSkinTabPage();
            this.BSXMMCLbl = new DSkin.Controls.DSkinLabel();
            this.BSXMMCLblText = new DSkin.Controls.DSkinLabel();
            this.BSZBDLLbl = new DSkin.Controls.DSkinLabel();
            this.BSZBDLLblText = new DSkin.Controls.DSkinLabel();
            this.BSBDBMLbl = new DSkin.Controls.DSkinLabel();
            this.BSBDBMLblText = new DSkin.Controls.DSkinLabel();
            this.BSBDMCLbl = new DSkin.Controls.DSkinLabel();
            this.BSBDMCLblText = new DSkin.Controls.DSkinLabel();
            this.BSJSDWLbl = new DSkin.Controls.DSkinLabel();
            this.BSJSDWLblText = new DSkin.Controls.DSkinLabel();
            this.BSTBDWLbl = new DSkin.Controls.DSkinLabel();
            this.BSTBDWLblText = new DSkin.Controls.DSkinLabel();
            this.BSSCSJLbl = new DSkin.Controls.DSkinLabel();
            this.BSSCSJLblText = new DSkin.Controls.DSkinLabel();
            this.BSJQTZMLbl = new DSkin.Controls.DSkinLabel();
            this.BSJQTZMLblText = new DSkin.Controls.DSkinLabel();
            this.BSWYBSFLbl = new DSkin.Controls.DSkinLabel();
            this.BSWYBSFLblText = new DSkin.Controls.DSkinLabel();
            this.ABYHTabPage = new DSkin.Controls.DSkinTabPage();
            this.BSJCRightPBox = new DSkin.Controls.DSkinPictureBox();
            this.WJXYGradientBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.panTopBase = new DSkin.Controls.DSkinPanel();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.lblCheckInfo = new System.Windows.Forms.Label();
            this.lblFinish = new System.Windows.Forms.Label();
            this.panMiddleBase = new DSkin.Controls.DSkinPanel();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblRequirement = new DSkin.Controls.DSkinLabel();
            this.picRequirement = new DSkin.Controls.DSkinPictureBox();
            this.picSearch = new DSkin.Controls.DSkinPictureBox();
            this.picImport = new DSkin.Controls.DSkinPictureBox();
            this.lbCheckList = new DSkin.Controls.DSkinListBox();
            this.SuspendLayout();
            // 左侧：检查项树
            this.BSJCTreeVeiw.Dock = DockStyle.Fill;
            this.BSJCLeftTabPage.Controls.Add(this.BSJCTreeVeiw);
            this.BSJCLeftTabPage.Text = "检查项";
            this.BSJCLeftTabCtr.TabPages.Add(this.BSJCLeftTabPage);
            this.BSJCLeftTabCtr.Dock = DockStyle.Left;
            this.BSJCLeftTabCtr.Width = 280;
            // 顶部：检查情况与导出
            this.lblErrorCount.SetBounds(10, 8, 150, 20);
            this.lblCheckInfo.SetBounds(170, 8, 300, 20);
            this.lblFinish.SetBounds(480, 8, 150, 20);
            this.panTopBase.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblErrorCount, this.lblCheckInfo, this.lblFinish });
            this.panTopBase.Dock = DockStyle.Top;
            this.panTopBase.Height = 36;
            this.lblCount.SetBounds(10, 8, 150, 20);
            this.lblRequirement.SetBounds(170, 8, 200, 20);
            this.picRequirement.SetBounds(380, 6, 24, 24);
            this.picSearch.SetBounds(410, 6, 24, 24);
            this.picImport.SetBounds(440, 6, 24, 24);
            this.picImport.Cursor = Cursors.Hand;
            this.lbCheckList.SetBounds(10, 36, 600, 60);
            this.panMiddleBase.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblCount, this.lblRequirement, this.picRequirement, this.picSearch, this.picImport, this.lbCheckList });
            this.panMiddleBase.Dock = DockStyle.Top;
            this.panMiddleBase.Height = 100;
            // 右侧：结果页
            this.WJJYGridList.Dock = DockStyle.Fill;
            this.WJJYTabPage.Controls.Add(this.WJJYGridList);
            this.CorrectLbl.SetBounds(20, 40, 300, 24);
            this.CorrectTabPage.Controls.Add(this.CorrectLbl);
            AddLabelRows(this.QDXXTabPage, new System.Windows.Forms.Control[] { this.XMMCLbl, this.XMMCTextLbl, this.ZBDLLbl, this.ZBDLTextLbl, this.BDBMLbl, this.BDBMTextLbl, this.TBDWLbl, this.TBDWTextLbl, this.TBZJLbl, this.TBZJTextLbl });
            this.XMMCLbl.Text = "项目名称："; this.ZBDLLbl.Text = "招标代理："; this.BDBMLbl.Text = "标段编码："; this.TBDWLbl.Text = "投标单位："; this.TBZJLbl.Text = "投标总价：";
            this.QDXXGridList.SetBounds(9, 130, 600, 300);
            this.QDXXTabPage.Controls.Add(this.QDXXGridList);
            AddLabelRows(this.BSXXTabPage, new System.Windows.Forms.Control[] { this.BSXMMCLbl, this.BSXMMCLblText, this.BSZBDLLbl, this.BSZBDLLblText, this.BSBDBMLbl, this.BSBDBMLblText, this.BSBDMCLbl, this.BSBDMCLblText, this.BSJSDWLbl, this.BSJSDWLblText, this.BSTBDWLbl, this.BSTBDWLblText, this.BSSCSJLbl, this.BSSCSJLblText, this.BSJQTZMLbl, this.BSJQTZMLblText, this.BSWYBSFLbl, this.BSWYBSFLblText });
            this.BSXMMCLbl.Text = "项目名称："; this.BSZBDLLbl.Text = "招标代理："; this.BSBDBMLbl.Text = "标段编码："; this.BSBDMCLbl.Text = "标段名称："; this.BSJSDWLbl.Text = "建设单位："; this.BSTBDWLbl.Text = "投标单位："; this.BSSCSJLbl.Text = "上传时间："; this.BSJQTZMLbl.Text = "机器特征码："; this.BSWYBSFLbl.Text = "唯一标识符：";
            this.BSJCRightPBox.SetBounds(0, 0, 1, 1);
            this.BSJCRightTabCtr.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.WJJYTabPage, this.CorrectTabPage, this.QDXXTabPage, this.BSXXTabPage, this.ABYHTabPage });
            this.BSJCRightTabCtr.Dock = DockStyle.Fill;
            // QBResultBSJC
            this.Controls.Add(this.BSJCRightTabCtr);
            this.Controls.Add(this.BSJCRightPBox);
            this.Controls.Add(this.panMiddleBase);
            this.Controls.Add(this.panTopBase);
            this.Controls.Add(this.BSJCLeftTabCtr);
            this.Name = "QBResultBSJC";
            this.Size = new System.Drawing.Size(1000, 560);
            this.picImport.MouseClick += new MouseEventHandler(this.picImport_MouseClick);
            this.Load += new System.EventHandler(this.QBResultBSJC_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 标签两两一行（名称、值）
        /// </summary>
        private static void AddLabelRows(System.Windows.Forms.Control page, System.Windows.Forms.Control[] labels)
        {
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].SetBounds(i % 2 == 0 ? 10 : 120, 10 + (i / 2) * 24, i % 2 == 0 ? 110 : 480, 22);
                page.Controls.Add(labels[i]);
            }
        }

        #endregion
    }
}
