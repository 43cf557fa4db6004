/*
 * Filters the global list of unit-price rows by a typed number and updates labels from combo-box
 * choices. A left click on the button checks the text box. An empty box rebinds the full list. A
 * number keeps only rows where the material, labor, machine or overhead display price equals it,
 * and binds that subset. Either way, the other grid's tooltips are then reset. Dispose releases
 * the designer components.
 */
using DSkin.Controls;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QingBiaoKzjResultControl : DSkinUserControl
    {
        private void XFLRCJDDYBtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    // Empty text passes this check, so an empty box reaches the show-all branch
                    // below instead of the warning.
                    if (!IsNumericText(this.XFLRCJDDYTBox.Text))
                    {
                        new MessageForm("下浮率或上浮率<50%的，分值在为25分。请重新输入,单位：% !", MessageForm.eMessageType.Warning).ShowDialog();
                        // Returning here leaves the grid's current contents unchanged.
                        return;
                    }
                    List<QingBiao_Data_KzjBj_RcjDj> listFilter = new List<QingBiao_Data_KzjBj_RcjDj>();
                    if (this.XFLRCJDDYTBox.Text == "")
                    {
                        kzjBjRcjDjGridList.SetDataSource<QingBiao_Data_KzjBj_RcjDj>(GlobalQingBiao.gDate.listKzjBj_RcjDj);
                        kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                        return;
                    }
                    foreach (QingBiao_Data_KzjBj_RcjDj item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                    {
                        // Each price text has the "FDZValue" marker removed before conversion, and
                        // one matching column is enough. For example, input "12.5" keeps a row
                        // whose labor price reads "12.5", even if its other prices differ. Text
                        // that still fails to convert throws and ends the whole filter.
                        if (Convert.ToDouble(item.ShowMaterialUnitPrice.Replace("FDZValue", "")) == Convert.ToDouble(this.XFLRCJDDYTBox.Text) ||
                            Convert.ToDouble(item.ShowLaborUnitPrice.Replace("FDZValue", "")) == Convert.ToDouble(this.XFLRCJDDYTBox.Text) ||
                            Convert.ToDouble(item.ShowMachineUnitPrice.Replace("FDZValue", "")) == Convert.ToDouble(this.XFLRCJDDYTBox.Text) ||
                            Convert.ToDouble(item.ShowOverheadUnitPrice.Replace("FDZValue", "")) == Convert.ToDouble(this.XFLRCJDDYTBox.Text))
                        {
                            listFilter.Add(item);
                        }
                    }
                    kzjBjRcjDjGridList.SetDataSource<QingBiao_Data_KzjBj_RcjDj>(listFilter);
                    kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                }
                catch (Exception ex)
                {
                    // Failures are only written to the log, and no message is shown to the user.
                    Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("根据下浮率查询指定投标单位价格发生异常" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// 输入为空或为数字
        /// </summary>
        private static bool IsNumericText(string text)
        {
            // The empty string counts as valid so the caller can treat it as "show all"; any other
            // text must parse with double.TryParse under the current culture.
            return text == "" || double.TryParse(text, out _);
        }

        private void XFLDYTBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {

        }

        private void combSelectType_TextChanged(object sender, EventArgs e)
        {
            if (combSelectType.SelectedItem != null)
            {
                // Only this item selects the rate wording; any other item falls through to the
                // percentage wording.
                if (combSelectType.SelectedItem.Text == "最近基准价")
                {
                    this.BFHTBJDDDYLbl.Text = "浮动率定义:";
                    return;
                }
                this.BFHTBJDDDYLbl.Text = "百分比定义:";
            }
            else
            {
                this.BFHTBJDDDYLbl.Text = "百分比定义:";
            }
        }

        private void combCompareType_TextChanged(object sender, EventArgs e)
        {
            if (combCompareType.SelectedItem != null)
            {
                if (combCompareType.SelectedItem.Text == "高于最近基准价")
                {
                    this.symbolLbl.Visible = true;
                    return;
                }
            }
            // Reached for no selection or any other item, so the symbol shows only for "高于最近基准价".
            this.symbolLbl.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The components are freed only on an explicit dispose, while the base call always
            // runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
