using System;
namespace TalmeLia.QingBiao.Control.Template
{
	partial class KZJBJTViewNodePointTemplate
	{
		private global::DSkin.DirectUI.DuiPictureBox NormalPictureBoxBtn;
		private global::DSkin.DirectUI.DuiPictureBox UpLinePBox;
		private global::DSkin.DirectUI.DuiPictureBox DownLinePBox;
		private global::DSkin.DirectUI.DuiLabel BordenLbl;
		private global::DSkin.DirectUI.DuiLabel NormalLbl;

		private void InitializeComponent()
		{
			this.NormalPictureBoxBtn = new global::DSkin.DirectUI.DuiPictureBox();
			this.UpLinePBox = new global::DSkin.DirectUI.DuiPictureBox();
			this.NormalLbl = new global::DSkin.DirectUI.DuiLabel();
			this.DownLinePBox = new global::DSkin.DirectUI.DuiPictureBox();
			this.BordenLbl = new global::DSkin.DirectUI.DuiLabel();
			// 
			// NormalPictureBoxBtn
			// 
			this.NormalPictureBoxBtn.AutoSize = false;
			this.NormalPictureBoxBtn.Font = new global::System.Drawing.Font(global::MessageTable.StringTable.ZZjUuhaX4(19688), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 134);
			this.NormalPictureBoxBtn.Image = TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
			this.NormalPictureBoxBtn.Images = new global::System.Drawing.Image[]
			{
				TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn
			};
			this.NormalPictureBoxBtn.Location = new global::System.Drawing.Point(16, 8);
			this.NormalPictureBoxBtn.Name = global::MessageTable.StringTable.ZZjUuhaX4(19696);
			this.NormalPictureBoxBtn.Size = new global::System.Drawing.Size(10, 10);
			this.NormalPictureBoxBtn.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
			// 
			// UpLinePBox
			// 
			this.UpLinePBox.AutoSize = false;
			this.UpLinePBox.Font = new global::System.Drawing.Font(global::MessageTable.StringTable.ZZjUuhaX4(19738), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 134);
			this.UpLinePBox.Image = TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
			this.UpLinePBox.Images = new global::System.Drawing.Image[]
			{
				TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine
			};
			this.UpLinePBox.Location = new global::System.Drawing.Point(21, 0);
			this.UpLinePBox.Name = global::MessageTable.StringTable.ZZjUuhaX4(19746);
			this.UpLinePBox.Size = new global::System.Drawing.Size(1, 7);
			this.UpLinePBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
			// 
			// NormalLbl
			// 
			this.NormalLbl.AutoSize = true;
			this.NormalLbl.DesignModeCanResize = false;
			this.NormalLbl.Font = new global::System.Drawing.Font(global::MessageTable.StringTable.ZZjUuhaX4(19770), 16f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel, 134);
			this.NormalLbl.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
			this.NormalLbl.Location = new global::System.Drawing.Point(39, 4);
			this.NormalLbl.Name = global::MessageTable.StringTable.ZZjUuhaX4(19782);
			this.NormalLbl.Size = new global::System.Drawing.Size(99, 24);
			this.NormalLbl.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.NormalLbl.Text = global::MessageTable.StringTable.ZZjUuhaX4(19804);
			// 
			// DownLinePBox
			// 
			this.DownLinePBox.AutoSize = false;
			this.DownLinePBox.BackgroundImage = TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
			this.DownLinePBox.Font = new global::System.Drawing.Font(global::MessageTable.StringTable.ZZjUuhaX4(19822), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 134);
			this.DownLinePBox.Images = null;
			this.DownLinePBox.Location = new global::System.Drawing.Point(21, 19);
			this.DownLinePBox.Name = global::MessageTable.StringTable.ZZjUuhaX4(19830);
			this.DownLinePBox.Size = new global::System.Drawing.Size(1, 10);
			this.DownLinePBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
			// 
			// BordenLbl
			// 
			this.BordenLbl.AutoSize = true;
			this.BordenLbl.BackColor = global::System.Drawing.Color.FromArgb(61, 146, 245);
			this.BordenLbl.DesignModeCanResize = false;
			this.BordenLbl.Font = new global::System.Drawing.Font(global::MessageTable.StringTable.ZZjUuhaX4(19858), 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 134);
			this.BordenLbl.Location = new global::System.Drawing.Point(0, 0);
			this.BordenLbl.Name = global::MessageTable.StringTable.ZZjUuhaX4(19866);
			this.BordenLbl.Size = new global::System.Drawing.Size(2, 27);
			// 
			// KZJBJTViewNodePointTemplate
			// 
			this.AutoOffset = false;
			this.Controls.Add(this.NormalPictureBoxBtn);
			this.Controls.Add(this.UpLinePBox);
			this.Controls.Add(this.NormalLbl);
			this.Controls.Add(this.DownLinePBox);
			this.Controls.Add(this.BordenLbl);
			this.Size = new global::System.Drawing.Size(175, 26);
			this.MouseClick += new global::System.EventHandler<global::DSkin.DirectUI.DuiMouseEventArgs>(this.BSJCTViewNodePointTemplate_MouseClick);
			this.Load += new global::System.EventHandler(this.TreeChildNormalViewNodeTemplate_Load);
		}
	}
}
