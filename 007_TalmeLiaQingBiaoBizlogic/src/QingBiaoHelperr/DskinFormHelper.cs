/*
 * Small stateless helpers for DSkin WinForms controls: switching which tab page is shown, building
 * grid columns and copying cell text into tooltips.
 */
using DSkin.Controls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoHelperr
{
   public class DskinFormHelper
    {
        /// <summary>
        /// Removes each page listed in pages from showControl, then adds showPage at the end of its
        /// tab collection.
        /// </summary>
        public void InitPage(DSkinTabPage showPage, TabControl.TabPageCollection pages,DSkinTabControl showControl)
        {
            foreach (DSkinTabPage page in pages)
            {
                showControl.TabPages.Remove((TabPage)page);
            }
            showControl.TabPages.Add(showPage);
        }

        /// <summary>
        /// Binds the column to property name, which is also used as its Name; a 1-pixel left border
        /// in borderColor is added only when isAddBorder is true.
        /// </summary>
        public DSkinGridListColumn GetColumn(string name, string headerText, int width, System.Drawing.Color borderColor,bool isAddBorder, string format="" )
        {
            DSkinGridListColumn gridColumn = new DSkinGridListColumn();
            gridColumn.DataPropertyName = name;
            gridColumn.Name = name;
            gridColumn.Width = width;
            gridColumn.Item.Text = headerText;
            if (isAddBorder)
            {
                gridColumn.Item.Borders.LeftWidth = 1;
                gridColumn.Item.Borders.LeftColor = borderColor;
            }
            return gridColumn;
        }

        /// <summary>
        /// Sets each cell's tooltip to its current text, so later edits to the text are not
        /// reflected; returns the same list for chaining.
        /// </summary>
        public DSkinGridList SetToolTip(DSkinGridList gridList)
        {
            foreach (DSkinGridListRow row in gridList.Rows)
            {
                foreach (DSkinGridListCell cell in row.Cells)
                {
                    cell.CellControl.ToolTip = cell.Text;
                }
            }
            return gridList;
        }
    }
}
