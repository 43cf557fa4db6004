using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoModel
{
	/// <summary>
	/// Holds the results of one evaluation session. Every property is a plain get/set over its
	/// backing field with no validation, so a setter can replace a list with null or with a list
	/// shared elsewhere. Later changes through either reference are seen by both.
	/// </summary>
	public class QingBiao_Date
	{
		private List<QingBiao_Date_QingDanAccordCheck> listQingDanAccordCheck2;

		private List<QingBiao_Date_QingDanItem> listQingDanItem2;

		private List<QingBiao_Date_MeasureAccordCheck> listMeasureAccordCheck2;

		private List<QingBiao_Date_MeasuresXMCheck> listMeasuresXMCheck2;

		private List<QingBiao_Date_OtherAccordCheck> listOtherAccordCheck2;

		private List<QingBiao_Date_QuFeiCheck> listQuFeiCheck2;

		private List<QingBiao_Date_MathErrors> listMathErrors2;

		private List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDj2;

		private List<QingBiao_Data_KzjBj_CsfDj> listKzjBj_CsfDj2;

		/// <summary>
		/// Starts null rather than empty, unlike listKzjBj_TbDj, which has the same element type.
		/// Check for null before enumerating or adding.
		/// </summary>
		private List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDjSx2;

		private List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDj2;

		/// <summary>
		/// Starts null rather than empty, unlike listKzjBj_RcjDj, which has the same element type.
		/// Check for null before enumerating or adding.
		/// </summary>
		private List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDjSx2;

		private List<string> listKzjBj_TbZj2;

		private List<string> listKzjBj_CsfHj2;

		private QingBiao_Data_TbTz_Qdxx gTbtz_Qdxx2;

		private List<BidFeatureEntity> listBidFeature2;

		private List<QualificationInfoEntity> listQualificationInfo2;

		private List<PMProjectEntity> listPMProject2;

		private List<BadBehaviorEntity> listBadBehavior2;

		private List<OriginalWarnEntity> listOriginalWarn2;

		private List<PFDEntity> listPFD2;

		private List<FormulaInfo> listFormulaInfo_JzzGs2;

		private List<FormulaInfo> listFormulaInfo_KfGs2;

		/// <summary>
		/// Starts null, so no formula counts as chosen until one is assigned. Code that reads the
		/// choice has to handle null.
		/// </summary>
		private FormulaInfo selFormulaInfo_JzzGs2;

		/// <summary>
		/// Starts null, so no formula counts as chosen until one is assigned. Code that reads the
		/// choice has to handle null.
		/// </summary>
		private FormulaInfo selFormulaInfo_KfGs2;

		private List<QD_TB_QingDan> listQDTBQingDan2;

		private List<QD_CsXm_QingDan> listQDCsXmQingDan2;

		private Dictionary<string, List<QD_Data_Errors>> DicQDDataErrors2;

		private BphInfo BphBjInfo2;

		private QingBiao_Data_AnBiao AnBiaoInfo2;

		private List<QingBiao_Data_AnBiaoErrDetail> listAnBiaoErrDetail2;

		/// <summary>
		/// The getter hands out the stored list itself, so callers that add to or clear it change
		/// this object's state directly.
		/// </summary>
		public List<QingBiao_Date_QingDanAccordCheck> listQingDanAccordCheck
		{
			get
			{
				return listQingDanAccordCheck2;
			}
			set
			{
				listQingDanAccordCheck2 = value;
			}
		}

		public List<QingBiao_Date_QingDanItem> listQingDanItem
		{
			get
			{
				return listQingDanItem2;
			}
			set
			{
				listQingDanItem2 = value;
			}
		}

		public List<QingBiao_Date_MeasureAccordCheck> listMeasureAccordCheck
		{
			get
			{
				return listMeasureAccordCheck2;
			}
			set
			{
				listMeasureAccordCheck2 = value;
			}
		}

		public List<QingBiao_Date_MeasuresXMCheck> listMeasuresXMCheck
		{
			get
			{
				return listMeasuresXMCheck2;
			}
			set
			{
				listMeasuresXMCheck2 = value;
			}
		}

		public List<QingBiao_Date_OtherAccordCheck> listOtherAccordCheck
		{
			get
			{
				return listOtherAccordCheck2;
			}
			set
			{
				listOtherAccordCheck2 = value;
			}
		}

		public List<QingBiao_Date_QuFeiCheck> listQuFeiCheck
		{
			get
			{
				return listQuFeiCheck2;
			}
			set
			{
				listQuFeiCheck2 = value;
			}
		}

		public List<QingBiao_Date_MathErrors> listMathErrors
		{
			get
			{
				return listMathErrors2;
			}
			set
			{
				listMathErrors2 = value;
			}
		}

		public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDj
		{
			get
			{
				return listKzjBj_TbDj2;
			}
			set
			{
				listKzjBj_TbDj2 = value;
			}
		}

		public List<QingBiao_Data_KzjBj_CsfDj> listKzjBj_CsfDj
		{
			get
			{
				return listKzjBj_CsfDj2;
			}
			set
			{
				listKzjBj_CsfDj2 = value;
			}
		}

		public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDjSx
		{
			get
			{
				return listKzjBj_TbDjSx2;
			}
			set
			{
				listKzjBj_TbDjSx2 = value;
			}
		}

		public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDj
		{
			get
			{
				return listKzjBj_RcjDj2;
			}
			set
			{
				listKzjBj_RcjDj2 = value;
			}
		}

		public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDjSx
		{
			get
			{
				return listKzjBj_RcjDjSx2;
			}
			set
			{
				listKzjBj_RcjDjSx2 = value;
			}
		}

		/// <summary>
		/// Holds plain strings with no parsing or ordering applied here. Any numeric meaning is up
		/// to the code that fills the list.
		/// </summary>
		public List<string> listKzjBj_TbZj
		{
			get
			{
				return listKzjBj_TbZj2;
			}
			set
			{
				listKzjBj_TbZj2 = value;
			}
		}

		public List<string> listKzjBj_CsfHj
		{
			get
			{
				return listKzjBj_CsfHj2;
			}
			set
			{
				listKzjBj_CsfHj2 = value;
			}
		}

		/// <summary>
		/// Starts as a new, non-null object, so its members can be read without first assigning it.
		/// </summary>
		public QingBiao_Data_TbTz_Qdxx gTbtz_Qdxx
		{
			get
			{
				return gTbtz_Qdxx2;
			}
			set
			{
				gTbtz_Qdxx2 = value;
			}
		}

		public List<BidFeatureEntity> listBidFeature
		{
			get
			{
				return listBidFeature2;
			}
			set
			{
				listBidFeature2 = value;
			}
		}

		public List<QualificationInfoEntity> listQualificationInfo
		{
			get
			{
				return listQualificationInfo2;
			}
			set
			{
				listQualificationInfo2 = value;
			}
		}

		public List<PMProjectEntity> listPMProject
		{
			get
			{
				return listPMProject2;
			}
			set
			{
				listPMProject2 = value;
			}
		}

		public List<BadBehaviorEntity> listBadBehavior
		{
			get
			{
				return listBadBehavior2;
			}
			set
			{
				listBadBehavior2 = value;
			}
		}

		public List<OriginalWarnEntity> listOriginalWarn
		{
			get
			{
				return listOriginalWarn2;
			}
			set
			{
				listOriginalWarn2 = value;
			}
		}

		public List<PFDEntity> listPFD
		{
			get
			{
				return listPFD2;
			}
			set
			{
				listPFD2 = value;
			}
		}

		public List<FormulaInfo> listFormulaInfo_JzzGs
		{
			get
			{
				return listFormulaInfo_JzzGs2;
			}
			set
			{
				listFormulaInfo_JzzGs2 = value;
			}
		}

		public List<FormulaInfo> listFormulaInfo_KfGs
		{
			get
			{
				return listFormulaInfo_KfGs2;
			}
			set
			{
				listFormulaInfo_KfGs2 = value;
			}
		}

		public FormulaInfo selFormulaInfo_JzzGs
		{
			get
			{
				return selFormulaInfo_JzzGs2;
			}
			set
			{
				selFormulaInfo_JzzGs2 = value;
			}
		}

		public FormulaInfo selFormulaInfo_KfGs
		{
			get
			{
				return selFormulaInfo_KfGs2;
			}
			set
			{
				selFormulaInfo_KfGs2 = value;
			}
		}

		public List<QD_TB_QingDan> listQDTBQingDan
		{
			get
			{
				return listQDTBQingDan2;
			}
			set
			{
				listQDTBQingDan2 = value;
			}
		}

		public List<QD_CsXm_QingDan> listQDCsXmQingDan
		{
			get
			{
				return listQDCsXmQingDan2;
			}
			set
			{
				listQDCsXmQingDan2 = value;
			}
		}

		public Dictionary<string, List<QD_Data_Errors>> DicQDDataErrors
		{
			get
			{
				return DicQDDataErrors2;
			}
			// A replacement dictionary does not get the five keys. Callers that swap it out must
			// supply them, or lookups that rely on the defaults will throw.
			set
			{
				DicQDDataErrors2 = value;
			}
		}

		/// <summary>
		/// Starts as a new, non-null object, the same as AnBiaoInfo.
		/// </summary>
		public BphInfo BphBjInfo
		{
			get
			{
				return BphBjInfo2;
			}
			set
			{
				BphBjInfo2 = value;
			}
		}

		public QingBiao_Data_AnBiao AnBiaoInfo
		{
			get
			{
				return AnBiaoInfo2;
			}
			set
			{
				AnBiaoInfo2 = value;
			}
		}

		public List<QingBiao_Data_AnBiaoErrDetail> listAnBiaoErrDetail
		{
			get
			{
				return listAnBiaoErrDetail2;
			}
			set
			{
				listAnBiaoErrDetail2 = value;
			}
		}

		/// <summary>
		/// 当前清标结果（GlobalQingBiao.gDate）：Instance、GetInstance()、Singleton、Current 都指向它
		/// </summary>
		public static QingBiao_Date Instance
		{
			get
			{
				return GlobalQingBiao.gDate;
			}
		}

		public static QingBiao_Date Singleton
		{
			get
			{
				return GlobalQingBiao.gDate;
			}
		}

		public static QingBiao_Date Current
		{
			get
			{
				return GlobalQingBiao.gDate;
			}
		}

		public static QingBiao_Date GetInstance()
		{
			return GlobalQingBiao.gDate;
		}

		/// <summary>
		/// 投标通知书清单信息：gTbtz_Qdxx 的另一名称（导出Excel读取 TbTzQdxx，或把本对象转为 QingBiao_Data_TbTz_Qdxx）
		/// </summary>
		public QingBiao_Data_TbTz_Qdxx TbTzQdxx
		{
			get
			{
				return gTbtz_Qdxx2;
			}
		}

		public static explicit operator QingBiao_Data_TbTz_Qdxx(QingBiao_Date date)
		{
			return date.gTbtz_Qdxx;
		}

		/// <summary>成本测算及限价响应表</summary>
		public QingBiao_Data_ZjhsResponse ZjhsResponse { get; set; } = new QingBiao_Data_ZjhsResponse();

		/// <summary>纳税人识别号（导入单位）</summary>
		public string ImportUnit { get; set; }

		/// <summary>清标次数（大于0表示已有清标结果）</summary>
		public int QingBiaoTime { get; set; }

		/// <summary>
		/// 暗标文件（技术标Word文档）路径，逗号分隔
		/// </summary>
		public string GetOldAnbiaosheetName()
		{
			return string.Join(",", Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetTecDocFile());
		}

		/// <summary>
		/// Fills every collection and object with a fresh, empty instance so callers can add
		/// results without null checks. Four members are not set here: listKzjBj_TbDjSx,
		/// listKzjBj_RcjDjSx, selFormulaInfo_JzzGs and selFormulaInfo_KfGs stay null until
		/// something assigns them.
		/// </summary>
		public QingBiao_Date()
		{
			listQingDanAccordCheck2 = new List<QingBiao_Date_QingDanAccordCheck>();
			listQingDanItem2 = new List<QingBiao_Date_QingDanItem>();
			listMeasureAccordCheck2 = new List<QingBiao_Date_MeasureAccordCheck>();
			listMeasuresXMCheck2 = new List<QingBiao_Date_MeasuresXMCheck>();
			listOtherAccordCheck2 = new List<QingBiao_Date_OtherAccordCheck>();
			listQuFeiCheck2 = new List<QingBiao_Date_QuFeiCheck>();
			listMathErrors2 = new List<QingBiao_Date_MathErrors>();
			listKzjBj_TbDj2 = new List<QingBiao_Data_KzjBj_TbDj>();
			listKzjBj_RcjDj2 = new List<QingBiao_Data_KzjBj_RcjDj>();
			listKzjBj_CsfDj2 = new List<QingBiao_Data_KzjBj_CsfDj>();
			listKzjBj_TbZj2 = new List<string>();
			listKzjBj_CsfHj2 = new List<string>();
			gTbtz_Qdxx2 = new QingBiao_Data_TbTz_Qdxx();
			listBidFeature2 = new List<BidFeatureEntity>();
			listQualificationInfo2 = new List<QualificationInfoEntity>();
			listPMProject2 = new List<PMProjectEntity>();
			listBadBehavior2 = new List<BadBehaviorEntity>();
			listOriginalWarn2 = new List<OriginalWarnEntity>();
			listPFD2 = new List<PFDEntity>();
			listFormulaInfo_JzzGs2 = new List<FormulaInfo>();
			listFormulaInfo_KfGs2 = new List<FormulaInfo>();
			// Each key maps to its own list instance, so errors added under one key never appear
			// under another.
			DicQDDataErrors2 = new Dictionary<string, List<QD_Data_Errors>>();
			// Only these keys exist after construction (the old-format checks read the first five, the
			// new-format count in 008's QingBiaoProcess the other five). Reading DicQDDataErrors with any
			// other key throws KeyNotFoundException, and calling Add with one of these keys again
			// throws ArgumentException, so code that appends errors should index an existing key.
			DicQDDataErrors2.Add("PingBiao_Eval_MeasureAccordCheck", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("PingBiao_Eval_OtherAccordCheck", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("PingBiao_Eval_QingDanAccordCheck", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("PingBiao_Eval_QuFeiCheck", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("PingBiao_Eval_MathErrors", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("TB_QingDan", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("EE_QB_CsXm", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("EE_QB_Measures", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("EE_QB_XintiaodanItem", new List<QD_Data_Errors>());
			DicQDDataErrors2.Add("EE_QB_XiangMu", new List<QD_Data_Errors>());
			listQDTBQingDan2 = new List<QD_TB_QingDan>();
			listQDCsXmQingDan2 = new List<QD_CsXm_QingDan>();
			BphBjInfo2 = new BphInfo();
			AnBiaoInfo2 = new QingBiao_Data_AnBiao();
			listAnBiaoErrDetail2 = new List<QingBiao_Data_AnBiaoErrDetail>();
		}
	}
}
