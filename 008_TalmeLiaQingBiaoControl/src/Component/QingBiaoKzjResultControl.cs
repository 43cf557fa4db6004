/*
 * Builds a results view for control-price figures. On load it fills two drop-down lists with
 * hover-coloured label items, adds four caption nodes to the left tree and wires every node's
 * click to ChangeKzjBJResult. It then checks the global listKzjBj_TbZj: if it holds values, totals
 * are formatted into labels and the summary and right-hand pages are passed to
 * formHelper.InitPage; if not, the no-data page is shown and loading stops. A node click stores
 * the node text in treeNodeName and switches on it to refill labels or call SetKzjGrid, so node
 * captions and switch cases must match exactly.
 */
namespace TalmeLia.QingBiao.Control.Component
{
    using DSkin.Controls;
    using DSkin.DirectUI;
    using DSkin.Forms;
    using Alvorio.QB.QingBiaoCommon;
    using static Alvorio.QB.QingBiaoCommon.MyEnum;
    using Alvorio.QB.QingBiaoHelper;
    using Alvorio.QB.QingBiaoModel;
    using TalmeLia.QingBiao.Control.Template;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class QingBiaoKzjResultControl : DSkinUserControl
    {
        //窗体；
        public DskinFormHelper formHelper;

        //选择的左边菜单树节点的名称
        public string treeNodeName;

        private System.ComponentModel.IContainer components;

        private DSkinForm resultForm;
        private DSkinPictureBox resultPictureBox;
        private DSkinForm baseFormField;

        /// <summary>
        /// Plain wrappers over the private fields declared above; the setters store the reference
        /// as given.
        /// </summary>
        public DSkinForm ResultForm
        {
            get { return resultForm; }
            set { resultForm = value; }
        }

        public DSkinPictureBox dPBox
        {
            get { return resultPictureBox; }
            set { resultPictureBox = value; }
        }

        public DSkinForm baseForm
        {
            get { return baseFormField; }
            set { baseFormField = value; }
        }

        public QingBiaoKzjResultControl()
        {
            //窗体初始化
            this.InitializeComponent();

            // Created in the constructor because every page switch, both on load and on node
            // clicks, goes through this helper.
            formHelper = new DskinFormHelper();



            // Stays empty until the first tree node click assigns a caption.
            treeNodeName = "";


        }

        private void QBResultKZJBJ_Load(object sender, EventArgs e)
        {
            // Items are cleared before refilling so running the load handler again does not
            // duplicate the entries.
            this.combCompareType.Items.Clear();

            List<string> DataS = new List<string>(); //筛选匹配条件
            DataS.Add("条件一");
            DataS.Add("条件二");

            //筛选匹配类型
            this.InitComBoBox(DataS, "combCompareType");

            this.combSelectType.Items.Clear();

            List<string> DataSType = new List<string>(); //比例类型
            DataSType.Add("类型一");
            DataSType.Add("类型二");
            DataSType.Add("类型三");

            //比例类型
            this.InitComBoBox(DataSType, "combSelectType");

            #region 控价清单

            //控价清单汇总
            this.KZJBJTreeVeiw.Nodes.Add(new DSkinTreeViewNode("控价清单汇总", typeof(KZJBJTViewNodePointTemplate)));


            // Each node's caption is what ChangeKzjBJResult matches on, so renaming one here needs
            // the same change in its switch case.
            this.KZJBJTreeVeiw.Nodes.Add(new DSkinTreeViewNode("工程量清单查看", typeof(KZJBJTViewNodePointTemplate)));

            //控价清单分部分项工程量
            this.KZJBJTreeVeiw.Nodes.Add(new DSkinTreeViewNode("控价清单分部分项费", typeof(KZJBJTViewNodePointTemplate)));

            #endregion

            #region 相关理标价比率

            this.KZJBJTreeVeiw.Nodes.Add(new DSkinTreeViewNode("投标清单分部分项费", typeof(KZJBJTViewNodePointTemplate)));

            #endregion

            // Only nodes already in the tree at this point get the click handler; a node added
            // after this loop would not respond to clicks.
            foreach (DSkinTreeViewNode item in KZJBJTreeVeiw.Nodes)
            {
                item.MouseClick += ChangeKzjBJResult; //添加点击控价报价左侧树视图点击事件
            }

            #region 查看是否存在后端的数据控价标价投标总价

            //初始化控价报价界面，查看控价标价是否存在，如果存在就出控价标价汇总，否则出无数据页面
            if (GlobalQingBiao.gDate.listKzjBj_TbZj.Count >= 1)
            {
                // Index 0 is shown with two decimals, e.g. 1234.5 becomes "1234.50"; index 1 below
                // uses four decimals, e.g. 12 becomes "12.0000".
                this.TBBJZJValueLbl.Text = Convert.ToDecimal(GlobalQingBiao.gDate.listKzjBj_TbZj[0]).ToString("f2");

                this.KZJZJValueLbl.Text = Convert.ToDecimal(GlobalQingBiao.gDate.listKzjBj_TbZj[1]).ToString("f4");

                //投标文件各分部分项工程费与控制价各分部分项工程费比率对比表
                if (GlobalQingBiao.gDate.listKzjBj_TbZj.Count > 2)
                {
                    // The third value is shown unformatted and only when the list has more than
                    // two entries; otherwise the label keeps its previous text.
                    this.XFLValueLbl.Text = GlobalQingBiao.gDate.listKzjBj_TbZj[2].ToString();
                }

                this.formHelper.InitPage(this.KZJBJHDTabPage, KZJBJAllTabCtr.TabPages, this.KZJBJAllTabCtr);
            }
            else
            {
                // With an empty list the no-data page is shown and the return skips setting up the
                // right-hand page.
                formHelper.InitPage(this.KZJBJNDTabPage, KZJBJAllTabCtr.TabPages, this.KZJBJAllTabCtr);
                return;
            }

            #endregion

            //右侧的界面
            this.formHelper.InitPage(this.KZJBJRightTabPage, KZJBJRightTabCtr.TabPages, this.KZJBJRightTabCtr);
        }

        /// <summary>
        /// Any type string other than "combSelectType" sends the items to combCompareType. Each
        /// item is a 90 by 30 DuiLabel in grey with hover handlers attached.
        /// </summary>
        public void InitComBoBox(List<string> DataS, string type)
        {
            foreach (string item in DataS)
            {
                DuiLabel ComBoxItems = new DuiLabel();
                ComBoxItems.MouseEnter += Areaitem_MouseEnter;
                ComBoxItems.MouseLeave += Areaitem_MouseLeave;
                ComBoxItems.Width = 90;
                ComBoxItems.Height = 30;
                ComBoxItems.ForeColor = Color.FromArgb(102, 102, 102);
                ComBoxItems.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
                ComBoxItems.TextAlign = ContentAlignment.MiddleLeft;
                ComBoxItems.Text = item;

                if (type == "combSelectType")
                {
                    combSelectType.Items.Add(ComBoxItems);
                }
                else
                {
                    combCompareType.Items.Add(ComBoxItems);
                }
            }
        }

        /// <summary>
        /// Restores the same grey that InitComBoBox sets, so an item looks unchanged once the
        /// pointer leaves.
        /// </summary>
        private void Areaitem_MouseLeave(object sender, EventArgs e)
        {
            //颜色灰色
            (sender as DuiLabel).ForeColor = Color.FromArgb(102, 102, 102);
        }

        /// <summary>
        /// The as cast needs a DuiLabel sender; these handlers are attached only to the labels made
        /// in InitComBoBox.
        /// </summary>
        private void Areaitem_MouseEnter(object sender, EventArgs e)
        {
            (sender as DuiLabel).ForeColor = Color.FromArgb(61, 146, 245);
        }

        private void ChangeKzjBJResult(object sender, DuiMouseEventArgs e)
        {
            this.treeNodeName = ((DSkinTreeViewNode)sender).Text;
            // A local copy of the field is switched on; a caption that matches no case changes
            // neither labels nor pages.
            string treeNodeName = this.treeNodeName;
            switch (treeNodeName)
            {
                case "控价清单汇总":
                    // The first two cases refill the labels and reuse the same right-hand page;
                    // the two grid cases each show their own grid page.
                    SetKzjLbl(KzjType.汇总);

                    this.formHelper.InitPage(this.KZJBJRightTabPage, KZJBJRightTabCtr.TabPages, this.KZJBJRightTabCtr);

                    break;
                case "工程量清单查看":
                    SetKzjLbl(KzjType.措施费);

                    this.formHelper.InitPage(this.KZJBJRightTabPage, KZJBJRightTabCtr.TabPages, this.KZJBJRightTabCtr);

                    break;
                case "控价清单分部分项费":
                    SetKzjGrid(KzjType.分部分项);

                    this.formHelper.InitPage(this.KZJBJRCJGridTabPage, KZJBJRightTabCtr.TabPages, this.KZJBJRightTabCtr);

                    break;
                case "投标清单分部分项费":
                    SetKzjGrid(KzjType.投标);

                    this.formHelper.InitPage(this.KZJBJTJDJGridTabPage, KZJBJRightTabCtr.TabPages, this.KZJBJRightTabCtr);

                    break;
            }
        }

        /// <summary>
        /// 设置控价清单数据
        /// </summary>
        /// <param name="kzjType">控价类型：汇总 1，措施费 4</param>
        private void SetKzjLbl(KzjType kzjType)
        {
            // Only the two values handled below change anything; any other KzjType leaves the
            // labels as they were.
            switch (kzjType)
            {
                case KzjType.汇总:
                    this.TBBJZJLbl.Text = "控制价总价(元)";

                    this.TBBJZJValueLbl.Text = Convert.ToDecimal(GlobalQingBiao.gDate.listKzjBj_TbZj[0]).ToString("f2");

                    this.KZJZJLbl.Text = "控制价企业总数";

                    // Here index 1 is formatted with two decimals, e.g. 12 becomes "12.00".
                    this.KZJZJValueLbl.Text = Convert.ToDecimal(GlobalQingBiao.gDate.listKzjBj_TbZj[1]).ToString("f2");

                    if (GlobalQingBiao.gDate.listKzjBj_TbZj.Count > 2)
                    {
                        this.XFLValueLbl.Text = GlobalQingBiao.gDate.listKzjBj_TbZj[2].ToString();
                    }

                    break;
                case KzjType.措施费:
                    this.TBBJZJLbl.Text = "控制价总价(元)";


                    this.KZJZJLbl.Text = "控制价企业总数";


                    // This case reads listKzjBj_CsfHj instead of listKzjBj_TbZj but fills the same
                    // three labels.
                    this.TBBJZJValueLbl.Text =
                        Convert.ToDecimal(GlobalQingBiao.gDate.listKzjBj_CsfHj[0]).ToString("f2");


                    this.KZJZJValueLbl.Text =
                         Convert.ToDecimal(GlobalQingBiao.gDate.listKzjBj_CsfHj[1]).ToString("f2");


                    // As in the summary case, the third label is updated only when a third entry
                    // exists.
                    if (GlobalQingBiao.gDate.listKzjBj_CsfHj.Count > 2)
                    {
                        this.XFLValueLbl.Text =
                            GlobalQingBiao.gDate.listKzjBj_CsfHj[2].ToString();
                    }

                    break;
            }
        }

    }
}
