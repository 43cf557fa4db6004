/*
 * Builds a results panel for a check run. On load it sets the Aspose.Words license, styles the
 * file-check grid, creates the list grid's columns and fills a tree view with three top-level
 * groups. The first group holds one child per visible check item, marked passed or failed from a
 * problem count looked up by table name; each item's name and count are also recorded in TableDic.
 * The resultFrom value must be set before the control loads, because it picks the second group's
 * single child and the first result view shown. Clicks on tree children go to ChangeWJJYResult or
 * ChangeTBTZResult, depending on the text of their parent group.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalmeLia.QingBiao.Control.Template;

namespace TalmeLia.QingBiao.Control.Component
{
	public partial class QBResultBSJC : DSkinUserControl
	{
		/// <summary>
		/// Maps each kept check item's description to its problem count as text. It is filled once
		/// per load by getTreeViewChildNode, and Add throws if two kept items share a description
		/// or if the tree is built a second time.
		/// </summary>
		protected Dictionary<string, string> TableDic;

		public DskinFormHelper formHelper;


		protected FormControlShow formControlShow;

		public bool IsNeedFormat;

		public int errorCount;

		public string[] anBiaoFilePath;

		public Dictionary<string, string> anBiaoFileName;

		private string tbFilePathStore;

		private int resultSource;

		protected IContainer components = null;

		protected DSkinTabControl BSJCRightTabCtr;

		protected DSkinTabControl BSJCLeftTabCtr;

		protected DSkinTabPage BSJCLeftTabPage;

		protected DSkinTreeView BSJCTreeVeiw;

		protected DSkinTabPage WJJYTabPage;

		protected DSkinGridList WJJYGridList;

		protected DSkinTabPage CorrectTabPage;

		protected DSkinLabel CorrectLbl;

		protected DSkinTabPage QDXXTabPage;

		protected DSkinLabel XMMCTextLbl;

		protected DSkinLabel XMMCLbl;

		protected DSkinLabel TBDWTextLbl;

		protected DSkinLabel TBZJLbl;

		protected DSkinLabel TBZJTextLbl;

		protected DSkinLabel TBDWLbl;

		protected DSkinLabel BDBMTextLbl;

		protected DSkinLabel BDBMLbl;

		protected DSkinLabel ZBDLTextLbl;

		protected DSkinLabel ZBDLLbl;

		protected DSkinGridList QDXXGridList;

		protected DSkinLinearGradientBrush WJXYGradientBrush;

		protected DSkinTabPage BSXXTabPage;

		protected DSkinLabel BSTBDWLblText;

		protected DSkinLabel BSJSDWLbl;

		protected DSkinLabel BSJSDWLblText;

		protected DSkinLabel BSTBDWLbl;

		protected DSkinLabel BSBDMCLblText;

		protected DSkinLabel BSBDMCLbl;

		protected DSkinLabel BSBDBMLblText;

		protected DSkinLabel BSBDBMLbl;

		protected DSkinLabel BSZBDLLblText;

		protected DSkinLabel BSSCSJLbl;

		protected DSkinLabel BSSCSJLblText;

		protected DSkinLabel BSZBDLLbl;

		protected DSkinLabel BSXMMCLblText;

		protected DSkinLabel BSXMMCLbl;

		protected DSkinLabel BSJQTZMLblText;

		protected DSkinLabel BSWYBSFLbl;

		protected DSkinLabel BSWYBSFLblText;

		protected DSkinLabel BSJQTZMLbl;

		protected DSkinPictureBox BSJCRightPBox;

		protected DSkinTabPage ABYHTabPage;

		protected DSkinPanel panTopBase;

		protected Label lblErrorCount;

		protected Label lblCheckInfo;

		protected Label lblFinish;

		protected DSkinPanel panMiddleBase;

		protected Label lblCount;

		protected DSkinLabel lblRequirement;

		protected DSkinPictureBox picRequirement;

		protected DSkinPictureBox picSearch;

		protected DSkinPictureBox picImport;

		protected DSkinListBox lbCheckList;

		public string tbFilePath
		{
			get
			{
				return tbFilePathStore;
			}
			set
			{
				tbFilePathStore = value;
			}
		}

		/// <summary>
		/// Read only in the Load handler and getTreeViewChildNode. The value 1 selects one set of
		/// nodes and first view; any other value, including the default 0, selects the other.
		/// Setting it after Load has run changes nothing already built.
		/// </summary>
		public int resultFrom
		{
			get
			{
				return resultSource;
			}
			set
			{
				resultSource = value;
			}
		}

		/// <summary>
		/// The dictionary and helpers are created here so they already exist when the Load handler
		/// and its helpers use them.
		/// </summary>
		public QBResultBSJC()
		{
			TableDic = new Dictionary<string, string>();
			formHelper = new DskinFormHelper();
			formControlShow = new FormControlShow();
			InitializeComponent();
		}

		protected void QBResultBSJC_Load(object sender, EventArgs e)
		{
			// The license is set before any other setup, so if SetLicense throws, nothing below
			// runs and the grids and tree stay empty.
			Aspose.Words.License license = new Aspose.Words.License();
			license.SetLicense("License.lic");
			// Hover states use one blue, while the normal and pressed states share another.
			WJJYGridList.InnerScrollBar.Width = 10;
			WJJYGridList.InnerScrollBar.ArrowHoverColor = Color.FromArgb(22, 159, 244);
			WJJYGridList.InnerScrollBar.ArrowNormalColor = WJJYGridList.InnerScrollBar.ArrowPressColor = Color.FromArgb(37, 129, 240);
			WJJYGridList.InnerScrollBar.ThumbHoverColor = Color.FromArgb(22, 159, 244);
			WJJYGridList.InnerScrollBar.ThumbNormalColor = WJJYGridList.InnerScrollBar.ThumbPressColor = Color.FromArgb(37, 129, 240);
			getQDXXGridColumn();
			DSkinTreeViewNode checkNode = new DSkinTreeViewNode();
			checkNode.Text = MessageTable.StringTable.ZZjUuhaX4(8814);
			checkNode.Template = typeof(TViewNodeOpenTemplate);
			// getTreeViewChildNode adds the check-item children to this same node, fills TableDic
			// as a side effect, and returns the node.
			checkNode = getTreeViewChildNode(checkNode);
			BSJCTreeVeiw.Nodes.Add(checkNode);
			checkNode.Expand();
			DSkinTreeViewNode resultNode = new DSkinTreeViewNode();
			resultNode.Text = MessageTable.StringTable.ZZjUuhaX4(8826);
			resultNode.Template = typeof(TViewNodeOpenTemplate);
			// Both branches add exactly one child tagged 2 under the result group, then request
			// the initial view through a different call.
			if (resultFrom == 1)
			{
				DSkinTreeViewNode dSkinTreeViewNode = new DSkinTreeViewNode();
				dSkinTreeViewNode.Text = "暗标优化检查";
				dSkinTreeViewNode.Tag = 2;
				dSkinTreeViewNode.Template = typeof(BSJCTViewNodePointDarkTemplate);
				resultNode.Nodes.Add(dSkinTreeViewNode);
				ShowWJJYResult("titleCheck", "执行暗标优化检查...");
			}
			else
			{
				DSkinTreeViewNode dSkinTreeViewNode2 = new DSkinTreeViewNode();
				dSkinTreeViewNode2.Text = "招标文件符合性检查";
				dSkinTreeViewNode2.Tag = 2;
				dSkinTreeViewNode2.Template = typeof(BSJCTViewNodePointLightTemplate);
				resultNode.Nodes.Add(dSkinTreeViewNode2);
				getTBTZ("checkerror");
			}
			BSJCTreeVeiw.Nodes.Add(resultNode);
			resultNode.Expand();
			DSkinTreeViewNode infoNode = new DSkinTreeViewNode();
			infoNode.Text = MessageTable.StringTable.ZZjUuhaX4(8960);
			infoNode.Template = typeof(TViewNodeOpenTemplate);
			DSkinTreeViewNode infoChildNode = new DSkinTreeViewNode();
			infoChildNode.Text = MessageTable.StringTable.ZZjUuhaX4(8972);
			infoChildNode.Tag = 2;
			infoChildNode.Template = typeof(BSJCTViewNodePointDarkTemplate);
			infoNode.Nodes.Add(infoChildNode);
			BSJCTreeVeiw.Nodes.Add(infoNode);
			infoNode.Expand();
			// Handlers are attached only after all three groups exist. A child is wired only if
			// its parent's text equals one of two string-table entries, so children of any other
			// group get no click handler. Because the match is on display text, changing a group's
			// Text above can leave its children unwired.
			foreach (DSkinTreeViewNode parentNode in BSJCTreeVeiw.Nodes)
			{
				foreach (DSkinTreeViewNode childNode in parentNode.Nodes)
				{
					if (parentNode.Text == MessageTable.StringTable.ZZjUuhaX4(8984))
					{
						childNode.Control.MouseClick += ChangeWJJYResult;
					}
					else if (parentNode.Text == MessageTable.StringTable.ZZjUuhaX4(8996))
					{
						childNode.Control.MouseClick += ChangeTBTZResult;
					}
				}
			}
		}

		private void getQDXXGridColumn()
		{
			Color headerColor = Color.FromArgb(169, 187, 239);
			QDXXGridList.ColumnHeader.Style.BorderColor = headerColor;
			QDXXGridList.ColumnHeader.Style.BorderWidth = 1;
			int width = QDXXGridList.Width;
			// Widths are fractions of the grid's width at this moment: 10%, three columns of 20%,
			// and 30% minus 2. For a 500-pixel grid that gives 50, 100, 100, 100 and 148, or 498
			// in total.
			QDXXGridList.Columns.Add(formHelper.GetColumn("类型", "type", Convert.ToInt32(width * 0.1), headerColor, true, ""));
			QDXXGridList.Columns.Add(formHelper.GetColumn(MessageTable.StringTable.ZZjUuhaX4(9036), MessageTable.StringTable.ZZjUuhaX4(9052), Convert.ToInt32(width * 0.2), headerColor, true, ""));
			QDXXGridList.Columns.Add(formHelper.GetColumn(MessageTable.StringTable.ZZjUuhaX4(9068), MessageTable.StringTable.ZZjUuhaX4(9080), Convert.ToInt32(width * 0.2), headerColor, true, ""));
			QDXXGridList.Columns.Add(formHelper.GetColumn(MessageTable.StringTable.ZZjUuhaX4(9096), MessageTable.StringTable.ZZjUuhaX4(9114), Convert.ToInt32(width * 0.2), headerColor, true, ""));
			QDXXGridList.Columns.Add(formHelper.GetColumn("检查结果", "isCorrect", Convert.ToInt32(width * 0.3 - 2.0), headerColor, true, ""));
			QDXXGridList.AllowUserToResizeColumns = true;
		}

		protected DSkinTreeViewNode getTreeViewChildNode(DSkinTreeViewNode wjjyNode)
		{
			// Only items with typePoint 1 are considered, and the list order sets the order of the
			// tree children.
			List<QingBiao_Set_DQCheckInfoMx> list = QingBiaoCommonHelper.GetQingBiaoSet().showDQCheckInfo.Where((QingBiao_Set_DQCheckInfoMx x) => x.typePoint == 1).ToList();
			for (int index = 0; index < list.Count; index++)
			{
				QingBiao_Set_DQCheckInfoMx checkInfo = list[index];
				// The count is the number of problems that this run found for the item's table.
				string count = DictHelper.DictWJJY[checkInfo.Table].ToString();
				string description = checkInfo.Mc;
				// The count is looked up before this filter, so every typePoint 1 item needs a key
				// in DictWJJY even if it is skipped here, or the indexer throws. Only items that
				// are visible and named titleCheck continue.
				if (!checkInfo.IsVisibility || checkInfo.name != "titleCheck")
				{
					continue;
				}
				// This runs before a node style is chosen, so every kept item lands in TableDic
				// whichever branch follows.
				TableDic.Add(description, count);
				// The two light-style branches apply only when resultFrom is 1 and the description
				// equals a particular string-table entry. The first needs a count above zero, the
				// second a count of zero or less. Convert.ToInt32 throws FormatException if the
				// stored count is not a whole number.
				if (resultFrom == 1 && description == MessageTable.StringTable.ZZjUuhaX4(9200) && Convert.ToInt32(count) > 0)
				{
					DSkinTreeViewNode errorLightNode = new DSkinTreeViewNode();
					errorLightNode.Text = description + MessageTable.StringTable.ZZjUuhaX4(9218) + Convert.ToInt32(count) + MessageTable.StringTable.ZZjUuhaX4(9224);
					// Check-item children carry Tag 1, while the children of the other two groups
					// carry Tag 2.
					errorLightNode.Tag = 1;
					errorLightNode.Template = typeof(BSJCTViewNodeErrorLightTemplate);
					wjjyNode.Nodes.Add(errorLightNode);
					continue;
				}
				if (resultFrom == 1 && description == MessageTable.StringTable.ZZjUuhaX4(9230) && Convert.ToInt32(count) < 1)
				{
					DSkinTreeViewNode rightLightNode = new DSkinTreeViewNode();
					rightLightNode.Text = description;
					rightLightNode.Tag = 1;
					rightLightNode.Template = typeof(BSJCTViewNodeRightLightTemplate);
					wjjyNode.Nodes.Add(rightLightNode);
					continue;
				}
				// All remaining items get the dark style. A count of 3 gives the description
				// followed by (问题数量：3) with the error template, while 0 gives the bare description
				// with the passed template.
				if (Convert.ToInt32(count) > 0)
				{
					DSkinTreeViewNode errorDarkNode = new DSkinTreeViewNode();
					errorDarkNode.Text = description + "(问题数量：" + Convert.ToInt32(count) + ")";
					errorDarkNode.Tag = 1;
					errorDarkNode.Template = typeof(BSJCTViewNodeErrorDarkTemplate);
					wjjyNode.Nodes.Add(errorDarkNode);
				}
				else
				{
					DSkinTreeViewNode rightDarkNode = new DSkinTreeViewNode();
					rightDarkNode.Text = description;
					rightDarkNode.Tag = 1;
					rightDarkNode.Template = typeof(BSJCTViewNodeRightDarkTemplate);
					wjjyNode.Nodes.Add(rightDarkNode);
				}
			}
			return wjjyNode;
		}

		/// <summary>
		/// Passes the clicked control's Tag to getTBTZ as its key. The cast throws
		/// InvalidCastException if that Tag holds anything other than a string or null.
		/// </summary>
		protected void ChangeTBTZResult(object sender, DuiMouseEventArgs e)
		{
			getTBTZ((string)e.Control.Tag);
		}
	}
}
