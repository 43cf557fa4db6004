using DSkin;
using DSkin.Controls;
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QingBiaoKzjResultControl : DSkinUserControl
    {
        /// <summary>
        /// 对比列
        /// </summary>
        /// <param name="compareType">对比类别</param>
        private void DJGridCECompare(string compareType)
        {
            try
            {
                if (this.xflTextBox.Text != "")
                {
                    if (this.treeNodeName == "投标报价")
                    {
                        if (compareType == "floatBHBiggerThanCS")
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => Math.Round(Convert.ToDouble(x.ZongHeUnitPrice) - Convert.ToDouble(x.ZongHeTotalPrice)) > Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHSmallerThanCS")
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => Math.Round(Convert.ToDouble(x.ZongHeUnitPrice) - Convert.ToDouble(x.ZongHeTotalPrice)) < Convert.ToDouble("-" + this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHEqualCS")
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_TbDj.Where(x => Math.Round(Convert.ToDouble(x.ZongHeUnitPrice) - Convert.ToDouble(x.ZongHeTotalPrice)) == Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_TbDj);
                        }
                    }
                    else if (this.treeNodeName == "差值费用")
                    {
                        if (compareType == "floatBHBiggerThanCS")
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_CsfDj.Where(x => Math.Round(x.ZongHeUnitPrice - x.ZongHeTotalPrice) > Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHSmallerThanCS")
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_CsfDj.Where(x => Math.Round(x.ZongHeUnitPrice - x.ZongHeTotalPrice) < Convert.ToDouble("-" + this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHEqualCS")
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_CsfDj.Where(x => Math.Round(x.ZongHeUnitPrice - x.ZongHeTotalPrice) == Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else
                        {
                            this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_CsfDj);
                        }
                    }
                }
                else
                {
                    if (this.treeNodeName == "投标报价")
                    {
                        this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_TbDj);
                    }
                    else if (this.treeNodeName == "差值费用")
                    {
                        this.kzjBjTbDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_CsfDj);
                    }
                }
                this.kzjBjTbDjGridList = formHelper.SetToolTip(this.kzjBjTbDjGridList, false);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("DJGridCECompare方法出错，compareType：" + compareType + "，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void XFLRCJXYBtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (!IsNumericText(this.XFLRCJXYTBox.Text))
                    {
                        new MessageForm("消防料溶解度上限必须为数字！", MessageForm.eMessageType.Warning).Show();
                        return;
                    }

                    List<QingBiao_Data_KzjBj_RcjDj> listR = new List<QingBiao_Data_KzjBj_RcjDj>();
                    if (this.XFLRCJXYTBox.Text == "")
                    {
                        this.kzjBjRcjDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_RcjDj);
                        kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                    }
                    else
                    {
                        foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                        {
                            if ((Convert.ToDouble(item.ShowMaterialUnitPrice.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text))
                                || (Convert.ToDouble(item.ShowLaborUnitPrice.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text))
                                || (Convert.ToDouble(item.ShowMachineUnitPrice.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text))
                                || (Convert.ToDouble(item.ShowOverheadUnitPrice.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text)))
                            {
                                listR.Add(item);
                            }
                        }

                        this.kzjBjRcjDjGridList.SetDataSource(listR);
                        kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList,false);
                    }

                }
                catch (Exception ex)
                {
                    Log.Write2LogFiles("QBResult-制样（结果）--XFLRCJXYTBox比较出错！" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        private void XFLRCJDYBtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (!IsNumericText(this.XFLRCJDYTBox.Text))
                    {
                        new MessageForm("消防料溶解度下限必须为数字！", MessageForm.eMessageType.Warning).Show();
                        return;
                    }

                    List<QingBiao_Data_KzjBj_RcjDj> listR = new List<QingBiao_Data_KzjBj_RcjDj>();

                    if (this.XFLRCJDYTBox.Text == "")
                    {
                        this.kzjBjRcjDjGridList.SetDataSource(GlobalQingBiao.gDate.listKzjBj_RcjDj);
                        kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                    }
                    else
                    {
                        foreach (var item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                        {
                            if((Convert.ToDouble(item.ShowMaterialUnitPrice.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text))
                                || (Convert.ToDouble(item.ShowLaborUnitPrice.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text))
                                || (Convert.ToDouble(item.ShowMachineUnitPrice.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text))
                                || (Convert.ToDouble(item.ShowOverheadUnitPrice.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text)))
                            listR.Add(item);
                        }

                        this.kzjBjRcjDjGridList.SetDataSource(listR);
                        kzjBjTbDjGridList = formHelper.SetToolTip(kzjBjTbDjGridList, false);
                    }

                }
                catch (Exception ex)
                {
                    Log.Write2LogFiles("QBResult-制样（结果）--XFLRCJDYTBox比较出错！" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }
    }
}
