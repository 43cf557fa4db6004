/*
 * Fills the result panels of this user control from the shared data in GlobalQingBiao.gDate.
 * getTBTZ chooses between the bill-list tab and the bid-feature tab depending on the tzStr marker.
 * ChangeWJJYResult turns a clicked row name into a table name and passes it to ShowWJJYResult,
 * which either builds the WJJYGridList columns and rows through the DictHelper delegate tables or
 * shows a centred message on CorrectTabPage. picImport_MouseClick exports to an .xlsx file, and
 * InitCheckResult resets every CheckPoint in lbCheckList on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using RenveBex.AnBiaoOptimization.CheckControl;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        //获取招标文件
        protected void getTBTZ(string tzStr)
        {
            // Any exception here, such as a null member of gDate, is logged and swallowed, so some
            // labels may already have been filled when it occurs.
            try
            {
                // This branch runs only when tzStr is exactly "数据为空". Every other value, including
                // null or empty, takes the else branch.
                if (!string.IsNullOrEmpty(tzStr) && tzStr == "数据为空")
                {
                    //项目名称 招标代理 标段编码 投标单位 投标总价
                    this.XMMCTextLbl.Text =
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc;
                    ZBDLTextLbl.Text =
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl;
                    BDBMTextLbl.Text =
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm;
                    TBDWTextLbl.Text =
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw;
                    TBZJTextLbl.Text =
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj;

                    // Hiding the project-name row moves the grid up to (9, 25) to close the gap.
                    if (this.XMMCTextLbl.Text == "无")
                    {
                        XMMCTextLbl.Visible = false;
                        XMMCLbl.Visible = false;
                        this.QDXXGridList.Location = new Point(9, 25);
                    }

                    // If any one of these four fields is "无", all four rows are hidden together.
                    // Because this check runs after the one above, the grid ends at (9, 19)
                    // whenever it matches.
                    if (ZBDLTextLbl.Text == "无" ||
                        BDBMTextLbl.Text == "无" ||
                        TBDWTextLbl.Text == "无" ||
                        TBZJTextLbl.Text == "无")
                    {
                        ZBDLTextLbl.Visible = false;
                        ZBDLLbl.Visible = false;
                        BDBMTextLbl.Visible = false;
                        BDBMLbl.Visible = false;
                        TBDWTextLbl.Visible = false;
                        TBDWLbl.Visible = false;
                        TBZJTextLbl.Visible = false;
                        TBZJLbl.Visible = false;
                        this.QDXXGridList.Location = new Point(9, 19);
                    }

                    //获取清单信息
                    QDXXGridList.bindData(
                        GlobalQingBiao.gDate.gTbtz_Qdxx
                        .listTbTz_QingDanMessage);
                    // The result of SetToolTip is cast back and stored in the field. A result of
                    // another type would throw, and the catch below would log it.
                    QDXXGridList = (DSkin.Controls.DSkinGridList) formHelper.SetToolTip(QDXXGridList, false);

                    // This branch passes QDXXTabPage to InitPage, while the else branch passes
                    // BSXXTabPage.
                    formHelper.InitPage(QDXXTabPage, BSJCRightTabCtr.TabPages, BSJCRightTabCtr);
                }
                else
                {
                    // Only the first element of listBidFeature is read, and any later entries are
                    // ignored. An empty list sets every label to "无".
                    if (GlobalQingBiao.gDate.listBidFeature
                            .Count > 0)
                    {
                        //标段编码
                        BSBDBMLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .BDBM;
                        // Labels are paired with fields as written: BSBDMCLblText takes SCSJ,
                        // BSJQTZMLblText takes baiduZSL, and BSSCSJLblText below takes GGJZSJ.
                        BSBDMCLblText.Text =
                                GlobalQingBiao.gDate
                                .listBidFeature[0]
                                .SCSJ;
                        BSJQTZMLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .baiduZSL;
                        //建设单位
                        BSJSDWLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .JSDW;
                        //上传时间
                        BSSCSJLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .GGJZSJ;
                        //投标单位
                        BSTBDWLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .TBDW;
                        BSWYBSFLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .baiduDYL;
                        //项目名称
                        BSXMMCLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .baiduXMMC;
                        //招标代理
                        BSZBDLLblText.Text =
                            GlobalQingBiao.gDate.listBidFeature[0]
                            .ZBDL;
                    }
                    else
                    {
                        // The chained assignment is evaluated right to left, so all nine labels
                        // receive the same "无".
                        BSBDBMLblText.Text =
                            BSBDMCLblText.Text =
                                BSJQTZMLblText.Text =
                                    BSJSDWLblText.Text =
                                        BSSCSJLblText.Text =
                                            BSTBDWLblText.Text =
                                                BSWYBSFLblText.Text =
                                                    BSXMMCLblText.Text =
                                                        BSZBDLLblText.Text =
                                                            "无";
                    }

                    formHelper.InitPage(BSXXTabPage, BSJCRightTabCtr.TabPages, BSJCRightTabCtr);
                }
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("获取招标文件 ex:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            
        }

        //改变文件校验结果
        protected void ChangeWJJYResult(object sender, DuiMouseEventArgs e)
        {
            // The "as" cast gives null when rowName is not a string, and the method then does
            // nothing.
            string rs = e.rowName as string;

            if (!string.IsNullOrEmpty(rs))
            {
                // Cuts off everything from the full-width "（检查时间" onward. For example, "ABC（检查时间
                // 10:00）" becomes "ABC", which is then used as the key into TableDic.
                if (rs.IndexOf("（检查时间") > -1)
                {
                    rs = rs.Substring(0, rs.IndexOf("（检查时间"));
                }
                // The stripped name is also passed on as mc, which becomes the label text when the
                // table needs no check.
                ShowWJJYResult(TableDic[rs], rs);
            }
        }

        /// <summary>
        /// 显示文件校验结果
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="mc">校验项名称</param>
        protected void ShowWJJYResult(string tableName, string mc)
        {
            // This one colour is used for both grid borders and is also handed to the row
            // builders.
            Color color = Color.FromArgb(169, 187, 239);
            QBItemResult resultItem;

            WJJYGridList.InnerDuiControl.Borders.TopColor = color;
            WJJYGridList.InnerDuiControl.Borders.AllWidth = 1;
            WJJYGridList.InnerDuiControl.Borders.BottomColor = color;
            // A value above zero for this table shows the result grid. Zero or a negative value
            // shows the "no check needed" page instead.
            if (DictHelper.DictWJJY[tableName] > 0)
            {
                // Clearing first stops columns from a previously shown table from piling up.
                WJJYGridList.Columns.Clear();
                // WJJYCorrect selects which of two delegate dictionaries, both keyed by table
                // name, builds the result. Each delegate takes the name, the colour and the grid,
                // and its return value is cast to QBItemResult.
                if (!Convert.ToBoolean(DictHelper.WJJYCorrect))
                {
                    resultItem = (QBItemResult) DictHelper.DictWJJYFind[tableName](tableName, color,
                        WJJYGridList);
                }
                else
                {
                    resultItem = (QBItemResult) DictHelper.DictWJJYFindCorrect[tableName](
                        tableName, color, WJJYGridList);
                }
                foreach (DSkin.Controls.DSkinGridListColumn dSkinGridListColumn in resultItem.listColumn)
                {
                    this.WJJYGridList.Columns.Add(dSkinGridListColumn);
                }
            
                WJJYGridList.AllowSorting = true;

                //绑定数据
                WJJYGridList.bindData(resultItem.listResult);
                // As in getTBTZ, the SetToolTip result replaces the field before the page is
                // initialised.
                WJJYGridList = (DSkin.Controls.DSkinGridList) formHelper.SetToolTip(WJJYGridList, false);
                formHelper.InitPage(WJJYTabPage, BSJCRightTabCtr.TabPages, BSJCRightTabCtr);
            }
            else
            {
                // The label is repositioned before the page is shown.
                SetCorrectLblLocation(mc);
                formHelper.InitPage(CorrectTabPage, BSJCRightTabCtr.TabPages, BSJCRightTabCtr);
            }
        }

        /// <summary>
        /// 设置校验项目提示标签位置
        /// </summary>
        /// <param name="lblMsg">校验项显示的文本</param>
        private void SetCorrectLblLocation(string lblMsg)
        {
            int width;
            Size corrTabPageSize;

            corrTabPageSize = CorrectTabPage.Size;
            // The text is set before Size is read, so the centring uses the label's size after the
            // new text if the label resizes to fit it.
            this.CorrectLbl.Text = lblMsg + "信息，无需校验";

            Size size = this.CorrectLbl.Size;
            // Example: a page 400 wide and a label 120 wide give x = (400 - 120) / 2 = 140, and Y
            // stays unchanged. A label wider than the page gives a negative x.
            width = (corrTabPageSize.Width - size.Width) / 2;

            this.CorrectLbl.Location = new Point(width, this.CorrectLbl.Location.Y);
        }

        //导出
        protected void picImport_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click starts an export.
            if (e.Button == MouseButtons.Left)
            {
                string filter;
                System.Windows.Forms.SaveFileDialog ofd;
                ImportExcel import;
                string fileName;

                // Combined with ".xlsx" below, this gives the filter "Excel(.xlsx)|*.xlsx".
                filter = "Excel(.xlsx)|*";
                ofd = new System.Windows.Forms.SaveFileDialog();
                import = new ImportExcel();
                ofd.Filter = filter + ".xlsx";
                // RestoreDirectory makes the dialog put the process's current directory back after
                // it closes.
                ofd.RestoreDirectory = true;
                ofd.Title = "保存";
                try
                {
                    // WinForms 对话框（Mono 无 WPF）：只有确定才导出
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // Nothing is exported when the dialog returns an empty name.
                        fileName = ofd.FileName.ToString();
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            import.ExportXLSXToExcel(fileName, 0);
                            MessageForm message = new MessageForm("导出成功", MessageFormEnum.Suc);
                            message.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the dialog or the export shows a failure message and is
                    // logged.
                    MessageForm message = new MessageForm("导出失败", MessageFormEnum.Error);
                    message.ShowDialog();

                    Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("MenuTopContainerCtr 导出保存文件 报错:" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// 初始化校验结果
        /// </summary>
        public void InitCheckResult()
        {
            try
            {
                // A call from a worker thread is marshalled to the UI thread. The re-entered call
                // then takes the else branch.
                if (this.lbCheckList.InvokeRequired)
                {
                    // This loop spins without sleeping until the list's handle exists, and it
                    // returns early once the control is disposed or disposing.
                    while (!lbCheckList.IsHandleCreated)
                        if (this.IsDisposed || this.Disposing)
                            return;

                    InitCheckResultDelegate lbDelegate = this.InitCheckResult;
                    // Invoke is synchronous, so the calling thread waits until the reset has
                    // finished.
                    this.Invoke(lbDelegate, new object[] { });

                }
                else
                {
                    // Each item is cast to CheckPoint. An item of another type would throw, and
                    // the catch below would absorb it.
                    foreach (CheckPoint point in lbCheckList.Items)
                    {
                        point.ResetColumn();
                    }
                }
            }
            catch
            {
                // Every exception is dropped silently here, without the logging used in the other
                // handlers.
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
