/*
 * Adjusts DSkin controls: one method leaves a tab control showing a chosen page, one builds a
 * bound grid-list column, and one copies each cell's text into its tooltip while optionally
 * marking rows red. The methods share no state and need no call order.
 */
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoHelper
{
    public class DskinFormHelper
    {
        /// <summary>
        /// 初始化只显示某一页面
        /// </summary>
        /// <param name="showPage"></param>
        /// <param name="pages"></param>
        /// <param name="showControl"></param>
        public void InitPage(DSkinTabPage showPage, TabControl.TabPageCollection pages, DSkinTabControl showControl)
        {
            // The foreach casts each element, so every entry in pages must be a DSkinTabPage.
            foreach (DSkinTabPage page in pages)
            {
                showControl.TabPages.Remove(page);
            }
            // Added after the removals, so showPage is present even if it was among the removed
            // pages.
            showControl.TabPages.Add(showPage);
        }

        /// <summary>
        /// 设置GirdList列属性
        /// </summary>
        /// <param name="name">列名</param>
        /// <param name="headerText">列表头</param>
        /// <param name="width">列宽</param>
        /// <param name="borderColor">表格线颜色</param>
        /// <param name="isAddBorder">是否添加颜色</param>
        /// <returns></returns>
        public DSkinGridListColumn GetColumn(string name, string headerText, int width, Color borderColor, bool isAddBorder, string format = "")
        {
            DSkinGridListColumn column = new DSkinGridListColumn();
            // Binding and column lookup both use the same string.
            column.DataPropertyName = name;
            column.Name = name;
            column.Width = width;//列宽
            column.Item.Text = headerText;

            // Without this flag the column keeps its default left border.
            if (isAddBorder)
            {
                //cell分隔线可见不透明
                column.Item.Borders.LeftWidth = 1;
                column.Item.Borders.LeftColor = borderColor;
            }

            return column;
        }

        /// <summary>
        /// 设置有异常数据的行颜色
        /// </summary>
        /// <param name="gridList"></param>
        /// <returns></returns>
        public DSkinGridList SetToolTip(DSkinGridList gridList, bool isChangeCellColor = false)
        {
            foreach (DSkinGridListRow row in gridList.Rows)
            {
                bool isChange = false;
                if (isChangeCellColor)
                {
                    // The seventh cell's text has the unit removed before parsing, e.g. "12.5公里"
                    // becomes "12.5"; rows with fewer than seven cells or an empty value give ""
                    // and stay uncolored.
                    string value = (row.Cells.Count > 6 && !string.IsNullOrEmpty(Convert.ToString(row.Cells.InnerList[6].Value)) ? Convert.ToString(row.Cells.InnerList[6].Value).Replace("公里", "") : "");//key的合计列是第6个
                    if (!string.IsNullOrEmpty(value) && Convert.ToDouble(value) > 0)
                    {
                        isChange = true;
                    }
                }

                foreach (DSkinGridListCell cell in row.Cells)
                {
                    // Tooltips are set on every cell, whether or not the row is recolored.
                    cell.CellControl.ToolTip = cell.Text;
                    if (isChange)
                    {
                        cell.CellControl.ForeColor = Color.Red;
                    }
                }
            }
            // Returns the same instance it was given, modified in place.
            return gridList;
        }
    }
}
