/*
 * Builds a result view for document checks and a hand-off to the blind-bid check. On load it
 * styles the WJJY grid header and sets up the QDXX grid columns. It then fills the tree with an
 * unpacking-result node and a second node whose child depends on resultFrom, and attaches click
 * handlers to child nodes according to their parent's text. ChangeABYHResult reads the bid code,
 * check type and folder from ProjectContext.Current. It embeds a checkResult form in panelABYH and
 * switches the right-hand tab. formHelper, set in the constructor, is shared by column building
 * and tab switching.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using TalmeLia.QingBiao.Control.Template;
using RenveBex.AnBiaoOptimization.CheckControl;
using System;
using System.Collections.Generic;
using System.IO;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJCNew : QBResultBSJC
    {
        // 与 QBResultBSJC 共用的字段、控件和方法由基类提供（QBResultBSJCNew 是它的新版）
        private DSkinPanel panelABYH;

        /// <summary>
        /// 构造
        /// </summary>
        public QBResultBSJCNew()
        {
            // These helpers are created before InitializeComponent, so they already exist when the
            // Load handler calls getQDXXGridColumn.
            TableDic = new Dictionary<string, string>();
            formHelper = new DskinFormHelper();
            formControlShow = new Alvorio.QB.QingBiaoCommon.FormControlShow();
            InitializeComponent();
        }

        private void QBResultBSJCNew_Load(object sender, EventArgs e)
        {
            new Aspose.Words.License();
            WJJYGridList.DisplayHeader.Height = 10;
            WJJYGridList.DisplayHeader.HoverForeColor = System.Drawing.Color.FromArgb(22, 159, 244);
            // Fore and back colours are set equal, so any header text blends into the 10-pixel
            // coloured strip.
            WJJYGridList.DisplayHeader.HeaderForeColor = WJJYGridList.DisplayHeader.BackColor = System.Drawing.Color.FromArgb(37, 129, 240);
            WJJYGridList.DisplayHeader.HoverBackColor = System.Drawing.Color.FromArgb(22, 159, 244);
            WJJYGridList.DisplayHeader.PressForeColor = WJJYGridList.DisplayHeader.PressBackColor = System.Drawing.Color.FromArgb(37, 129, 240);
            // Column widths are taken from the grid's Width at this moment, so a later resize does
            // not rescale them.
            getQDXXGridColumn();
            DSkinTreeViewNode node = new DSkinTreeViewNode();
            node.Text = "文件解压结果：";
            node.Template = typeof(TViewNodeOpenTemplate);
            // The node returned by getTreeViewChildNode, not the one built above, is what goes
            // into the tree.
            node = getTreeViewChildNode(node);
            BSJCTreeVeiw.Nodes.Add(node);
            node.Expand();
            //展示文件加压结果
            DSkinTreeViewNode fileUppackNode = new DSkinTreeViewNode();
            fileUppackNode.Text = "加压文件名称";
            fileUppackNode.Template = typeof(TViewNodeOpenTemplate);
            // When resultFrom is 1, the child gets the dark template and the WJJY result is shown.
            // Any other value gets the light template and runs the tender-letter check. Both
            // children carry Tag 2.
            if (resultFrom == 1)
            {
                DSkinTreeViewNode openNode = new DSkinTreeViewNode();
                openNode.Text = "全部展开";
                openNode.Tag = 2;
                openNode.Template = typeof(BSJCTViewNodePointDarkTemplate);
                fileUppackNode.Nodes.Add(openNode);
                ShowWJJYResult("gfhSendError", MessageTable.StringTable.ZZjUuhaX4(104));
            }
            else
            {
                DSkinTreeViewNode closeNode = new DSkinTreeViewNode();
                closeNode.Text = "全部折叠";
                closeNode.Tag = 2;
                closeNode.Template = typeof(BSJCTViewNodePointLightTemplate);
                fileUppackNode.Nodes.Add(closeNode);
                getTBTZ("通不通过投标函检查");
            }
            BSJCTreeVeiw.Nodes.Add(fileUppackNode);
            fileUppackNode.Expand();
            #region 遍历树节点，给每个子节点添加事件
            // Only top-level nodes and their direct children are visited. A child gets a handler
            // only when its parent's text matches one of the two expected captions.
            foreach (DSkinTreeViewNode n in BSJCTreeVeiw.Nodes)
            {
                foreach (DSkinTreeViewNode item in n.Nodes)
                {
                    if (n.Text == MessageTable.StringTable.ZZjUuhaX4(146))
                    {
                        (item.DirectUI as DuiBaseControl).MouseClick += ChangeWJJYResult;
                    }
                    else if (n.Text == "通不通过投标函检查")
                    {
                        (item.DirectUI as DuiBaseControl).MouseClick += ChangeTBTZResult;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 自动审查结果暗标校核切换
        /// </summary>
        private void ChangeABYHResult(object sender, DuiMouseEventArgs e)
        {
            try
            {
                string bidCode = (string)Alvorio.QB.QingBiaoCommon.ProjectContext.Current.BidSection.Fields[MessageTable.StringTable.ZZjUuhaX4(170)];
                // The cast passes null through, so a missing field and an empty value both stop
                // here with the "view unpacking first" warning.
                if (string.IsNullOrEmpty(bidCode))
                {
                    new MessageForm("请先查看文件解压结果。", MessageForm.eMessageType.Warning).ShowDialog(this);
                    return;
                }

                // Only one configured check type may continue; any other type shows a warning and
                // returns.
                if (Alvorio.QB.QingBiaoCommon.ProjectContext.Current.Project.CheckType != MessageTable.StringTable.ZZjUuhaX4(236))
                {
                    new MessageForm(MessageTable.StringTable.ZZjUuhaX4(316), MessageForm.eMessageType.Warning).ShowDialog(this);
                    return;
                }

                string anBiaoFolder = (string)Alvorio.QB.QingBiaoCommon.ProjectContext.Current.Paths[MessageTable.StringTable.ZZjUuhaX4(244)];
                // Directory.Exists is false for a null or empty path, so an unset path also lands
                // on this warning.
                if (!Directory.Exists(anBiaoFolder))
                {
                    new MessageForm(MessageTable.StringTable.ZZjUuhaX4(264), MessageForm.eMessageType.Warning).ShowDialog(this);
                    return;
                }
                // The search covers only the top folder. The matches are kept in the field and
                // handed to the result form below.
                anBiaoFilePath = Directory.GetFiles(anBiaoFolder, MessageTable.StringTable.ZZjUuhaX4(306));

                // The panel is emptied first so repeated clicks show one result form instead of
                // stacking them.
                panelABYH.Controls.Clear();
                RenveBex.AnBiaoOptimization.CheckControl.checkResult result = new checkResult();
                // A form must not be top-level to be hosted inside a panel; WinForms rejects
                // adding a top-level form to Controls.
                result.TopLevel = false;
                result.anBiaoFilePath = anBiaoFilePath;
                result.getABResult(bidCode);
                panelABYH.Controls.Add(result);
                result.Show();

                // The tab is switched only after the result form has been loaded and added.
                formHelper.InitPage(ABYHTabPage, BSJCRightTabCtr.TabPages, BSJCRightTabCtr);
            }
            catch (Exception ex)
            {
                // Failures are only written to the log file; the user sees no message.
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("自动校核出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        #region 形式校核：文件解压结果
        private void getQDXXGridColumn()
        {
            System.Drawing.Color hearBackColor = System.Drawing.Color.FromArgb(169, 187, 239);
            QDXXGridList.DisplayHeader.Borders.BottomColor = hearBackColor;
            QDXXGridList.DisplayHeader.Borders.BottomWidth = 1;
            int gridWidth = QDXXGridList.Width;
            //操作 标段编号 解压文件分类 文件解压备注 文件解压情况
            QDXXGridList.Columns.Add(formHelper.GetColumn("CZ", "操作", Convert.ToInt32(gridWidth * 0.1), hearBackColor, true, ""));
            QDXXGridList.Columns.Add(formHelper.GetColumn("BDBH", "标段编号", Convert.ToInt32(gridWidth * 0.2), hearBackColor, true, ""));
            QDXXGridList.Columns.Add(formHelper.GetColumn("WJJYFL", "解压文件分类", Convert.ToInt32(gridWidth * 0.2), hearBackColor, true, ""));
            QDXXGridList.Columns.Add(formHelper.GetColumn("WJJYBZ", "文件解压备注", Convert.ToInt32(gridWidth * 0.2), hearBackColor, true, ""));
            QDXXGridList.Columns.Add(formHelper.GetColumn("WJJYZT", "文件解压情况", Convert.ToInt32(gridWidth * 0.3 - 2), hearBackColor, true, ""));
            QDXXGridList.HasHorizontalScrollBar = true;
        }
        #endregion
    }
}
