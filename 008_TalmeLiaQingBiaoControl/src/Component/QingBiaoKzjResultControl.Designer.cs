using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QingBiaoKzjResultControl : DSkin.Controls.DSkinUserControl
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QingBiaoKzjResultControl));
            DSkin.Controls.BlendColor blendColor1 = new DSkin.Controls.BlendColor();
            this.BSJCLeftTabCtr = new DSkin.Controls.DSkinTabControl();
            this.KZJBJLeftTabPage = new DSkin.Controls.DSkinTabPage();
            this.KZJBJTreeVeiw = new DSkin.Controls.DSkinTreeView();
            this.KZJBJRightTabCtr = new DSkin.Controls.DSkinTabControl();
            this.KZJBJRightTabPage = new DSkin.Controls.DSkinTabPage();
            this.XFLValueLbl = new DSkin.Controls.DSkinLabel();
            this.KZJZJValueLbl = new DSkin.Controls.DSkinLabel();
            this.TBBJZJValueLbl = new DSkin.Controls.DSkinLabel();
            this.XFLLbl = new DSkin.Controls.DSkinLabel();
            this.KZJZJLbl = new DSkin.Controls.DSkinLabel();
            this.TBBJZJLbl = new DSkin.Controls.DSkinLabel();
            this.XFLPictureBox = new DSkin.Controls.DSkinPictureBox();
            this.KZJZJPictureBox = new DSkin.Controls.DSkinPictureBox();
            this.TBBJZJPictureBox = new DSkin.Controls.DSkinPictureBox();
            this.XFLBackPictureBox = new DSkin.Controls.DSkinPictureBox();
            this.KZJZJBackPictureBox = new DSkin.Controls.DSkinPictureBox();
            this.TBBJZJBackPictureBox = new DSkin.Controls.DSkinPictureBox();
            this.KZJBJTJDJGridTabPage = new DSkin.Controls.DSkinTabPage();
            this.xflTextBox = new DSkin.Controls.DSkinTextBox();
            this.symbolLbl = new DSkin.Controls.DSkinLabel();
            this.combSelectType = new DSkin.Controls.DSkinComboBox();
            this.combCompareType = new DSkin.Controls.DSkinComboBox();
            this.SearchBtn = new DSkin.Controls.DSkinButton();
            this.BFHTBJDDDYLbl = new DSkin.Controls.DSkinLabel();
            this.XFLValueBox = new DSkin.Controls.DSkinTextBox();
            this.XFLTBJDXYLbl = new DSkin.Controls.DSkinLabel();
            this.kzjBjTbDjGridList = new DSkin.Controls.DSkinGridList();
            this.KZJBJGradientBrush = new DSkin.Controls.DSkinLinearGradientBrush();
            this.KZJBJRCJGridTabPage = new DSkin.Controls.DSkinTabPage();
            this.XFLRCJDDYBtn = new DSkin.Controls.DSkinButton();
            this.XFLRCJDDYTBox = new DSkin.Controls.DSkinTextBox();
            this.BFHRCJDDYLbl = new DSkin.Controls.DSkinLabel();
            this.XFLRCJDDYLbl = new DSkin.Controls.DSkinLabel();
            this.kzjBjRcjDjGridList = new DSkin.Controls.DSkinGridList();
            this.XFLRCJDYBtn = new DSkin.Controls.DSkinButton();
            this.XFLRCJXYBtn = new DSkin.Controls.DSkinButton();
            this.XFLRCJDYTBox = new DSkin.Controls.DSkinTextBox();
            this.BFRCJHDYLbl = new DSkin.Controls.DSkinLabel();
            this.BFHRCJXYLbl = new DSkin.Controls.DSkinLabel();
            this.XFLRCJXYTBox = new DSkin.Controls.DSkinTextBox();
            this.XFLRCJDYLbl = new DSkin.Controls.DSkinLabel();
            this.XFLRCJXYLbl = new DSkin.Controls.DSkinLabel();
            this.KZJBJAllTabCtr = new DSkin.Controls.DSkinTabControl();
            this.KZJBJHDTabPage = new DSkin.Controls.DSkinTabPage();
            this.KZJBJNDTabPage = new DSkin.Controls.DSkinTabPage();
            this.ImportKzjPictureBoxBtn = new DSkin.Controls.DSkinPictureBox();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.NoDatePictureBox = new DSkin.Controls.DSkinPictureBox();
            this.BSJCLeftTabCtr.SuspendLayout();
            this.KZJBJLeftTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KZJBJTreeVeiw)).BeginInit();
            this.KZJBJRightTabCtr.SuspendLayout();
            this.KZJBJRightTabPage.SuspendLayout();
            this.KZJBJTJDJGridTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kzjBjTbDjGridList)).BeginInit();
            this.KZJBJRCJGridTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kzjBjRcjDjGridList)).BeginInit();
            this.KZJBJAllTabCtr.SuspendLayout();
            this.KZJBJHDTabPage.SuspendLayout();
            this.KZJBJNDTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // BSJCLeftTabCtr
            // 
            this.BSJCLeftTabCtr.BackColor = System.Drawing.Color.White;
            this.BSJCLeftTabCtr.Controls.Add(this.KZJBJLeftTabPage);
            this.BSJCLeftTabCtr.Location = new System.Drawing.Point(3, 6);
            this.BSJCLeftTabCtr.Name = "BSJCLeftTabCtr";
            this.BSJCLeftTabCtr.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.BSJCLeftTabCtr.Size = new System.Drawing.Size(227, 538);
            this.BSJCLeftTabCtr.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.BSJCLeftTabCtr.TabIndex = 2;
            // 
            // KZJBJLeftTabPage
            // 
            this.KZJBJLeftTabPage.BackColor = System.Drawing.Color.White;
            this.KZJBJLeftTabPage.Controls.Add(this.KZJBJTreeVeiw);
            this.KZJBJLeftTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJBJLeftTabPage.Location = new System.Drawing.Point(0, 22);
            this.KZJBJLeftTabPage.Name = "KZJBJLeftTabPage";
            this.KZJBJLeftTabPage.Size = new System.Drawing.Size(227, 516);
            this.KZJBJLeftTabPage.TabIndex = 0;
            // 
            // KZJBJTreeVeiw
            // 
            this.KZJBJTreeVeiw.BackColor = System.Drawing.Color.White;
            this.KZJBJTreeVeiw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KZJBJTreeVeiw.Image = ((System.Drawing.Image)(resources.GetObject("KZJBJTreeVeiw.Image")));
            this.KZJBJTreeVeiw.Location = new System.Drawing.Point(15, -8);
            this.KZJBJTreeVeiw.Name = "KZJBJTreeVeiw";
            this.KZJBJTreeVeiw.Size = new System.Drawing.Size(209, 520);
            this.KZJBJTreeVeiw.TabIndex = 0;
            // 
            // KZJBJRightTabCtr
            // 
            this.KZJBJRightTabCtr.BackColor = System.Drawing.Color.White;
            this.KZJBJRightTabCtr.ButtonSize = new System.Drawing.Size(96, 1);
            this.KZJBJRightTabCtr.Controls.Add(this.KZJBJRightTabPage);
            this.KZJBJRightTabCtr.Controls.Add(this.KZJBJTJDJGridTabPage);
            this.KZJBJRightTabCtr.Controls.Add(this.KZJBJRCJGridTabPage);
            this.KZJBJRightTabCtr.Location = new System.Drawing.Point(236, 6);
            this.KZJBJRightTabCtr.Name = "KZJBJRightTabCtr";
            this.KZJBJRightTabCtr.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.KZJBJRightTabCtr.Size = new System.Drawing.Size(958, 538);
            this.KZJBJRightTabCtr.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.KZJBJRightTabCtr.TabIndex = 1;
            // 
            // KZJBJRightTabPage
            // 
            this.KZJBJRightTabPage.BackColor = System.Drawing.Color.Transparent;
            this.KZJBJRightTabPage.Controls.Add(this.XFLValueLbl);
            this.KZJBJRightTabPage.Controls.Add(this.KZJZJValueLbl);
            this.KZJBJRightTabPage.Controls.Add(this.TBBJZJValueLbl);
            this.KZJBJRightTabPage.Controls.Add(this.XFLLbl);
            this.KZJBJRightTabPage.Controls.Add(this.KZJZJLbl);
            this.KZJBJRightTabPage.Controls.Add(this.TBBJZJLbl);
            this.KZJBJRightTabPage.Controls.Add(this.XFLPictureBox);
            this.KZJBJRightTabPage.Controls.Add(this.KZJZJPictureBox);
            this.KZJBJRightTabPage.Controls.Add(this.TBBJZJPictureBox);
            this.KZJBJRightTabPage.Controls.Add(this.XFLBackPictureBox);
            this.KZJBJRightTabPage.Controls.Add(this.KZJZJBackPictureBox);
            this.KZJBJRightTabPage.Controls.Add(this.TBBJZJBackPictureBox);
            this.KZJBJRightTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJBJRightTabPage.Location = new System.Drawing.Point(0, 1);
            this.KZJBJRightTabPage.Name = "KZJBJRightTabPage";
            this.KZJBJRightTabPage.Size = new System.Drawing.Size(958, 537);
            this.KZJBJRightTabPage.TabIndex = 0;
            // 
            // XFLValueLbl
            // 
            this.XFLValueLbl.AutoSize = false;
            this.XFLValueLbl.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.XFLValueLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(166)))), ((int)(((byte)(66)))));
            this.XFLValueLbl.Location = new System.Drawing.Point(626, 231);
            this.XFLValueLbl.Name = "XFLValueLbl";
            this.XFLValueLbl.Size = new System.Drawing.Size(250, 31);
            this.XFLValueLbl.TabIndex = 11;
            this.XFLValueLbl.Text = "利息附加费：";
            this.XFLValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // KZJZJValueLbl
            // 
            this.KZJZJValueLbl.AutoSize = false;
            this.KZJZJValueLbl.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.KZJZJValueLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(141)))), ((int)(((byte)(236)))));
            this.KZJZJValueLbl.Location = new System.Drawing.Point(353, 231);
            this.KZJZJValueLbl.Name = "KZJZJValueLbl";
            this.KZJZJValueLbl.Size = new System.Drawing.Size(250, 31);
            this.KZJZJValueLbl.TabIndex = 10;
            this.KZJZJValueLbl.Text = "无";
            this.KZJZJValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TBBJZJValueLbl
            // 
            this.TBBJZJValueLbl.AutoSize = false;
            this.TBBJZJValueLbl.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TBBJZJValueLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(141)))), ((int)(((byte)(236)))));
            this.TBBJZJValueLbl.Location = new System.Drawing.Point(77, 231);
            this.TBBJZJValueLbl.Name = "TBBJZJValueLbl";
            this.TBBJZJValueLbl.Size = new System.Drawing.Size(250, 31);
            this.TBBJZJValueLbl.TabIndex = 9;
            this.TBBJZJValueLbl.Text = "无";
            this.TBBJZJValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // XFLLbl
            // 
            this.XFLLbl.AutoSize = false;
            this.XFLLbl.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.XFLLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.XFLLbl.Location = new System.Drawing.Point(626, 176);
            this.XFLLbl.Name = "XFLLbl";
            this.XFLLbl.Size = new System.Drawing.Size(250, 28);
            this.XFLLbl.TabIndex = 8;
            this.XFLLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // KZJZJLbl
            // 
            this.KZJZJLbl.AutoSize = false;
            this.KZJZJLbl.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.KZJZJLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.KZJZJLbl.Location = new System.Drawing.Point(353, 176);
            this.KZJZJLbl.Name = "KZJZJLbl";
            this.KZJZJLbl.Size = new System.Drawing.Size(250, 28);
            this.KZJZJLbl.TabIndex = 7;
            this.KZJZJLbl.Text = "利息附加费：";
            this.KZJZJLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TBBJZJLbl
            // 
            this.TBBJZJLbl.AutoSize = false;
            this.TBBJZJLbl.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.TBBJZJLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.TBBJZJLbl.Location = new System.Drawing.Point(77, 176);
            this.TBBJZJLbl.Name = "TBBJZJLbl";
            this.TBBJZJLbl.Size = new System.Drawing.Size(250, 28);
            this.TBBJZJLbl.TabIndex = 6;
            this.TBBJZJLbl.Text = "单位名称：";
            this.TBBJZJLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // XFLPictureBox
            // 
            this.XFLPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("XFLPictureBox.Image")));
            this.XFLPictureBox.Location = new System.Drawing.Point(638, 85);
            this.XFLPictureBox.Name = "XFLPictureBox";
            this.XFLPictureBox.Size = new System.Drawing.Size(52, 52);
            this.XFLPictureBox.TabIndex = 5;
            // 
            // KZJZJPictureBox
            // 
            this.KZJZJPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("KZJZJPictureBox.Image")));
            this.KZJZJPictureBox.Location = new System.Drawing.Point(364, 85);
            this.KZJZJPictureBox.Name = "KZJZJPictureBox";
            this.KZJZJPictureBox.Size = new System.Drawing.Size(52, 52);
            this.KZJZJPictureBox.TabIndex = 4;
            // 
            // TBBJZJPictureBox
            // 
            this.TBBJZJPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("TBBJZJPictureBox.Image")));
            this.TBBJZJPictureBox.Location = new System.Drawing.Point(87, 85);
            this.TBBJZJPictureBox.Name = "TBBJZJPictureBox";
            this.TBBJZJPictureBox.Size = new System.Drawing.Size(52, 52);
            this.TBBJZJPictureBox.TabIndex = 3;
            // 
            // XFLBackPictureBox
            // 
            this.XFLBackPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("XFLBackPictureBox.BackgroundImage")));
            this.XFLBackPictureBox.Image = null;
            this.XFLBackPictureBox.Location = new System.Drawing.Point(625, 72);
            this.XFLBackPictureBox.Name = "XFLBackPictureBox";
            this.XFLBackPictureBox.Size = new System.Drawing.Size(252, 310);
            this.XFLBackPictureBox.TabIndex = 2;
            // 
            // KZJZJBackPictureBox
            // 
            this.KZJZJBackPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("KZJZJBackPictureBox.BackgroundImage")));
            this.KZJZJBackPictureBox.Image = null;
            this.KZJZJBackPictureBox.Location = new System.Drawing.Point(352, 72);
            this.KZJZJBackPictureBox.Name = "KZJZJBackPictureBox";
            this.KZJZJBackPictureBox.Size = new System.Drawing.Size(252, 310);
            this.KZJZJBackPictureBox.TabIndex = 1;
            // 
            // TBBJZJBackPictureBox
            // 
            this.TBBJZJBackPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TBBJZJBackPictureBox.BackgroundImage")));
            this.TBBJZJBackPictureBox.Image = null;
            this.TBBJZJBackPictureBox.Location = new System.Drawing.Point(76, 72);
            this.TBBJZJBackPictureBox.Name = "TBBJZJBackPictureBox";
            this.TBBJZJBackPictureBox.Size = new System.Drawing.Size(252, 310);
            this.TBBJZJBackPictureBox.TabIndex = 0;
            // 
            // KZJBJTJDJGridTabPage
            // 
            this.KZJBJTJDJGridTabPage.BackColor = System.Drawing.Color.Transparent;
            this.KZJBJTJDJGridTabPage.Controls.Add(this.xflTextBox);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.symbolLbl);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.combSelectType);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.combCompareType);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.SearchBtn);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.BFHTBJDDDYLbl);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.XFLValueBox);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.XFLTBJDXYLbl);
            this.KZJBJTJDJGridTabPage.Controls.Add(this.kzjBjTbDjGridList);
            this.KZJBJTJDJGridTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJBJTJDJGridTabPage.Location = new System.Drawing.Point(0, 1);
            this.KZJBJTJDJGridTabPage.Name = "KZJBJTJDJGridTabPage";
            this.KZJBJTJDJGridTabPage.Size = new System.Drawing.Size(958, 537);
            this.KZJBJTJDJGridTabPage.TabIndex = 1;
            this.KZJBJTJDJGridTabPage.Text = "对比最大税金";
            // 
            // xflTextBox
            // 
            this.xflTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.xflTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xflTextBox.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.xflTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.xflTextBox.Location = new System.Drawing.Point(553, 12);
            this.xflTextBox.Name = "xflTextBox";
            this.xflTextBox.Size = new System.Drawing.Size(92, 22);
            this.xflTextBox.TabIndex = 31;
            // 
            // symbolLbl
            // 
            this.symbolLbl.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.symbolLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.symbolLbl.Location = new System.Drawing.Point(521, 5);
            this.symbolLbl.Name = "symbolLbl";
            this.symbolLbl.Size = new System.Drawing.Size(28, 29);
            this.symbolLbl.TabIndex = 30;
            this.symbolLbl.Text = ">=";
            // 
            // combSelectType
            // 
            this.combSelectType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.combSelectType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.combSelectType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.combSelectType.Location = new System.Drawing.Point(250, 5);
            this.combSelectType.Name = "combSelectType";
            this.combSelectType.Size = new System.Drawing.Size(100, 36);
            this.combSelectType.TabIndex = 28;
            this.combSelectType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.combSelectType.TextChanged += new System.EventHandler(this.combSelectType_TextChanged);
            // 
            // combCompareType
            // 
            this.combCompareType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.combCompareType.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.combCompareType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(209)))), ((int)(((byte)(233)))));
            this.combCompareType.Location = new System.Drawing.Point(391, 5);
            this.combCompareType.Name = "combCompareType";
            this.combCompareType.Size = new System.Drawing.Size(100, 36);
            this.combCompareType.TabIndex = 28;
            this.combCompareType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.combCompareType.TextChanged += new System.EventHandler(this.combCompareType_TextChanged);
            // 
            // SearchBtn
            // 
            this.SearchBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.SearchBtn.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.SearchBtn.ForeColor = System.Drawing.Color.White;
            this.SearchBtn.Location = new System.Drawing.Point(719, 3);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new System.Drawing.Size(77, 40);
            this.SearchBtn.TabIndex = 12;
            this.SearchBtn.Text = "查询";
            this.SearchBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SearchBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SearchBtn_MouseClick);
            // 
            // BFHTBJDDDYLbl
            // 
            this.BFHTBJDDDYLbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.BFHTBJDDDYLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.BFHTBJDDDYLbl.Location = new System.Drawing.Point(657, 11);
            this.BFHTBJDDDYLbl.Name = "BFHTBJDDDYLbl";
            this.BFHTBJDDDYLbl.Size = new System.Drawing.Size(20, 24);
            this.BFHTBJDDDYLbl.TabIndex = 11;
            this.BFHTBJDDDYLbl.Text = "不符合拓扑节点滞纳金：";
            // 
            // XFLValueBox
            // 
            this.XFLValueBox.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.XFLValueBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.XFLValueBox.Location = new System.Drawing.Point(550, 5);
            this.XFLValueBox.Name = "XFLValueBox";
            this.XFLValueBox.ReadOnly = true;
            this.XFLValueBox.Size = new System.Drawing.Size(100, 36);
            this.XFLValueBox.TabIndex = 10;
            this.XFLValueBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // XFLTBJDXYLbl
            // 
            this.XFLTBJDXYLbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.XFLTBJDXYLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.XFLTBJDXYLbl.Location = new System.Drawing.Point(198, 11);
            this.XFLTBJDXYLbl.Name = "XFLTBJDXYLbl";
            this.XFLTBJDXYLbl.Size = new System.Drawing.Size(55, 24);
            this.XFLTBJDXYLbl.TabIndex = 1;
            this.XFLTBJDXYLbl.Text = "资金:";
            this.XFLTBJDXYLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // kzjBjTbDjGridList
            // 
            this.kzjBjTbDjGridList.BackColor = System.Drawing.Color.Transparent;
            this.kzjBjTbDjGridList.Background = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.kzjBjTbDjGridList.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.kzjBjTbDjGridList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.kzjBjTbDjGridList.Location = new System.Drawing.Point(4, 47);
            this.kzjBjTbDjGridList.Name = "kzjBjTbDjGridList";
            this.kzjBjTbDjGridList.RowHeight = 30;
            this.kzjBjTbDjGridList.Size = new System.Drawing.Size(951, 485);
            this.kzjBjTbDjGridList.TabIndex = 0;
            // 
            // KZJBJGradientBrush
            // 
            blendColor1.Color = System.Drawing.Color.White;
            blendColor1.Position = 1F;
            this.KZJBJGradientBrush.Colors.AddRange(new DSkin.Controls.BlendColor[] {
        blendColor1});
            this.KZJBJGradientBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            // 
            // KZJBJRCJGridTabPage
            // 
            this.KZJBJRCJGridTabPage.BackColor = System.Drawing.Color.Transparent;
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJDDYBtn);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJDDYTBox);
            this.KZJBJRCJGridTabPage.Controls.Add(this.BFHRCJDDYLbl);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJDDYLbl);
            this.KZJBJRCJGridTabPage.Controls.Add(this.kzjBjRcjDjGridList);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJDYBtn);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJXYBtn);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJDYTBox);
            this.KZJBJRCJGridTabPage.Controls.Add(this.BFRCJHDYLbl);
            this.KZJBJRCJGridTabPage.Controls.Add(this.BFHRCJXYLbl);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJXYTBox);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJDYLbl);
            this.KZJBJRCJGridTabPage.Controls.Add(this.XFLRCJXYLbl);
            this.KZJBJRCJGridTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJBJRCJGridTabPage.Location = new System.Drawing.Point(0, 1);
            this.KZJBJRCJGridTabPage.Name = "KZJBJRCJGridTabPage";
            this.KZJBJRCJGridTabPage.Size = new System.Drawing.Size(958, 537);
            this.KZJBJRCJGridTabPage.TabIndex = 2;
            // 
            // XFLRCJDDYBtn
            // 
            this.XFLRCJDDYBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.XFLRCJDDYBtn.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.XFLRCJDDYBtn.ForeColor = System.Drawing.Color.White;
            this.XFLRCJDDYBtn.Location = new System.Drawing.Point(544, 10);
            this.XFLRCJDDYBtn.Name = "XFLRCJDDYBtn";
            this.XFLRCJDDYBtn.Size = new System.Drawing.Size(74, 24);
            this.XFLRCJDDYBtn.TabIndex = 21;
            this.XFLRCJDDYBtn.Text = "计算";
            this.XFLRCJDDYBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.XFLRCJDDYBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.XFLRCJDDYBtn_MouseClick);
            // 
            // XFLRCJDDYTBox
            // 
            this.XFLRCJDDYTBox.Location = new System.Drawing.Point(426, 13);
            this.XFLRCJDDYTBox.Name = "XFLRCJDDYTBox";
            this.XFLRCJDDYTBox.Size = new System.Drawing.Size(83, 21);
            this.XFLRCJDDYTBox.TabIndex = 20;
            // 
            // BFHRCJDDYLbl
            // 
            this.BFHRCJDDYLbl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BFHRCJDDYLbl.Location = new System.Drawing.Point(521, 13);
            this.BFHRCJDDYLbl.Name = "BFHRCJDDYLbl";
            this.BFHRCJDDYLbl.Size = new System.Drawing.Size(18, 21);
            this.BFHRCJDDYLbl.TabIndex = 19;
            this.BFHRCJDDYLbl.Text = "不符合入参滞纳金税金：";
            // 
            // XFLRCJDDYLbl
            // 
            this.XFLRCJDDYLbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.XFLRCJDDYLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.XFLRCJDDYLbl.Location = new System.Drawing.Point(334, 12);
            this.XFLRCJDDYLbl.Name = "XFLRCJDDYLbl";
            this.XFLRCJDDYLbl.Size = new System.Drawing.Size(88, 24);
            this.XFLRCJDDYLbl.TabIndex = 18;
            // 
            // kzjBjRcjDjGridList
            // 
            this.kzjBjRcjDjGridList.BackColor = System.Drawing.Color.Transparent;
            this.kzjBjRcjDjGridList.Background = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.kzjBjRcjDjGridList.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.kzjBjRcjDjGridList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.kzjBjRcjDjGridList.Location = new System.Drawing.Point(4, 48);
            this.kzjBjRcjDjGridList.Name = "kzjBjRcjDjGridList";
            this.kzjBjRcjDjGridList.RowHeight = 30;
            this.kzjBjRcjDjGridList.Size = new System.Drawing.Size(951, 469);
            this.kzjBjRcjDjGridList.TabIndex = 17;
            // 
            // XFLRCJDYBtn
            // 
            this.XFLRCJDYBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.XFLRCJDYBtn.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.XFLRCJDYBtn.ForeColor = System.Drawing.Color.White;
            this.XFLRCJDYBtn.Location = new System.Drawing.Point(860, 10);
            this.XFLRCJDYBtn.Name = "XFLRCJDYBtn";
            this.XFLRCJDYBtn.Size = new System.Drawing.Size(74, 24);
            this.XFLRCJDYBtn.TabIndex = 16;
            this.XFLRCJDYBtn.Text = "计算";
            this.XFLRCJDYBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.XFLRCJDYBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.XFLRCJDYBtn_MouseClick);
            // 
            // XFLRCJXYBtn
            // 
            this.XFLRCJXYBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.XFLRCJXYBtn.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.XFLRCJXYBtn.ForeColor = System.Drawing.Color.White;
            this.XFLRCJXYBtn.Location = new System.Drawing.Point(218, 10);
            this.XFLRCJXYBtn.Name = "XFLRCJXYBtn";
            this.XFLRCJXYBtn.Size = new System.Drawing.Size(74, 24);
            this.XFLRCJXYBtn.TabIndex = 15;
            this.XFLRCJXYBtn.Text = "计算";
            this.XFLRCJXYBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.XFLRCJXYBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.XFLRCJXYBtn_MouseClick);
            // 
            // XFLRCJDYTBox
            // 
            this.XFLRCJDYTBox.Location = new System.Drawing.Point(742, 13);
            this.XFLRCJDYTBox.Name = "XFLRCJDYTBox";
            this.XFLRCJDYTBox.Size = new System.Drawing.Size(83, 21);
            this.XFLRCJDYTBox.TabIndex = 14;
            this.XFLRCJDYTBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.XFLDYTBox_PreviewKeyDown);
            // 
            // BFRCJHDYLbl
            // 
            this.BFRCJHDYLbl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BFRCJHDYLbl.Location = new System.Drawing.Point(837, 13);
            this.BFRCJHDYLbl.Name = "BFRCJHDYLbl";
            this.BFRCJHDYLbl.Size = new System.Drawing.Size(18, 21);
            this.BFRCJHDYLbl.TabIndex = 13;
            this.BFRCJHDYLbl.Text = "2";
            // 
            // BFHRCJXYLbl
            // 
            this.BFHRCJXYLbl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BFHRCJXYLbl.Location = new System.Drawing.Point(195, 13);
            this.BFHRCJXYLbl.Name = "BFHRCJXYLbl";
            this.BFHRCJXYLbl.Size = new System.Drawing.Size(18, 21);
            this.BFHRCJXYLbl.TabIndex = 12;
            this.BFHRCJXYLbl.Text = "不符合入参净额税金：";
            // 
            // XFLRCJXYTBox
            // 
            this.XFLRCJXYTBox.Location = new System.Drawing.Point(103, 13);
            this.XFLRCJXYTBox.Name = "XFLRCJXYTBox";
            this.XFLRCJXYTBox.Size = new System.Drawing.Size(83, 21);
            this.XFLRCJXYTBox.TabIndex = 11;
            this.XFLRCJXYTBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.XFLDYTBox_PreviewKeyDown);
            // 
            // XFLRCJDYLbl
            // 
            this.XFLRCJDYLbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.XFLRCJDYLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.XFLRCJDYLbl.Location = new System.Drawing.Point(650, 12);
            this.XFLRCJDYLbl.Name = "XFLRCJDYLbl";
            this.XFLRCJDYLbl.Size = new System.Drawing.Size(88, 24);
            this.XFLRCJDYLbl.TabIndex = 10;
            this.XFLRCJDYLbl.Text = "入参滞纳金：";
            // 
            // XFLRCJXYLbl
            // 
            this.XFLRCJXYLbl.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.XFLRCJXYLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.XFLRCJXYLbl.Location = new System.Drawing.Point(11, 12);
            this.XFLRCJXYLbl.Name = "XFLRCJXYLbl";
            this.XFLRCJXYLbl.Size = new System.Drawing.Size(88, 24);
            this.XFLRCJXYLbl.TabIndex = 9;
            this.XFLRCJXYLbl.Text = "入参净额：";
            // 
            // KZJBJAllTabCtr
            // 
            this.KZJBJAllTabCtr.ButtonSize = new System.Drawing.Size(96, 1);
            this.KZJBJAllTabCtr.Controls.Add(this.KZJBJHDTabPage);
            this.KZJBJAllTabCtr.Controls.Add(this.KZJBJNDTabPage);
            this.KZJBJAllTabCtr.Location = new System.Drawing.Point(0, 0);
            this.KZJBJAllTabCtr.Name = "KZJBJAllTabCtr";
            this.KZJBJAllTabCtr.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.KZJBJAllTabCtr.Size = new System.Drawing.Size(1194, 566);
            this.KZJBJAllTabCtr.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.KZJBJAllTabCtr.TabIndex = 3;
            // 
            // KZJBJHDTabPage
            // 
            this.KZJBJHDTabPage.BackColor = System.Drawing.Color.Transparent;
            this.KZJBJHDTabPage.Controls.Add(this.BSJCLeftTabCtr);
            this.KZJBJHDTabPage.Controls.Add(this.KZJBJRightTabCtr);
            this.KZJBJHDTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJBJHDTabPage.Location = new System.Drawing.Point(0, 1);
            this.KZJBJHDTabPage.Name = "KZJBJHDTabPage";
            this.KZJBJHDTabPage.Size = new System.Drawing.Size(1194, 565);
            this.KZJBJHDTabPage.TabIndex = 0;
            // 
            // KZJBJNDTabPage
            // 
            this.KZJBJNDTabPage.BackColor = System.Drawing.Color.White;
            this.KZJBJNDTabPage.Controls.Add(this.ImportKzjPictureBoxBtn);
            this.KZJBJNDTabPage.Controls.Add(this.dSkinLabel1);
            this.KZJBJNDTabPage.Controls.Add(this.NoDatePictureBox);
            this.KZJBJNDTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJBJNDTabPage.Location = new System.Drawing.Point(0, 1);
            this.KZJBJNDTabPage.Name = "KZJBJNDTabPage";
            this.KZJBJNDTabPage.Size = new System.Drawing.Size(1194, 565);
            this.KZJBJNDTabPage.TabIndex = 1;
            // 
            // ImportKzjPictureBoxBtn
            // 
            this.ImportKzjPictureBoxBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ImportKzjPictureBoxBtn.Image = ((System.Drawing.Image)(resources.GetObject("ImportKzjPictureBoxBtn.Image")));
            this.ImportKzjPictureBoxBtn.Location = new System.Drawing.Point(511, 298);
            this.ImportKzjPictureBoxBtn.Name = "ImportKzjPictureBoxBtn";
            this.ImportKzjPictureBoxBtn.Size = new System.Drawing.Size(180, 38);
            this.ImportKzjPictureBoxBtn.TabIndex = 2;
            this.ImportKzjPictureBoxBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ImportKzjPictureBoxBtn_MouseClick);
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(167)))), ((int)(((byte)(196)))));
            this.dSkinLabel1.Location = new System.Drawing.Point(1, 238);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(1192, 27);
            this.dSkinLabel1.TabIndex = 1;
            this.dSkinLabel1.Text = "公式：税金=利息附加费+邻近拓扑节点滞纳金";
            this.dSkinLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NoDatePictureBox
            // 
            this.NoDatePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("NoDatePictureBox.Image")));
            this.NoDatePictureBox.Location = new System.Drawing.Point(519, 130);
            this.NoDatePictureBox.Name = "NoDatePictureBox";
            this.NoDatePictureBox.Size = new System.Drawing.Size(156, 102);
            this.NoDatePictureBox.TabIndex = 0;
            // 
            // QingBiaoKzjResultControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.KZJBJAllTabCtr);
            this.Name = "QingBiaoKzjResultControl";
            this.ClientSize = new System.Drawing.Size(1194, 566);
            this.Load += new System.EventHandler(this.QBResultKZJBJ_Load);
            this.BSJCLeftTabCtr.ResumeLayout(false);
            this.KZJBJLeftTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.KZJBJTreeVeiw)).EndInit();
            this.KZJBJRightTabCtr.ResumeLayout(false);
            this.KZJBJRightTabPage.ResumeLayout(false);
            this.KZJBJTJDJGridTabPage.ResumeLayout(false);
            this.KZJBJTJDJGridTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kzjBjTbDjGridList)).EndInit();
            this.KZJBJRCJGridTabPage.ResumeLayout(false);
            this.KZJBJRCJGridTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kzjBjRcjDjGridList)).EndInit();
            this.KZJBJAllTabCtr.ResumeLayout(false);
            this.KZJBJHDTabPage.ResumeLayout(false);
            this.KZJBJNDTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private DSkin.Controls.DSkinTabControl BSJCLeftTabCtr;
        private DSkin.Controls.DSkinTabPage KZJBJLeftTabPage;
        private DSkin.Controls.DSkinTreeView KZJBJTreeVeiw;
        private DSkin.Controls.DSkinTabControl KZJBJRightTabCtr;
        private DSkin.Controls.DSkinTabPage KZJBJRightTabPage;
        private DSkin.Controls.DSkinLabel XFLValueLbl;
        private DSkin.Controls.DSkinLabel KZJZJValueLbl;
        private DSkin.Controls.DSkinLabel TBBJZJValueLbl;
        private DSkin.Controls.DSkinLabel XFLLbl;
        private DSkin.Controls.DSkinLabel KZJZJLbl;
        private DSkin.Controls.DSkinLabel TBBJZJLbl;
        private DSkin.Controls.DSkinPictureBox XFLPictureBox;
        private DSkin.Controls.DSkinPictureBox KZJZJPictureBox;
        private DSkin.Controls.DSkinPictureBox TBBJZJPictureBox;
        private DSkin.Controls.DSkinPictureBox XFLBackPictureBox;
        private DSkin.Controls.DSkinPictureBox KZJZJBackPictureBox;
        private DSkin.Controls.DSkinPictureBox TBBJZJBackPictureBox;
        private DSkin.Controls.DSkinTabPage KZJBJTJDJGridTabPage;
        private DSkin.Controls.DSkinTextBox xflTextBox;
        private DSkin.Controls.DSkinLabel symbolLbl;
        private DSkin.Controls.DSkinComboBox combSelectType;
        private DSkin.Controls.DSkinComboBox combCompareType;
        private DSkin.Controls.DSkinButton SearchBtn;
        private DSkin.Controls.DSkinLabel BFHTBJDDDYLbl;
        private DSkin.Controls.DSkinTextBox XFLValueBox;
        private DSkin.Controls.DSkinLabel XFLTBJDXYLbl;
        private DSkin.Controls.DSkinGridList kzjBjTbDjGridList;
        private DSkin.Controls.DSkinLinearGradientBrush KZJBJGradientBrush;
        private DSkin.Controls.DSkinTabPage KZJBJRCJGridTabPage;
        private DSkin.Controls.DSkinButton XFLRCJDDYBtn;
        private DSkin.Controls.DSkinTextBox XFLRCJDDYTBox;
        private DSkin.Controls.DSkinLabel BFHRCJDDYLbl;
        private DSkin.Controls.DSkinLabel XFLRCJDDYLbl;
        private DSkin.Controls.DSkinGridList kzjBjRcjDjGridList;
        private DSkin.Controls.DSkinButton XFLRCJDYBtn;
        private DSkin.Controls.DSkinButton XFLRCJXYBtn;
        private DSkin.Controls.DSkinTextBox XFLRCJDYTBox;
        private DSkin.Controls.DSkinLabel BFRCJHDYLbl;
        private DSkin.Controls.DSkinLabel BFHRCJXYLbl;
        private DSkin.Controls.DSkinTextBox XFLRCJXYTBox;
        private DSkin.Controls.DSkinLabel XFLRCJDYLbl;
        private DSkin.Controls.DSkinLabel XFLRCJXYLbl;
        private DSkin.Controls.DSkinTabControl KZJBJAllTabCtr;
        private DSkin.Controls.DSkinTabPage KZJBJHDTabPage;
        private DSkin.Controls.DSkinTabPage KZJBJNDTabPage;
        private DSkin.Controls.DSkinPictureBox ImportKzjPictureBoxBtn;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinPictureBox NoDatePictureBox;
        #endregion
    }
}
