using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJCNew
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 在基类界面上加暗标优化面板，换成新版的加载与导出
        /// </summary>
        private void InitializeComponent()
        {
            this.panelABYH = new DSkin.Controls.DSkinPanel();
            this.panelABYH.Dock = DockStyle.Fill;
            this.ABYHTabPage.Controls.Add(this.panelABYH);
            this.Name = "QBResultBSJCNew";
            this.picImport.MouseClick -= new MouseEventHandler(base.picImport_MouseClick);
            this.picImport.MouseClick += new MouseEventHandler(this.picImport_MouseClick);
            this.Load -= new System.EventHandler(this.QBResultBSJC_Load);
            this.Load += new System.EventHandler(this.QBResultBSJCNew_Load);
        }

        #endregion
    }
}
