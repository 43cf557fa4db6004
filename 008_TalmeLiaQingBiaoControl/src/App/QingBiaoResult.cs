/*
 * Shows one of two result views inside a borderless, fixed-size dialog and lets the user switch
 * between them with two picture-box tabs. The constructor stores the starting page type, the owner
 * form and a result source. The Load handler passes these to the child views and calls InitStyle
 * to show the first view. InitStyle clears the lower panel, resets both tab images, then attaches
 * the chosen view and highlights its tab. A separate handler writes an .xls file through
 * ImportExcel, and the close label closes the form.
 */
using DSkin.Forms;
using Util = Alvorio.KF11b.Bizlogic.Util;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoCommon;
using TalmeLia.QingBiao.Control.Component;
using TalmeLia.QingBiao.Control.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.App {
  public class QingBiaoResult : DSkinForm {
    /// <summary>
    /// These three fields are set by the three-argument constructor and read only in the Load
    /// handler, so changing them after Load does not affect the child views.
    /// </summary>
    public MyEnum.FromPage _pageType;
    public DSkinForm _baseForm;
    public int _bajcResultFrom;
    /// <summary>
    /// Both views are created once with the form and reused. InitStyle only detaches and reattaches
    /// them, so their state survives tab switches.
    /// </summary>
    private QBResultBSJCNew qbResultBSJC = new QBResultBSJCNew { Dock = DockStyle.Fill };
    private QingBiaoKzjResultControl qbResultKZJBJ = new QingBiaoKzjResultControl { Dock = DockStyle.Fill };
    private System.ComponentModel.IContainer components;
    private DSkin.Controls.DSkinPanel QBResultTabPan;
    private DSkin.Controls.DSkinPanel QBResultUnderPel;
    private DSkin.Controls.DSkinPictureBox KZJBJPictureBoxBtn;
    private DSkin.Controls.DSkinPictureBox BSJCPictureBoxBtn;
    private DSkin.Controls.DSkinLabel lblSplit;
    private DSkin.Controls.DSkinLabel lblClose;
    private DSkin.Controls.DSkinLabel lblTopBorder;

    public QingBiaoResult() {
      InitializeComponent();
    }

    /// <summary>
    /// bajcResultFrom defaults to 1 and reaches the check view's resultFrom when the form loads.
    /// </summary>
    public QingBiaoResult(MyEnum.FromPage pageType, DSkinForm baseForm, int bajcResultFrom=1) {
      _pageType = pageType;
      _baseForm = baseForm;
      _bajcResultFrom = bajcResultFrom;
      InitializeComponent();
    }

    private void QingBiaoResult_Load(object sender, EventArgs e) {
      qbResultBSJC.resultFrom = _bajcResultFrom;
      qbResultKZJBJ.baseForm = _baseForm;
      InitStyle(_pageType);
    }

    /// <summary>
    /// Clearing first keeps at most one view in the panel. Any other page type, such as ZJB from
    /// its click handler, returns with the panel empty and neither tab highlighted.
    /// </summary>
    private void InitStyle(MyEnum.FromPage pageType) {
      this.QBResultUnderPel.Controls.Clear();
      BSJCPictureBoxBtn.Image = Resources.BSJCBtn;
      KZJBJPictureBoxBtn.Image = Resources.KZJBJBtn;
      switch (pageType) {
        // 从检查完成界面（From_Label）进入时显示标书检查结果
        case MyEnum.FromPage.From_Label:
        case MyEnum.FromPage.BSJC:
          QBResultUnderPel.Controls.Add(qbResultBSJC);
          BSJCPictureBoxBtn.Image = Resources.BSJCHonerBtn;
          break;
        case MyEnum.FromPage.KZJBJ:
          // The comparison view gets a reference back to this form each time its tab is shown.
          qbResultKZJBJ.ResultForm = this;
          QBResultUnderPel.Controls.Add(qbResultKZJBJ);
          KZJBJPictureBoxBtn.Image = Resources.KZJBJHonerBtn;
          break;
        default:
          return;
      }
    }

    private void BSJCPictureBoxBtn_MouseClick(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        InitStyle(MyEnum.FromPage.BSJC);
      }
    }

    private void KZJBJPictureBoxBtn_MouseClick(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        InitStyle(MyEnum.FromPage.KZJBJ);
      }
    }

    private void ZJBPictureBoxBtn_MouseClick(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        InitStyle(MyEnum.FromPage.ZJB);
      }
    }

    /// <summary>
    /// Proposes a default .xls name and hands the chosen path to ImportAll with 0 as the second
    /// argument. Cancelling the dialog exports nothing. Any exception shows a message box and is
    /// logged with its stack trace instead of propagating.
    /// </summary>
    private void YJDCPictureBoxBtn_MouseClick(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        string name = "报审建筑工程安全防护等措施费用计算发包人承发包经费合同价格评审报告";
        if (!string.IsNullOrEmpty(name)) {
          System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
          ImportExcel importExcel = new ImportExcel();
          sfd.FileName = name + ".xls";
          sfd.RestoreDirectory = true;
          sfd.Filter = "Excel文件(*.xls)|*.xls";
          try {
            string excelPath;
            // WinForms 对话框（Mono 无 WPF）：只有确定才导出
            if (sfd.ShowDialog() == DialogResult.OK) {
              excelPath = sfd.FileName.ToString();
              if (!string.IsNullOrEmpty(excelPath)) {
                importExcel.ImportAll(excelPath, 0);
              }
            }
          } catch (Exception ex) {
            MessageBox.Show("空间不足", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Util.Log.Write2LogFiles("出错啦！！！1" + ex.Message + Environment.NewLine + ex.StackTrace);
          }
        } else {
          MessageBox.Show("导出文件名为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
    }

    private void lblClose_MouseClick(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        this.Close();
      }
    }

    protected override void Dispose(bool disposing) {
      // Only the designer container is disposed here, and only when called from Dispose rather
      // than a finalizer.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a 1196 by 673 window with the tab strip at y=47 and the view panel below it at
    /// y=105, both 1194 wide.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(QingBiaoResult));
      this.QBResultTabPan = new DSkin.Controls.DSkinPanel();
      this.KZJBJPictureBoxBtn = new DSkin.Controls.DSkinPictureBox();
      this.BSJCPictureBoxBtn = new DSkin.Controls.DSkinPictureBox();
      this.QBResultUnderPel = new DSkin.Controls.DSkinPanel();
      this.lblSplit = new DSkin.Controls.DSkinLabel();
      this.lblClose = new DSkin.Controls.DSkinLabel();
      this.lblTopBorder = new DSkin.Controls.DSkinLabel();
      this.QBResultTabPan.SuspendLayout();
      this.SuspendLayout();
      // 
      // QBResultTabPan
      // 
      this.QBResultTabPan.BackColor = System.Drawing.Color.FromArgb(244, 248, 255);
      this.QBResultTabPan.Controls.Add(this.KZJBJPictureBoxBtn);
      this.QBResultTabPan.Controls.Add(this.BSJCPictureBoxBtn);
      this.QBResultTabPan.ForeColor = System.Drawing.Color.Transparent;
      this.QBResultTabPan.Location = new System.Drawing.Point(0, 47);
      this.QBResultTabPan.Name = "QBResultTabPan";
      this.QBResultTabPan.RightBottom = ((System.Drawing.Image)(resources.GetObject("QBResultTabPan.RightBottom")));
      this.QBResultTabPan.Size = new System.Drawing.Size(1194, 61);
      this.QBResultTabPan.TabIndex = 1;
      // 
      // KZJBJPictureBoxBtn
      // 
      this.KZJBJPictureBoxBtn.Cursor = System.Windows.Forms.Cursors.Hand;
      this.KZJBJPictureBoxBtn.Image = Resources.KZJBJBtn;
      this.KZJBJPictureBoxBtn.Images = new System.Drawing.Image[] {
        Resources.KZJBJBtn};
      this.KZJBJPictureBoxBtn.Location = new System.Drawing.Point(200, 21);
      this.KZJBJPictureBoxBtn.Name = "KZJBJPictureBoxBtn";
      this.KZJBJPictureBoxBtn.Size = new System.Drawing.Size(175, 38);
      this.KZJBJPictureBoxBtn.TabIndex = 5;
      this.KZJBJPictureBoxBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.KZJBJPictureBoxBtn_MouseClick);
      // 
      // BSJCPictureBoxBtn
      // 
      this.BSJCPictureBoxBtn.Cursor = System.Windows.Forms.Cursors.Hand;
      this.BSJCPictureBoxBtn.Image = Resources.BSJCBtn;
      this.BSJCPictureBoxBtn.Images = new System.Drawing.Image[] {
        Resources.BSJCBtn};
      this.BSJCPictureBoxBtn.Location = new System.Drawing.Point(19, 21);
      this.BSJCPictureBoxBtn.Name = "BSJCPictureBoxBtn";
      this.BSJCPictureBoxBtn.Size = new System.Drawing.Size(175, 38);
      this.BSJCPictureBoxBtn.TabIndex = 4;
      this.BSJCPictureBoxBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BSJCPictureBoxBtn_MouseClick);
      // 
      // QBResultUnderPel
      // 
      this.QBResultUnderPel.BackColor = System.Drawing.Color.Transparent;
      this.QBResultUnderPel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.QBResultUnderPel.Location = new System.Drawing.Point(0, 105);
      this.QBResultUnderPel.Name = "QBResultUnderPel";
      this.QBResultUnderPel.RightBottom = ((System.Drawing.Image)(resources.GetObject("QBResultUnderPel.RightBottom")));
      this.QBResultUnderPel.Size = new System.Drawing.Size(1194, 566);
      this.QBResultUnderPel.TabIndex = 2;
      this.QBResultUnderPel.Text = "dSkinPanel1";
      // 
      // lblSplit
      // 
      this.lblSplit.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
      this.lblSplit.Location = new System.Drawing.Point(13, 47);
      this.lblSplit.Margin = new System.Windows.Forms.Padding(0);
      this.lblSplit.Name = "lblSplit";
      this.lblSplit.Size = new System.Drawing.Size(1170, 1);
      this.lblSplit.TabIndex = 75;
      // 
      // lblClose
      // 
      this.lblClose.BackgroundImage = Resources.confimDialogClose;
      this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lblClose.Location = new System.Drawing.Point(1165, 16);
      this.lblClose.Name = "lblClose";
      this.lblClose.Size = new System.Drawing.Size(14, 14);
      this.lblClose.TabIndex = 76;
      this.lblClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseClick);
      // 
      // lblTopBorder
      // 
      this.lblTopBorder.BackColor = System.Drawing.Color.FromArgb(61, 146, 245);
      this.lblTopBorder.Location = new System.Drawing.Point(0, 0);
      this.lblTopBorder.Margin = new System.Windows.Forms.Padding(0);
      this.lblTopBorder.Name = "lblTopBorder";
      this.lblTopBorder.Size = new System.Drawing.Size(1196, 3);
      this.lblTopBorder.TabIndex = 77;
      // 
      // QingBiaoResult
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.CanResize = false;
      this.CaptionColor = System.Drawing.Color.FromArgb(61, 146, 245);
      this.CaptionFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
      this.ClientSize = new System.Drawing.Size(1196, 673);
      this.Controls.Add(this.lblTopBorder);
      this.Controls.Add(this.lblClose);
      this.Controls.Add(this.lblSplit);
      this.Controls.Add(this.QBResultUnderPel);
      this.Controls.Add(this.QBResultTabPan);
      this.DoubleClickMaximized = false;
      this.DrawIcon = false;
      this.EnableAnimation = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "QingBiaoResult";
      this.ShadowColor = System.Drawing.Color.FromArgb(226, 231, 238);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ShowShadow = true;
      this.ShowSystemButtons = false;
      this.Text = "项目智能化评审报告";
      this.Load += new System.EventHandler(this.QingBiaoResult_Load);
      this.QBResultTabPan.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
