using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;

namespace RenveBex.AnBiaoOptimization.CheckControl
{
    /// <summary>
    /// 暗标检查结果：对技术标文件执行暗标检查，按检查点列出结果，双击未通过的检查点查看错误明细
    /// </summary>
    public class checkResult : DSkinForm
    {
        /// <summary>待检查的技术标文件</summary>
        public string[] anBiaoFilePath;
        /// <summary>格式化文件路径（为空时用清标项目的标书规范路径）</summary>
        public string anbiaoformatPath;

        private DSkin.Controls.DSkinLabel lblTitle;
        private DSkin.Controls.DSkinListBox lbCheckList;

        public checkResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取暗标检查结果
        /// </summary>
        /// <param name="bidCode">标段编号</param>
        public void getABResult(string bidCode)
        {
            try
            {
                lblTitle.Text = "暗标检查结果" + (string.IsNullOrEmpty(bidCode) ? "" : "（标段：" + bidCode + "）");
                if (!string.IsNullOrEmpty(anbiaoformatPath))
                {
                    GlobalQingBiao.gPro.AnBiaoFormatPath = anbiaoformatPath;
                }
                Dictionary<string, string> checkList = AnBiaoHelper.GetCheckList();
                Dictionary<string, string> requirements = AnBiaoHelper.GetCheckListRequirement();
                // 结果为 "True" 表示该类检查存在错误（同 AnBiaoHelper.GetAnBiaoErrCnt）
                Dictionary<string, string> results = AnBiaoHelper.GetCheckListResult(anBiaoFilePath);
                lbCheckList.Items.Clear();
                foreach (KeyValuePair<string, string> item in checkList)
                {
                    string requirement;
                    string result;
                    requirements.TryGetValue(item.Key, out requirement);
                    results.TryGetValue(item.Key, out result);
                    CheckPoint point = new CheckPoint(item.Key, item.Value, requirement ?? "", result == "True");
                    point.Width = lbCheckList.ClientSize.Width;
                    point.ResetColumn();
                    lbCheckList.Items.Add(point);
                }
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("getABResult" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageForm message = new MessageForm("出现异常，请截图后联系模块提供方！", MessageForm.eMessageType.Warning);
                message.ShowDialog(this);
            }
        }

        private void lbCheckList_DoubleClick(object sender, EventArgs e)
        {
            CheckPoint point = lbCheckList.SelectedItem as CheckPoint;
            if (point != null)
            {
                point.ShowErrors();
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.lbCheckList = new DSkin.Controls.DSkinListBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new System.Drawing.Point(20, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(600, 25);
            this.lblTitle.Text = "暗标检查结果";
            // 
            // lbCheckList
            // 
            this.lbCheckList.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbCheckList.ItemHeight = 40;
            this.lbCheckList.Location = new System.Drawing.Point(20, 50);
            this.lbCheckList.Name = "lbCheckList";
            this.lbCheckList.Size = new System.Drawing.Size(760, 480);
            this.lbCheckList.DoubleClick += new System.EventHandler(this.lbCheckList_DoubleClick);
            // 
            // checkResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Controls.Add(this.lbCheckList);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "checkResult";
            this.ShowInTaskbar = false;
            this.Text = "暗标检查结果";
            this.ResumeLayout(false);
        }
    }
}
