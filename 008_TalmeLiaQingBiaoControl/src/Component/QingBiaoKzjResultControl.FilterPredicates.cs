using DSkin.Controls;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QingBiaoKzjResultControl : DSkinUserControl
    {
        private static bool HasMatchingAreaCode(object x)
        {
            // The null check runs first, so IsSameAreaCode only ever sees a non-null value;
            // GetItemValue is read twice.
            return GetItemValue(x) != null && IsSameAreaCode(GetItemValue(x), GlobalQingBiao.gPro.AreaCode);
        }

        private static string AsText(object o)
        {
            return (string)GetItemValue(o);
        }

        private static string BuildPathText(object d)
        {
            // string.Concat treats a null argument as empty, so a null item yields "" instead of
            // null.
            return string.Concat("", (string)d);
        }

        private bool IsTbBelowFilter(QingBiao_Data_KzjBj_TbDj x)
        {
            // "Below" compares against the negated threshold: "-12.5%" with text "10" gives -12.5
            // < -10, true. Text that already starts with "-" becomes "--…" and fails to parse.
            return Convert.ToDouble(x.YinHanSuiMun.Replace("%", "")) < Convert.ToDouble("-" + xflTextBox.Text);
        }

        private bool IsTbAboveFilter(QingBiao_Data_KzjBj_TbDj x)
        {
            return Convert.ToDouble(x.YinHanSuiMun.Replace("%", "")) > Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsTbEqualToFilter(QingBiao_Data_KzjBj_TbDj x)
        {
            // Exact double equality, so "5" matches "5%" and "5.0%" but not "4.999%".
            return Convert.ToDouble(x.YinHanSuiMun.Replace("%", "")) == Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsCsfBelowFilter(QingBiao_Data_KzjBj_CsfDj x)
        {
            return Convert.ToDouble(x.YinHanSuiMun.Replace("%", "")) < Convert.ToDouble("-" + xflTextBox.Text);
        }

        private bool IsCsfAboveFilter(QingBiao_Data_KzjBj_CsfDj x)
        {
            return Convert.ToDouble(x.YinHanSuiMun.Replace("%", "")) > Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsCsfEqualToFilter(QingBiao_Data_KzjBj_CsfDj x)
        {
            return Convert.ToDouble(x.YinHanSuiMun.Replace("%", "")) == Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsTbDifferenceBelowFilter(QingBiao_Data_KzjBj_TbDj x)
        {
            // Math.Round rounds halves to even (2.5 gives 2): 105.6 minus 100 rounds to 6, which
            // passes "above" with text "5".
            return Math.Round(Convert.ToDouble(x.ZhuZhanFei) - Convert.ToDouble(x.BuZhuZhanFei)) < Convert.ToDouble("-" + xflTextBox.Text);
        }

        private bool IsTbDifferenceAboveFilter(QingBiao_Data_KzjBj_TbDj x)
        {
            return Math.Round(Convert.ToDouble(x.ZhuZhanFei) - Convert.ToDouble(x.BuZhuZhanFei)) > Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsTbDifferenceEqualToFilter(QingBiao_Data_KzjBj_TbDj x)
        {
            // The rounded difference is whole, so a fractional threshold such as "5.5" never
            // matches.
            return Math.Round(Convert.ToDouble(x.ZhuZhanFei) - Convert.ToDouble(x.BuZhuZhanFei)) == Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsCsfDifferenceBelowFilter(QingBiao_Data_KzjBj_CsfDj x)
        {
            return Math.Round(Convert.ToDouble(x.ZhuZhanFei) - Convert.ToDouble(x.BuZhuZhanFei)) < Convert.ToDouble("-" + xflTextBox.Text);
        }

        private bool IsCsfDifferenceAboveFilter(QingBiao_Data_KzjBj_CsfDj x)
        {
            return Math.Round(Convert.ToDouble(x.ZhuZhanFei) - Convert.ToDouble(x.BuZhuZhanFei)) > Convert.ToDouble(xflTextBox.Text);
        }

        private bool IsCsfDifferenceEqualToFilter(QingBiao_Data_KzjBj_CsfDj x)
        {
            return Math.Round(Convert.ToDouble(x.ZhuZhanFei) - Convert.ToDouble(x.BuZhuZhanFei)) == Convert.ToDouble(xflTextBox.Text);
        }
    }
}
