/*
 * Filters this control's result grid by a percentage typed in xflTextBox. It works on either the
 * bid-price list (listKzjBj_TbDj) or the difference-cost list (listKzjBj_CsfDj) of
 * GlobalQingBiao.gDate, chosen by treeNodeName. The search click checks the input, then joins the
 * two combo box selections into one key that picks a comparison and passes it to DJGridXFLCompare
 * or DJGridCECompare. When no filter applies, the full list for the current node is bound instead.
 * After each rebinding the grid goes through formHelper.SetToolTip, and the grid it returns is
 * stored back in kzjBjTbDjGridList.
 */
using DSkin.Controls;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.KF11b.Bizlogic.Util;
using System;
using System.Linq;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QingBiaoKzjResultControl : DSkin.Controls.DSkinUserControl
    {
        private void SearchBtn_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any minus sign is refused with a "positive number" warning, because the less-than
            // filters add the sign themselves.
            if (xflTextBox.Text.Contains("-"))
            {
                new MessageForm("请输入正数！", MessageForm.eMessageType.Warning).ShowDialog();
                return;
            }

            // Empty text skips the number check and later binds the unfiltered list. Any other
            // text must parse as a double in the current culture, so "abc" or " " shows a "number"
            // warning and stops.
            if (!string.IsNullOrEmpty(xflTextBox.Text) && !double.TryParse(xflTextBox.Text, out double inputValue))
            {
                new MessageForm("请输入数字！", MessageForm.eMessageType.Warning).ShowDialog();
                return;
            }

            // Without both selections no key can be built, so the full list is shown. If
            // treeNodeName matches neither name, the DataSource stays as it was, but tooltips are
            // still reapplied.
            if (combSelectType.SelectedItem == null || combCompareType.SelectedItem == null)
            {
                if (treeNodeName.Equals("投标报价"))
                {
                    kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                }
                else if (treeNodeName.Equals("差值费用"))
                {
                    kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj;
                }
                kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                return;
            }

            // The key is the type text followed by the comparison text. For example, "投标报价" +
            // "下浮率" gives "投标报价下浮率", which filters the bid-price list below the negated input.
            // Maximum-price and float-rate keys pass "小于", deviation keys pass "大于".
            switch (combSelectType.SelectedItem.ToString() + combCompareType.SelectedItem.ToString())
            {
                case "投标报价最高限价":
                    DJGridXFLCompare("小于");
                    break;
                case "投标报价偏差值":
                    DJGridXFLCompare("大于");
                    break;
                case "投标报价下浮率":
                    DJGridXFLCompare("小于");
                    break;
                case "差值费用最高限价":
                    DJGridCECompare("小于");
                    break;
                case "差值费用偏差值":
                    DJGridCECompare("大于");
                    break;
                case "差值费用下浮率":
                    DJGridCECompare("小于");
                    break;
                // Any other combination shows the unfiltered list, as when a selection is missing.
                default:
                    if (treeNodeName.Equals("投标报价"))
                    {
                        kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    }
                    else if (treeNodeName.Equals("差值费用"))
                    {
                        kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj;
                    }
                    kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                    break;
            }
        }

        /// <summary>
        /// Rebinds the grid with the rows of the current node's list whose ShowUnitPercent,
        /// converted to double, meets compareType against the textbox value.
        /// </summary>
        void DJGridXFLCompare(string compareType)
        {
            try
            {
                // Empty text means no filter, so the whole list is bound.
                if (xflTextBox.Text == "")
                {
                    if (treeNodeName.Equals("投标报价"))
                    {
                        kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                    }
                    else if (treeNodeName.Equals("差值费用"))
                    {
                        kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj;
                    }
                }
                else if (treeNodeName.Equals("投标报价"))
                {
                    switch (compareType)
                    {
                        // "小于" keeps rows below the negated input: with text "5", a
                        // ShowUnitPercent of -6 is kept and -4 is not.
                        case "小于":
                            // ToList runs the filter here, so a ShowUnitPercent that cannot be
                            // converted throws inside this try rather than later during binding.
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => Convert.ToDouble(x.ShowUnitPercent) < Convert.ToDouble("-" + xflTextBox.Text)).ToList();
                            break;
                        // "大于" compares against the positive input: text "5" keeps 5.5 but not 5.
                        case "大于":
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => Convert.ToDouble(x.ShowUnitPercent) > Convert.ToDouble(xflTextBox.Text)).ToList();
                            break;
                        // Uses exact double equality, so "2" matches "2.0" but not 1.9999.
                        case "等于":
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => Convert.ToDouble(x.ShowUnitPercent) == Convert.ToDouble(xflTextBox.Text)).ToList();
                            break;
                        default:
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_TbDj;
                            break;
                    }
                }
                else if (treeNodeName.Equals("差值费用"))
                {
                    // The same filters as above, applied to the difference-cost list.
                    switch (compareType)
                    {
                        case "小于":
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj.Where(x => Convert.ToDouble(x.ShowUnitPercent) < Convert.ToDouble("-" + xflTextBox.Text)).ToList();
                            break;
                        case "大于":
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj.Where(x => Convert.ToDouble(x.ShowUnitPercent) > Convert.ToDouble(xflTextBox.Text)).ToList();
                            break;
                        case "等于":
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj.Where(x => Convert.ToDouble(x.ShowUnitPercent) == Convert.ToDouble(xflTextBox.Text)).ToList();
                            break;
                        default:
                            kzjBjTbDjGridList.DataSource = GlobalQingBiao.gDate.listKzjBj_CsfDj;
                            break;
                    }
                }

                kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
            }
            catch (Exception ex)
            {
                // When a conversion fails, the previous DataSource stays bound and tooltips are
                // not reapplied; only a log line records the failure.
                Log.Write2LogFiles("【" + compareType + "】下浮率比较报错" + ex.Message + Environment.NewLine + ex.StackTrace);

            }
        }
    }
}
