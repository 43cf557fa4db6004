/*
 * Runs a check on a worker thread while this dialog shows its progress, then counts the errors
 * found and opens a result dialog chosen from that count. The constructor stores the file paths,
 * area code and forms, and picks which controls to show from the network status. The Shown handler
 * starts a MyThread calculation and waits for it while still handling window messages, then calls
 * GetQBResult to total the entries in the GlobalQingBiao collections. The close label aborts a
 * running worker and calls GlobalQingBiao.InitQB before closing.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using TalmeLia.QingBiao.Control.Common;
using TalmeLia.QingBiao.Control.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.App
{
	public class QingBiaoProcess : DSkinForm
	{
		private string _tbFilePath;

		private string _zbFilePath;

		private string _kzjFilePath;

		private DSkinForm _showForm;

		private DSkinForm _baseForm;

		/// <summary>
		/// A value of "1", the constructor default, leads to QingBiaoChecked after the check; any
		/// other value opens QingBiaoResult with the KZJBJ page.
		/// </summary>
		private string _qbFrom;

		/// <summary>
		/// Filled by GetQBResult and read in the Shown handler: zero selects QingBiaoChecked mode
		/// 1, and any positive count selects mode 2.
		/// </summary>
		private int errCnt;

		private Thread thread;

		private string _areaCode;

		private IContainer components;

		private DSkinProgressBar QBCheckProgressBar;

		private DSkinLabel QBCheckSkinLabel;

		private DSkinLabel QBCheckPercentLabel;

		private DSkinLabel lblClose;

		private DSkinLabel lblSplit;

		private DSkinPictureBox QBPBox;

		public DSkinLabel lblInfo1;

		public DSkinLabel lblInfo2;

		private DSkinPictureBox picNoNet;

		public QingBiaoProcess()
		{
			InitializeComponent();
		}

		/// <summary>
		/// With the network down, the progress widgets start hidden so the Shown handler can show
		/// the no-network picture and labels in their place.
		/// </summary>
		public QingBiaoProcess(string tbFilePath, string zbFilePath, string areaCode, DSkinForm showForm, DSkinForm baseForm, string qbFrom = "1", string kzjFilePath = null)
		{
			_tbFilePath = tbFilePath;
			_zbFilePath = zbFilePath;
			_areaCode = areaCode;
			_showForm = showForm;
			_baseForm = baseForm;
			_qbFrom = qbFrom;
			_kzjFilePath = kzjFilePath;
			InitializeComponent();
			picNoNet.Visible = false;
			lblInfo1.Visible = false;
			lblInfo2.Visible = false;
			if (SysManage.NetWorkStatus())
			{
				QBPBox.Visible = true;
				QBCheckSkinLabel.Visible = true;
				QBCheckProgressBar.Visible = true;
				QBCheckPercentLabel.Visible = true;
			}
			else
			{
				QBPBox.Visible = false;
				QBCheckSkinLabel.Visible = false;
				QBCheckProgressBar.Visible = false;
				QBCheckPercentLabel.Visible = false;
			}
		}

		private void QingBiaoProcess_Shown(object sender, EventArgs e)
		{
			if (SysManage.NetWorkStatus())
			{
				// The worker is given this form and the progress bar and labels, so MyThread
				// drives the progress display.
				MyThread myThread = new MyThread(_tbFilePath, _zbFilePath, _areaCode, _showForm, this, _baseForm, QBCheckProgressBar, QBCheckSkinLabel, QBCheckPercentLabel, _kzjFilePath, "逋ｻ陉?");
				thread = new Thread(myThread.Calculate);
				thread.ApartmentState = ApartmentState.STA;
				thread.Start();
				bool flag;
				// Polling IsAlive while calling Application.DoEvents keeps the dialog repainting,
				// and the close label clickable, during the calculation.
				do
				{
					flag = thread.IsAlive;
					Application.DoEvents();
				}
				while (flag);
				thread.Interrupt();
				thread.Abort();
				// If the form was closed or hidden during the loop, stop here without reading the
				// worker's result.
				if (IsDisposed || !Visible || DialogResult != DialogResult.None)
				{
					return;
				}
				// A false result shows a warning and closes the form without counting errors.
				bool result = myThread.result;
				if (!result)
				{
					new MessageForm("脌媒脧掳驴煤脟卯脢鹵脥篓鹿媒", MessageForm.eMessageType.Warning).ShowDialog();
					Close();
					return;
				}
				GetQBResult();
				// The progress form is hidden, not closed, before the result dialog is shown
				// modally over _baseForm.
				Hide();
				if (_qbFrom == "1")
				{
					if (errCnt <= 0)
					{
						QingBiaoChecked frm = new QingBiaoChecked(1, errCnt, _baseForm);
						frm.ShowDialog(_baseForm);
					}
					else
					{
						QingBiaoChecked frm2 = new QingBiaoChecked(2, errCnt, _baseForm);
						frm2.ShowDialog(_baseForm);
					}
				}
				else
				{
					QingBiaoResult frm3 = new QingBiaoResult(MyEnum.FromPage.KZJBJ, _baseForm, 1);
					frm3.ShowDialog(_baseForm);
				}
				return;
			}
			// With no network, no worker is started and the no-network picture and labels replace
			// the progress widgets.
			QBPBox.Visible = false;
			QBCheckSkinLabel.Visible = false;
			QBCheckProgressBar.Visible = false;
			QBCheckPercentLabel.Visible = false;
			picNoNet.Visible = true;
			lblInfo1.Visible = true;
			lblInfo2.Visible = true;
		}

		/// <summary>
		/// 导入控制价文件后重新清标：以 baseForm 为父窗体显示进度，完成后打开控制价比较结果
		/// </summary>
		public void SaveFileAttach(DSkinForm baseForm)
		{
			ShowDialog(baseForm);
		}

		private void lblClose_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (thread != null && thread.IsAlive)
				{
					thread.Abort();
				}
				// InitQB is called before Close whether or not a worker was running.
				GlobalQingBiao.InitQB();
				Close();
			}
		}

		public void GetQBResult()
		{
			// Reset first because the method adds into the field. Example: a new-style check with
			// 3 TB_QingDan errors, 2 EE_QB_Measures errors and 1 listQDCsXmQingDan entry gives
			// errCnt = 6.
			errCnt = 0;
			// IsNewQb selects which collections are summed: five DicQDDataErrors lists plus two
			// listQD lists, or seven older list collections.
			if (GlobalQingBiao.gPro.IsNewQb)
			{
				// All five keys must be present, because the dictionary indexer throws
				// KeyNotFoundException for a missing key.
				if (GlobalQingBiao.gDate.DicQDDataErrors["TB_QingDan"].Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.DicQDDataErrors["TB_QingDan"].Count;
				}
				if (GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_CsXm"].Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_CsXm"].Count;
				}
				if (GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_Measures"].Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_Measures"].Count;
				}
				if (GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_XintiaodanItem"].Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_XintiaodanItem"].Count;
				}
				if (GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_XiangMu"].Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.DicQDDataErrors["EE_QB_XiangMu"].Count;
				}
				if (GlobalQingBiao.gDate.listQDTBQingDan.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listQDTBQingDan.Count;
				}
				if (GlobalQingBiao.gDate.listQDCsXmQingDan.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listQDCsXmQingDan.Count;
				}
			}
			else
			{
				if (GlobalQingBiao.gDate.listQingDanAccordCheck.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listQingDanAccordCheck.Count;
				}
				if (GlobalQingBiao.gDate.listQingDanItem.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listQingDanItem.Count;
				}
				if (GlobalQingBiao.gDate.listMeasureAccordCheck.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listMeasureAccordCheck.Count;
				}
				if (GlobalQingBiao.gDate.listOtherAccordCheck.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listOtherAccordCheck.Count;
				}
				if (GlobalQingBiao.gDate.listQuFeiCheck.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listQuFeiCheck.Count;
				}
				if (GlobalQingBiao.gDate.listMathErrors.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listMathErrors.Count;
				}
				if (GlobalQingBiao.gDate.listMeasuresXMCheck.Count != 0)
				{
					errCnt += GlobalQingBiao.gDate.listMeasuresXMCheck.Count;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so it stays null and only base disposal
			// runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls, with the progress bar, its labels and QBPBox hidden at
		/// first, and wires lblClose.MouseClick and the form's Shown event.
		/// </summary>
		private void InitializeComponent()
		{
			QBCheckProgressBar = new DSkinProgressBar();
			QBCheckSkinLabel = new DSkinLabel();
			QBCheckPercentLabel = new DSkinLabel();
			lblClose = new DSkinLabel();
			lblSplit = new DSkinLabel();
			QBPBox = new DSkinPictureBox();
			lblInfo1 = new DSkinLabel();
			lblInfo2 = new DSkinLabel();
			picNoNet = new DSkinPictureBox();
			SuspendLayout();
			QBCheckPercentLabel.Font = new System.Drawing.Font("Arial", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			QBCheckPercentLabel.Location = new System.Drawing.Point(671, 184);
			QBCheckPercentLabel.Name = "QBCheckPercentLabel";
			QBCheckPercentLabel.Size = new System.Drawing.Size(27, 21);
			QBCheckPercentLabel.TabIndex = 2;
			QBCheckPercentLabel.Text = "0%";
			QBCheckPercentLabel.Visible = false;
			lblClose.BackgroundImage = (System.Drawing.Image)TalmeLia.QingBiao.Control.Properties.Resources.confimDialogClose;
			lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
			lblClose.Location = new System.Drawing.Point(747, 26);
			lblClose.Margin = new System.Windows.Forms.Padding(0);
			lblClose.Name = "lblClose";
			lblClose.Size = new System.Drawing.Size(14, 14);
			lblClose.TabIndex = 70;
			lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(lblClose_MouseClick);
			QBCheckProgressBar.AutoSize = false;
			QBCheckProgressBar.BackColor = System.Drawing.Color.FromArgb(215, 224, 240);
			QBCheckProgressBar.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(215, 224, 240);
			QBCheckProgressBar.DuiBackgroundRender.Radius = 10;
			QBCheckProgressBar.DuiBackgroundRender.RenderBorders = true;
			QBCheckProgressBar.Font = new System.Drawing.Font("Arial", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			QBCheckProgressBar.ForeColor = System.Drawing.Color.White;
			QBCheckProgressBar.ForeColors = new System.Drawing.Color[2]
			{
				System.Drawing.Color.FromArgb(63, 148, 252),
				System.Drawing.Color.FromArgb(52, 196, 245)
			};
			QBCheckProgressBar.ForeColorsAngle = 180f;
			QBCheckProgressBar.Location = new System.Drawing.Point(118, 188);
			QBCheckProgressBar.Name = "QBCheckProgressBar";
			QBCheckProgressBar.Size = new System.Drawing.Size(540, 14);
			QBCheckProgressBar.TabIndex = 0;
			QBCheckProgressBar.Text = "";
			QBCheckProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			QBCheckProgressBar.TextEffect = (DSkin.DirectUI.TextEffects)3;
			QBCheckProgressBar.Visible = false;
			lblSplit.BackColor = System.Drawing.Color.FromArgb(223, 231, 243);
			lblSplit.Location = new System.Drawing.Point(26, 53);
			lblSplit.Margin = new System.Windows.Forms.Padding(0);
			lblSplit.Name = "lblSplit";
			lblSplit.Size = new System.Drawing.Size(745, 1);
			lblSplit.TabIndex = 71;
			QBCheckSkinLabel.Font = new System.Drawing.Font("Arial", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			QBCheckSkinLabel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			QBCheckSkinLabel.Location = new System.Drawing.Point(121, 160);
			QBCheckSkinLabel.Name = "QBCheckSkinLabel";
			QBCheckSkinLabel.Size = new System.Drawing.Size(63, 21);
			QBCheckSkinLabel.TabIndex = 1;
			QBCheckSkinLabel.Text = "锟斤拷锟斤拷...";
			QBCheckSkinLabel.Visible = false;
			lblInfo1.Font = new System.Drawing.Font("Arial", 22f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			lblInfo1.ForeColor = System.Drawing.Color.FromArgb(61, 146, 245);
			lblInfo1.Location = new System.Drawing.Point(319, 327);
			lblInfo1.Margin = new System.Windows.Forms.Padding(0);
			lblInfo1.Name = "lblInfo1";
			lblInfo1.Size = new System.Drawing.Size(166, 32);
			lblInfo1.TabIndex = 75;
			lblInfo1.Text = "录入信息未保存";
			lblInfo2.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			lblInfo2.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
			lblInfo2.Location = new System.Drawing.Point(336, 365);
			lblInfo2.Margin = new System.Windows.Forms.Padding(0);
			lblInfo2.Name = "lblInfo2";
			lblInfo2.Size = new System.Drawing.Size(136, 27);
			lblInfo2.TabIndex = 76;
			lblInfo2.Text = "锟斤拷锟斤拷录锟诫，锟斤拷锟斤拷锟斤拷锟斤拷";
			picNoNet.BackgroundImage = (System.Drawing.Image)TalmeLia.QingBiao.Control.Properties.Resources.noNetWork;
			picNoNet.Image = null;
			picNoNet.Images = null;
			picNoNet.Location = new System.Drawing.Point(243, 55);
			picNoNet.Margin = new System.Windows.Forms.Padding(0);
			picNoNet.Name = "picNoNet";
			picNoNet.Size = new System.Drawing.Size(311, 289);
			picNoNet.TabIndex = 74;
			QBPBox.BackgroundImage = (System.Drawing.Image)TalmeLia.QingBiao.Control.Properties.Resources.QB;
			QBPBox.Image = null;
			QBPBox.Images = null;
			QBPBox.Location = new System.Drawing.Point(44, 163);
			QBPBox.Name = "QBPBox";
			QBPBox.Size = new System.Drawing.Size(58, 52);
			QBPBox.TabIndex = 73;
			QBPBox.Text = "";
			QBPBox.Visible = false;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.Transparent;
			BackgroundImage = (System.Drawing.Image)TalmeLia.QingBiao.Control.Properties.Resources.qbcheckbg;
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			base.CanResize = false;
			base.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
			base.CaptionFont = new System.Drawing.Font("Arial", 20f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			base.CaptionHeight = 50;
			base.CaptionOffset = new System.Drawing.Point(16, 13);
			base.ClientSize = new System.Drawing.Size(797, 426);
			base.Controls.Add(lblInfo1);
			base.Controls.Add(lblInfo2);
			base.Controls.Add(picNoNet);
			base.Controls.Add(QBPBox);
			base.Controls.Add(lblSplit);
			base.Controls.Add(lblClose);
			base.Controls.Add(QBCheckPercentLabel);
			base.Controls.Add(QBCheckSkinLabel);
			base.Controls.Add(QBCheckProgressBar);
			base.DoubleClickMaximized = false;
			base.DrawIcon = false;
			base.EnableAnimation = false;
			ForeColor = System.Drawing.Color.FromArgb(63, 150, 252);
			base.Name = "QingBiaoProcess";
			base.Padding = new System.Windows.Forms.Padding(0);
			base.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
			base.ShowInTaskbar = false;
			base.ShowSystemButtons = false;
			Text = "";
			base.Shown += new System.EventHandler(QingBiaoProcess_Shown);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
