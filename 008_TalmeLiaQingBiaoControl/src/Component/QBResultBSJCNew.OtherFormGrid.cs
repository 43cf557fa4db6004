/*
 * Builds and fills the single DSkin grid list on the bid-clearing result panel and handles the
 * panel's buttons. SetGridList pairs SetColumn, which rebuilds the header for one check item code,
 * with binding a DataTable. setGridEnabled instead writes result counts into the global check-item
 * settings rows and binds that list directly. SetTJKFColumn lays out the deduction list. The grid
 * is shared by all of these: each layout method clears its columns before adding new ones, so the
 * last call decides what is shown. The button handlers read the global current project,
 * GlobalQingBiao.gPro, and stop with a message box when it is null or its files are missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using DSkin.Controls;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System.Diagnostics;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using RenveBex.AnBiaoOptimization.CheckControl;
using DSkin.DirectUI;

namespace TalmeLia.QingBiao.Control.Component
{
    /// <summary>
    /// 投标清标结果--必属基础 
    /// </summary>
    public partial class QBResultBSJCNew : DSkinUserControl
    {
        #region 页面

        /// <summary>
        /// 置灰不需要显示到界面上的项
        /// </summary>
        private void setGridEnabled()
        {
            // mxTable is the global settings list itself, not a copy, so every ItemFrom change
            // below is written into GlobalQingBiao.gSet, and the grid is later bound to this same
            // list.
            List<QingBiao_Set_DQCheckInfoMx> mxTable = GlobalQingBiao.gSet.Table;
            foreach (QingBiao_Set_DQCheckInfoMx item in mxTable)
            {
                // Rows that are not visible stay in the list with a blank label (see the else
                // branch) rather than being removed, so the grid still has one row per settings
                // entry.
                if (item.IsVisibility == true)
                {
                    string itemName = item.ItemFrom;
                    // A visible row whose ItemFrom is already null or empty is left as it is and
                    // gets no count suffix.
                    if (!string.IsNullOrEmpty(itemName))
                    {
                        // The item code Mc is looked up and the count comes back as text; a null
                        // or empty result is shown as "0".
                        string resultCnt = GetCheckItemResultCnt(item.Mc);
                        if (string.IsNullOrEmpty(resultCnt))
                        {
                            resultCnt = "0";
                        }
                        // Example: ItemFrom "X" with count "3" becomes "X 3条". Because the label
                        // is written back into the shared row, calling this method again on the
                        // same list appends a second count, giving "X 3条 3条".
                        itemName = itemName + " " + resultCnt + "条";
                        // Each listed code and the final else assign the same composed label; the
                        // branches differ only in the item name noted beside them.
                        if (item.Mc.Equals("7.2"))
                        {
                            item.ItemFrom = itemName;//关键字参照正文
                        }
                        else if (item.Mc.Equals("9.1"))
                        {
                            item.ItemFrom = itemName;//文本同异
                        }
                        else if (item.Mc.Equals("9.2"))
                        {
                            item.ItemFrom = itemName;//雷同投标
                        }
                        else if (item.Mc.Equals("11.1"))
                        {
                            item.ItemFrom = itemName;//图章清标
                        }
                        else if (item.Mc.Equals("19"))
                        {
                            item.ItemFrom = itemName;//技术人员
                        }
                        else if (item.Mc.Equals("30.1"))
                        {
                            item.ItemFrom = itemName;//关键词清标
                        }
                        else
                        {
                            item.ItemFrom = itemName;
                        }
                    }
                }
                else
                {
                    item.ItemFrom = "";
                }
            }
            // Binding happens after all labels are updated, so the grid shows the counted and
            // blanked labels in one pass.
            gridList.DataSource = mxTable;
        }
        #endregion
        #region 体检扣分清单
        /// <summary>
        /// 体检扣分清单页面
        /// </summary>
        private void SetTJKFColumn()
        {
            List<DSkinGridListColumn> cons = new List<DSkinGridListColumn>();

            // All four deduction columns use the new-style helper and the same header colour
            // whatever the project mode, unlike SetColumn, which switches some columns on
            // gPro.IsNewQb.
            DSkinGridListColumn column = QingBiaoCommonHelper.GetNewQBListColumn("序号", Color.FromArgb(240, 240, 242), gridList);

            column.Width = 60;
            column.Id = "序号";
            cons.Add(column);

            column = QingBiaoCommonHelper.GetNewQBListColumn("体检类型名称", Color.FromArgb(240, 240, 242), gridList);
            column.Width = 200;
            column.Id = "TJXMName";
            cons.Add(column);

            column = QingBiaoCommonHelper.GetNewQBListColumn("备注", Color.FromArgb(240, 240, 242), gridList);
            column.Width = 200;
            column.Id = "NOTE";
            cons.Add(column);

            column = QingBiaoCommonHelper.GetNewQBListColumn("扣除分值", Color.FromArgb(240, 240, 242), gridList);
            column.Width = 200;
            column.Id = "REMOVESCORE";
            cons.Add(column);

            // The old columns are cleared first, so the grid ends up with exactly these four
            // columns, whatever layout it had before.
            gridList.Columns.Clear();
            gridList.Columns.AddRange(cons);
        }

        #endregion


        #region 清标项结果显示
        /// <summary>
        /// 设置显示的列
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="itemResult"></param>
        private void SetColumn(DataTable dt, string itemResult)
        {
            #region 设置表头
                // The header is chosen by item code. Every branch starts with the serial column
                // and ends with a column whose Id is "show", and the ShowKind step at the end
                // depends on that last position.
                List<DSkinGridListColumn> cons = new List<DSkinGridListColumn>();

                //0-序号
                DSkinGridListColumn column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("序号", Color.FromArgb(240, 240, 242), gridList)
                                                          : QingBiaoCommonHelper.GetOldQBListColumn("序号", Color.FromArgb(240, 240, 242), gridList);
                column.Width = 60;
                column.Id = "序号";
                cons.Add(column);

                if (itemResult == "7.2")
                {
                    //1-章节名称
                    column = QingBiaoCommonHelper.GetNewQBListColumn("章节名称", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 350;
                    column.Id = "chapter_name";
                    cons.Add(column);

                    //2-相关内容
                    column = QingBiaoCommonHelper.GetNewQBListColumn("相关内容", Color.FromArgb(240, 240, 242), gridList);
                    // Fractional widths are computed from gridList.Width at the moment this runs.
                    // For example, a grid 1000 pixels wide gives 400 here. Resizing the grid later
                    // does not recompute them in this method.
                    column.Width = Convert.ToInt32(gridList.Width * 0.4);
                    column.Id = "context_word";
                    cons.Add(column);

                    //3-页码
                    column = QingBiaoCommonHelper.GetNewQBListColumn("页码", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "page";
                    cons.Add(column);

                    //5-详情
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("详情", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("详情", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "detail";
                    cons.Add(column);

                    //6-显示
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList); 
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);
                }
                else if (itemResult == "9.1")
                {
                    //1-文档
                    column = QingBiaoCommonHelper.GetNewQBListColumn("投标人", Color.FromArgb(240, 240, 242), gridList);
                    // In the 9.1 layout the first data column is headed 投标人 but bound under the Id
                    // QM_Name.
                    column.Width = 130;
                    column.Id = "QM_Name";
                    cons.Add(column);

                    //2-相关章节
                    column = QingBiaoCommonHelper.GetNewQBListColumn("章节名称", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 140;
                    column.Id = "SectionName";
                    cons.Add(column);

                    //3-两份文档1
                    column = QingBiaoCommonHelper.GetNewQBListColumn("文档内容1", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.4);
                    column.Id = "NEIRONG1";
                    cons.Add(column);

                    //4-两份文档2
                    column = QingBiaoCommonHelper.GetNewQBListColumn("文档内容2", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.32);
                    column.Id = "NEIRONG2";
                    cons.Add(column);

                    //5-显示
                    column = QingBiaoCommonHelper.GetNewQBListColumn("跳转", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);


                }
                else if (itemResult == "9.2")
                {
                    //1-相同内容
                    column = QingBiaoCommonHelper.GetNewQBListColumn("相同内容", Color.FromArgb(240, 240, 242), gridList);
                    // For 9.2 the first content column is a fixed 350 pixels and the two document
                    // columns take 40% and 37% of the grid width.
                    column.Width = 350;
                    column.Id = "neirongName";
                    cons.Add(column);

                    //2-相同文档
                    column = QingBiaoCommonHelper.GetNewQBListColumn("第一份文档", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.4);
                    column.Id = "firstName";
                    cons.Add(column);

                    //3-相关章节
                    column = QingBiaoCommonHelper.GetNewQBListColumn("第二份文档", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.37);
                    column.Id = "twoName";
                    cons.Add(column);

                    //4-显示
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);

                }
                else if (itemResult == "11.1")
                {
                    //1-章节名称
                    column = QingBiaoCommonHelper.GetNewQBListColumn("文件名称", Color.FromArgb(240, 240, 242), gridList);
                    // For 11.1, with a grid 1000 pixels wide, the file name column gets 450 and
                    // the content column gets 350.
                    column.Width = Convert.ToInt32(gridList.Width * 0.45);
                    column.Id = "chapter_name";
                    cons.Add(column);

                    //2-相关内容
                    column = QingBiaoCommonHelper.GetNewQBListColumn("相关内容", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.35);
                    column.Id = "detailContext";
                    cons.Add(column);

                    //4-显示
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);

                }
                else if (itemResult == "19")
                {
                    //1-工作单位
                    column = QingBiaoCommonHelper.GetNewQBListColumn("工作单位", Color.FromArgb(240, 240, 242), gridList);
                    // Item 19 reuses the Ids chapter_name and detailContext under the headers 工作单位
                    // and 姓名, so its table uses the same field names as the default layout.
                    column.Width = Convert.ToInt32(gridList.Width * 0.20);
                    column.Id = "chapter_name";
                    cons.Add(column);

                    //2-姓名
                    column = QingBiaoCommonHelper.GetNewQBListColumn("姓名", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.15);
                    column.Id = "detailContext";
                    cons.Add(column);

                    //4-显示
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);

                }
                else if (itemResult == "30.1")
                {
                    //1-章节名称
                    column = QingBiaoCommonHelper.GetNewQBListColumn("章节名称", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 350;
                    column.Id = "chapter_name";
                    cons.Add(column);

                    //2-相关内容
                    column = QingBiaoCommonHelper.GetNewQBListColumn("相关内容", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.25);
                    column.Id = "detailContext";
                    cons.Add(column);

                    //3-页码
                    column = QingBiaoCommonHelper.GetNewQBListColumn("页码", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    // The keyword layout gives its page column the Id "pagenum", while the 7.2
                    // layout uses "page".
                    column.Id = "pagenum";
                    cons.Add(column);

                    //4-关键词
                    column = QingBiaoCommonHelper.GetNewQBListColumn("关键词", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.25);
                    column.Id = "guanjianci";
                    cons.Add(column);

                    //5-详情
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("详情", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("详情", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "detail";
                    cons.Add(column);

                    //6-显示
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList); 
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);

                }
                else
                {
                    //1-章节名称
                    column = QingBiaoCommonHelper.GetNewQBListColumn("章节名称", Color.FromArgb(240, 240, 242), gridList);
                    // Any other code, including "BSJC", gets this default layout of chapter name
                    // (half the grid width), content (40%) and show.
                    column.Width = Convert.ToInt32(gridList.Width * 0.5);
                    column.Id = "chapter_name";
                    cons.Add(column);

                    //2-相关内容
                    column = QingBiaoCommonHelper.GetNewQBListColumn("相关内容", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = Convert.ToInt32(gridList.Width * 0.4);
                    column.Id = "detailContext";
                    cons.Add(column);

                    //4-显示
                    column = gPro.IsNewQb ? QingBiaoCommonHelper.GetNewQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList)
                                          : QingBiaoCommonHelper.GetOldQBListColumn("显示", Color.FromArgb(240, 240, 242), gridList);
                    column.Width = 50;
                    column.Id = "show";
                    cons.Add(column);
                }
                // The ShowKind value depends on the mode and on whether the code is "BSJC". New
                // mode gives 5 for "BSJC" and 7 for anything else; old mode gives 6 and 8. For
                // example, "9.1" in a new-mode project gives 7.
                int snum = 0;
                if(true == gPro.IsNewQb)
                {
                    snum = ((itemResult != "BSJC") ? 7 : 5);
                }
                else
                {
                    snum = ((itemResult != "BSJC") ? 8 : 6);
                }
                if (cons.Count > 0)
                {
                    // cons always holds at least the serial column here, and in every branch its
                    // last entry is the show column, so the kind is set on that column.
                    cons[cons.Count - 1].ShowKind = snum;
                }
                // Columns are replaced as a whole rather than edited, so nothing from a previous
                // item code's layout remains.
                gridList.Columns.Clear();
                gridList.Columns.AddRange(cons);
                #endregion
        }

        /// <summary>
        /// 显示清标项结果--必属基础页面内容
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="itemResult"></param>
        /// <param name="flag"></param>
        public void SetGridList(DataTable dt, string itemResult, bool flag)
        {
            // The header is rebuilt before the table is bound, so the rows are shown under the
            // column layout for this item code.
            SetColumn(dt, itemResult);
            gridList.DataSource = dt;
        }

        #endregion


        #region  执行修正表

        private void btnZhiXingFile_Click(object sender, EventArgs e)
        {
            // Every action here depends on the current project's bid file path, so the handler
            // stops at once when no project is loaded.
            if (GlobalQingBiao.gPro == null)
            {
                MessageBox.Show("当前没有打开的评标项目!", "提示");
                return;
            }
            // The bid file must still exist on disk, because both the output folder and the export
            // source come from this path.
            if (File.Exists(GlobalQingBiao.gPro.ZBFilePath) == false)
            {
                MessageBox.Show("当前标书文件丢失，请手动载入。", "提示");
                return;
            }
            string strBiaoShuPath = GlobalQingBiao.gPro.ZBFilePath;
            string strTBSaveFolder = Path.GetDirectoryName(strBiaoShuPath);
            // The report is written next to the bid file. For example, a bid file in folder D:\p
            // gives D:\p\执行修正表.doc; the backslash join assumes a Windows path.
            string strSaveFile = strTBSaveFolder + @"\执行修正表.doc";
            if (File.Exists(strSaveFile))
            {
                // If the old report is open in another program, File.Delete throws an IOException;
                // the user is told and the export stops.
                try
                {
                    File.Delete(strSaveFile);
                }
                catch (IOException ex)
                {
                    MessageBox.Show("执行修正表文件正在被占用，请关闭后重试:" + ex.Message, "提示");
                    return;
                }
            }
            // The helper receives the bid file as source and the prepared report path as target;
            // any earlier report was deleted above.
            ExcelToWordHelper excel = new ExcelToWordHelper();
            excel.getFileByQmCode(strBiaoShuPath, strSaveFile);    


        }

        

        private void btnSee_Click(object sender, EventArgs e)
        {
            // Viewing the bid files only opens their folder; all checks are done in GetTBFilePath.
            GetTBFilePath();
        }

        #region 获取投标文件存放目录
        private void GetTBFilePath()
        {
            if (GlobalQingBiao.gPro == null)
            {
                MessageBox.Show("当前没有打开的评标项目!", "提示");
                return;
            }
            try
            {
                
                // The folder to open depends on the project mode: TBFilePath for new-mode projects
                // and TechDocFilePath for old ones. Each must be non-blank and an existing
                // directory.
                if (GlobalQingBiao.gPro.IsNewQb)
                {
                    if (string.IsNullOrWhiteSpace(GlobalQingBiao.gPro.TBFilePath) || Directory.Exists(GlobalQingBiao.gPro.TBFilePath)==false)
                    {
                        MessageBox.Show("请先手动载入投标文件!", "提示");
                        return;
                    }
                    // Passing a directory path to Process.Start hands it to the Windows shell,
                    // which opens the folder in a file browser window.
                    Process.Start(GlobalQingBiao.gPro.TBFilePath);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(GlobalQingBiao.gPro.TechDocFilePath) || Directory.Exists(GlobalQingBiao.gPro.TechDocFilePath) == false)
                    {
                        MessageBox.Show("请先手动载入投标文件!", "提示");
                        return;
                    }
                    Process.Start(GlobalQingBiao.gPro.TechDocFilePath);
                }


            }
            catch (Exception ex)
            {
                // Any exception from the checks or from starting the shell is shown to the user
                // with its message instead of being thrown further.
                MessageBox.Show("找不到该路径:" + ex.Message);
            }


        }
        #endregion




        #endregion
        #region 自评分
        /// <summary>
        /// 自评分
        /// </summary>
        public void ziPingFen()
        {
        }
        #endregion
        //分析结果---按钮事件 ----------------------------------
        #region  分析结果---按钮事件 

        /// <summary>
        /// 判断改按钮是否可见 0:折叠分析结果 1：展示分析结果
        /// </summary>
        /// <param name="kind"></param>
        public void ShowAnalysisResult(int kind)
        {
            // Only kind 1 acts, by expanding panel 1 of the split container. Kind 0 and any other
            // value leave the layout unchanged.
            switch (kind)
            {
                case 0:
                    break;
                case 1:
                    this.dskinSplitContainer1.expandPanel(1);
                    break;
            }
        }
        #endregion 

        #region   一键删除数据
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // The header check box mirrors its state into the grid's SelectAll, so checking it
            // selects every row and unchecking clears the selection.
            gridList.SelectAll = chkAll.Checked;
        }

        /// <summary>
        /// 根据选定的 删除扣分项 或者清标内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {


            // Each checked entry's string is passed to DeleteRow; when nothing is checked, the
            // loop does not run and no row is removed.
            foreach (string item in gridList.CheckedString)
            {
                this.gridList.DeleteRow(item);
            }

        }


        #endregion

        private void btnChuliMoShi_Click(object sender, EventArgs e)
        {
            if (GlobalQingBiao.gPro == null)
            {
                MessageBox.Show("当前没有打开的评标项目!", "提示");
                return;
            }

        }

        private void btnTongjiResult_Click(object sender, EventArgs e)
        {
            if (GlobalQingBiao.gPro == null)
            {
                MessageBox.Show("当前没有打开的评标项目!", "提示");
                return;
            }
            #region 资格性检查 1
            // Statistics are filled only when the current settings type is the bid-qualification
            // check; for any other type the handler does nothing after the project check.
            if (GlobalQingBiao.gSet.strdklx == QB_TYPE.BIDQUALIFICATION)
            {
                // The current time is passed as text formatted by DateTime.ToString, so its format
                // follows the machine's current culture.
                QingBiaoCommonHelper.QualficationDataFillPage(DateTime.Now.ToString());
            }
            #endregion
        }

    }
}
