using DSkin;
using DSkin.Controls;
using Alvorio.CommonUI.Forms;
using Alvorio.KF11b.Bizlogic;
using Alvorio.QB.BizLogic;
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
                    if (this.treeNodeName == QBEnumHelper.BulidTreeNodeTypeName[BuildTreeNodeType.KZJTBJDTree])
                    {
                        if (compareType == "floatBHBiggerThanCS")
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_TbDj.Where(x => Math.Round(Convert.ToDouble(x.wtdj) - Convert.ToDouble(x.htdj)) > Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHSmallerThanCS")
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_TbDj.Where(x => Math.Round(Convert.ToDouble(x.wtdj) - Convert.ToDouble(x.htdj)) < Convert.ToDouble("-" + this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHEqualCS")
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_TbDj.Where(x => Math.Round(Convert.ToDouble(x.wtdj) - Convert.ToDouble(x.htdj)) == Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList, ZhengQing.qingBiao.listKzjBj_TbDj);
                        }
                    }
                    else if (this.treeNodeName == QBEnumHelper.BulidTreeNodeTypeName[BuildTreeNodeType.KZJBJCSFTree])
                    {
                        if (compareType == "floatBHBiggerThanCS")
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_CsfDj.Where(x => Math.Round(x.ysdj - x.htdj) > Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHSmallerThanCS")
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_CsfDj.Where(x => Math.Round(x.ysdj - x.htdj) < Convert.ToDouble("-" + this.xflTextBox.Text)).ToList());
                        }
                        else if (compareType == "floatBHEqualCS")
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_CsfDj.Where(x => Math.Round(x.ysdj - x.htdj) == Convert.ToDouble(this.xflTextBox.Text)).ToList());
                        }
                        else
                        {
                            DGridHelper.FillDGrid(this.kzjBjTbDjGridList, ZhengQing.qingBiao.listKzjBj_CsfDj);
                        }
                    }
                }
                else
                {
                    if (this.treeNodeName == QBEnumHelper.BulidTreeNodeTypeName[BuildTreeNodeType.KZJTBJDTree])
                    {
                        DGridHelper.FillDGrid(this.kzjBjTbDjGridList, ZhengQing.qingBiao.listKzjBj_TbDj);
                    }
                    else if (this.treeNodeName == QBEnumHelper.BulidTreeNodeTypeName[BuildTreeNodeType.KZJBJCSFTree])
                    {
                        DGridHelper.FillDGrid(this.kzjBjTbDjGridList,
                                ZhengQing.qingBiao.listKzjBj_CsfDj);
                    }
                }
                this.kzjBjTbDjGridList = (DSkinGridList)formHelper.TableHeadInfo_SelectControl(this.kzjBjTbDjGridList, false);
            }
            catch (Exception ex)
            {
                QingBiaoHelper.WriteErrorLog("DJGridCECompare方法出错，compareType：" + compareType + "，错误信息：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void XFLRCJXYBtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (!this.XFLRCJXYTBox.Text.IsReal())
                    {
                        new MessageForm("消防料溶解度上限必须为数字！", 2).Show();
                        return;
                    }

                    List<QingBiao_Data_KzjBj_RcjDj> listR = new List<QingBiao_Data_KzjBj_RcjDj>();
                    if (this.XFLRCJXYTBox.Text == "")
                    {
                        DGridHelper.FillDGrid(this.kzjBjRcjDjGridList, ZhengQing.qingBiao.listKzjBj_RcjDj);
                        kzjBjTbDjGridList = (DSkinGridList)formHelper.TableHeadInfo_SelectControl(kzjBjTbDjGridList, false);
                    }
                    else
                    {
                        foreach (var item in ZhengQing.qingBiao.listKzjBj_RcjDj)
                        {
                            if ((Convert.ToDouble(item.batteryhwsxz.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text))
                                || (Convert.ToDouble(item.batteryhwxxz.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text))
                                || (Convert.ToDouble(item.fbhwz.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text))
                                || (Convert.ToDouble(item.xhxdhwz.Replace("#", "")) < Convert.ToDouble(this.XFLRCJXYTBox.Text)))
                            {
                                listR.Add(item);
                            }
                        }

                        DGridHelper.FillDGrid(this.kzjBjRcjDjGridList, listR);
                        kzjBjTbDjGridList = (DSkinGridList)formHelper.TableHeadInfo_SelectControl(kzjBjTbDjGridList,false);
                    }

                }
                catch (Exception ex)
                {
                    QingBiaoHelper.WriteErrorLog("QBResult-制样（结果）--XFLRCJXYTBox比较出错！" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        private void XFLRCJDYBtn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    if (!this.XFLRCJDYTBox.Text.IsReal())
                    {
                        new MessageForm("消防料溶解度下限必须为数字！", 2).Show();
                        return;
                    }

                    List<QingBiao_Data_KzjBj_RcjDj> listR = new List<QingBiao_Data_KzjBj_RcjDj>();

                    if (this.XFLRCJDYTBox.Text == "")
                    {
                        DGridHelper.FillDGrid(this.kzjBjRcjDjGridList, ZhengQing.qingBiao.listKzjBj_RcjDj);
                        kzjBjTbDjGridList = (DSkinGridList)formHelper.TableHeadInfo_SelectControl(kzjBjTbDjGridList, false);
                    }
                    else
                    {
                        foreach (var item in ZhengQing.qingBiao.listKzjBj_RcjDj)
                        {
                            if((Convert.ToDouble(item.batteryhwsxz.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text))
                                || (Convert.ToDouble(item.batteryhwxxz.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text))
                                || (Convert.ToDouble(item.fbhwz.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text))
                                || (Convert.ToDouble(item.xhxdhwz.Replace("#", "")) > Convert.ToDouble(this.XFLRCJDYTBox.Text)))
                            listR.Add(item);
                        }

                        DGridHelper.FillDGrid(this.kzjBjRcjDjGridList, listR);
                        kzjBjTbDjGridList = (DSkinGridList)formHelper.TableHeadInfo_SelectControl(kzjBjTbDjGridList, false);
                    }

                }
                catch (Exception ex)
                {
                    QingBiaoHelper.WriteErrorLog("QBResult-制样（结果）--XFLRCJDYTBox比较出错！" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }
    }
}
