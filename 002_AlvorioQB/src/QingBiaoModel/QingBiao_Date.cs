/*
 * Holds one QingBiao result as a mutable set of check-result lists, KzjBj comparison lists,
 * FormulaInfo lists and selections, an error dictionary and AnBiao data, with no logic beyond
 * storage. The constructor fills most collections with empty instances and seeds the error
 * dictionary with ten fixed keys, so readers can enumerate or index them without null checks. Four
 * static accessors give shared access to one result by returning the same GlobalQingBiao.gDate
 * reference, never a new object. Two members expose gTbtz_Qdxx under another name and as an
 * explicit cast, and one method joins the technical document paths.
 */
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.QB.QingBiaoModel
{
	public class QingBiao_Date
	{
		/// <summary>
		/// Each private field backs the public property of the same name without the underscore,
		/// and the properties neither copy nor validate, so callers share and can mutate these
		/// exact objects.
		/// </summary>
		private List<QingBiao_Date_QingDanAccordCheck> _listQingDanAccordCheck;

		private List<QingBiao_Date_QingDanItem> _listQingDanItem;

		private List<QingBiao_Date_MeasureAccordCheck> _listMeasureAccordCheck;

		private List<QingBiao_Date_MeasuresXMCheck> _listMeasuresXMCheck;

		private List<QingBiao_Date_OtherAccordCheck> _listOtherAccordCheck;

		private List<QingBiao_Date_QuFeiCheck> _listQuFeiCheck;

		private List<QingBiao_Date_MathErrors> _listMathErrors;

		private List<QingBiao_Data_KzjBj_TbDj> _listKzjBj_TbDj;

		private List<QingBiao_Data_KzjBj_CsfDj> _listKzjBj_CsfDj;

		/// <summary>
		/// Same element type as _listKzjBj_TbDj, but the constructor does not create it, so it
		/// stays null until its setter is called; _listKzjBj_RcjDjSx is the same.
		/// </summary>
		private List<QingBiao_Data_KzjBj_TbDj> _listKzjBj_TbDjSx;

		private List<QingBiao_Data_KzjBj_RcjDj> _listKzjBj_RcjDj;

		private List<QingBiao_Data_KzjBj_RcjDj> _listKzjBj_RcjDjSx;

		/// <summary>
		/// These two hold plain strings rather than typed rows, so any number they carry must be
		/// parsed by whoever reads them.
		/// </summary>
		private List<string> _listKzjBj_TbZj;

		private List<string> _listKzjBj_CsfHj;

		private QingBiao_Data_TbTz_Qdxx _gTbtz_Qdxx;

		private List<BidFeatureEntity> _listBidFeature;

		private List<QualificationInfoEntity> _listQualificationInfo;

		private List<PMProjectEntity> _listPMProject;

		private List<BadBehaviorEntity> _listBadBehavior;

		private List<OriginalWarnEntity> _listOriginalWarn;

		private List<PFDEntity> _listPFD;

		private List<FormulaInfo> _listFormulaInfo_JzzGs;

		private List<FormulaInfo> _listFormulaInfo_KfGs;

		/// <summary>
		/// The constructor does not set either selected FormulaInfo, so both start null, and
		/// nothing in this class ties a selection to an entry of the matching list.
		/// </summary>
		private FormulaInfo _selFormulaInfo_JzzGs;

		private FormulaInfo _selFormulaInfo_KfGs;

		private List<QD_TB_QingDan> _listQDTBQingDan;

		private List<QD_CsXm_QingDan> _listQDCsXmQingDan;

		/// <summary>
		/// Maps a string category to its error rows; the constructor creates the keys that exist
		/// from the start.
		/// </summary>
		private Dictionary<string, List<QD_Data_Errors>> _DicQDDataErrors;

		private BphInfo _BphBjInfo;

		private QingBiao_Data_AnBiao _AnBiaoInfo;

		private List<QingBiao_Data_AnBiaoErrDetail> _listAnBiaoErrDetail;

		/// <summary>
		/// Like every property from here to listAnBiaoErrDetail, this is a plain pass-through:
		/// assigning null undoes the constructor's empty-list guarantee, and code that enumerates
		/// without a check would then throw NullReferenceException.
		/// </summary>
		public List<QingBiao_Date_QingDanAccordCheck> listQingDanAccordCheck
		{
			get
			{
				return _listQingDanAccordCheck;
			}
			set
			{
				_listQingDanAccordCheck = value;
			}
		}

		public List<QingBiao_Date_QingDanItem> listQingDanItem
		{
			get
			{
				return _listQingDanItem;
			}
			set
			{
				_listQingDanItem = value;
			}
		}

		public List<QingBiao_Date_MeasureAccordCheck> listMeasureAccordCheck
		{
			get
			{
				return _listMeasureAccordCheck;
			}
			set
			{
				_listMeasureAccordCheck = value;
			}
		}

		public List<QingBiao_Date_MeasuresXMCheck> listMeasuresXMCheck
		{
			get
			{
				return _listMeasuresXMCheck;
			}
			set
			{
				_listMeasuresXMCheck = value;
			}
		}

		public List<QingBiao_Date_OtherAccordCheck> listOtherAccordCheck
		{
			get
			{
				return _listOtherAccordCheck;
			}
			set
			{
				_listOtherAccordCheck = value;
			}
		}

		public List<QingBiao_Date_QuFeiCheck> listQuFeiCheck
		{
			get
			{
				return _listQuFeiCheck;
			}
			set
			{
				_listQuFeiCheck = value;
			}
		}

		public List<QingBiao_Date_MathErrors> listMathErrors
		{
			get
			{
				return _listMathErrors;
			}
			set
			{
				_listMathErrors = value;
			}
		}

		public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDj
		{
			get
			{
				return _listKzjBj_TbDj;
			}
			set
			{
				_listKzjBj_TbDj = value;
			}
		}

		public List<QingBiao_Data_KzjBj_CsfDj> listKzjBj_CsfDj
		{
			get
			{
				return _listKzjBj_CsfDj;
			}
			set
			{
				_listKzjBj_CsfDj = value;
			}
		}

		public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDjSx
		{
			get
			{
				return _listKzjBj_TbDjSx;
			}
			set
			{
				_listKzjBj_TbDjSx = value;
			}
		}

		public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDj
		{
			get
			{
				return _listKzjBj_RcjDj;
			}
			set
			{
				_listKzjBj_RcjDj = value;
			}
		}

		public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDjSx
		{
			get
			{
				return _listKzjBj_RcjDjSx;
			}
			set
			{
				_listKzjBj_RcjDjSx = value;
			}
		}

		public List<string> listKzjBj_TbZj
		{
			get
			{
				return _listKzjBj_TbZj;
			}
			set
			{
				_listKzjBj_TbZj = value;
			}
		}

		public List<string> listKzjBj_CsfHj
		{
			get
			{
				return _listKzjBj_CsfHj;
			}
			set
			{
				_listKzjBj_CsfHj = value;
			}
		}

		public QingBiao_Data_TbTz_Qdxx gTbtz_Qdxx
		{
			get
			{
				return _gTbtz_Qdxx;
			}
			set
			{
				_gTbtz_Qdxx = value;
			}
		}

		public List<BidFeatureEntity> listBidFeature
		{
			get
			{
				return _listBidFeature;
			}
			set
			{
				_listBidFeature = value;
			}
		}

		public List<QualificationInfoEntity> listQualificationInfo
		{
			get
			{
				return _listQualificationInfo;
			}
			set
			{
				_listQualificationInfo = value;
			}
		}

		public List<PMProjectEntity> listPMProject
		{
			get
			{
				return _listPMProject;
			}
			set
			{
				_listPMProject = value;
			}
		}

		public List<BadBehaviorEntity> listBadBehavior
		{
			get
			{
				return _listBadBehavior;
			}
			set
			{
				_listBadBehavior = value;
			}
		}

		public List<OriginalWarnEntity> listOriginalWarn
		{
			get
			{
				return _listOriginalWarn;
			}
			set
			{
				_listOriginalWarn = value;
			}
		}

		public List<PFDEntity> listPFD
		{
			get
			{
				return _listPFD;
			}
			set
			{
				_listPFD = value;
			}
		}

		public List<FormulaInfo> listFormulaInfo_JzzGs
		{
			get
			{
				return _listFormulaInfo_JzzGs;
			}
			set
			{
				_listFormulaInfo_JzzGs = value;
			}
		}

		public List<FormulaInfo> listFormulaInfo_KfGs
		{
			get
			{
				return _listFormulaInfo_KfGs;
			}
			set
			{
				_listFormulaInfo_KfGs = value;
			}
		}

		public FormulaInfo selFormulaInfo_JzzGs
		{
			get
			{
				return _selFormulaInfo_JzzGs;
			}
			set
			{
				_selFormulaInfo_JzzGs = value;
			}
		}

		public FormulaInfo selFormulaInfo_KfGs
		{
			get
			{
				return _selFormulaInfo_KfGs;
			}
			set
			{
				_selFormulaInfo_KfGs = value;
			}
		}

		public List<QD_TB_QingDan> listQDTBQingDan
		{
			get
			{
				return _listQDTBQingDan;
			}
			set
			{
				_listQDTBQingDan = value;
			}
		}

		public List<QD_CsXm_QingDan> listQDCsXmQingDan
		{
			get
			{
				return _listQDCsXmQingDan;
			}
			set
			{
				_listQDCsXmQingDan = value;
			}
		}

		/// <summary>
		/// Assigning a new dictionary also drops the ten pre-seeded keys, so a replacement must
		/// carry every key that is later read through the indexer, or that read throws
		/// KeyNotFoundException.
		/// </summary>
		public Dictionary<string, List<QD_Data_Errors>> DicQDDataErrors
		{
			get
			{
				return _DicQDDataErrors;
			}
			set
			{
				_DicQDDataErrors = value;
			}
		}

		public BphInfo BphBjInfo
		{
			get
			{
				return _BphBjInfo;
			}
			set
			{
				_BphBjInfo = value;
			}
		}

		public QingBiao_Data_AnBiao AnBiaoInfo
		{
			get
			{
				return _AnBiaoInfo;
			}
			set
			{
				_AnBiaoInfo = value;
			}
		}

		public List<QingBiao_Data_AnBiaoErrDetail> listAnBiaoErrDetail
		{
			get
			{
				return _listAnBiaoErrDetail;
			}
			set
			{
				_listAnBiaoErrDetail = value;
			}
		}

		/// <summary>
		/// 当前清标结果（GlobalQingBiao.gDate）：Instance、GetInstance()、Singleton、Current 都指向它
		/// </summary>
		public static QingBiao_Date Instance
		{
			// Returns the shared GlobalQingBiao.gDate reference without creating one, so it is
			// null whenever that field is null, and it follows any later reassignment of gDate.
			get
			{
				return GlobalQingBiao.gDate;
			}
		}

		/// <summary>
		/// Same reference as Instance, Current and GetInstance; all four are interchangeable and
		/// none caches a value.
		/// </summary>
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
			// Read-only alias that returns the same object as gTbtz_Qdxx, so assigning gTbtz_Qdxx
			// also changes what this returns.
			get
			{
				return _gTbtz_Qdxx;
			}
		}

		/// <summary>
		/// The cast yields the object's own gTbtz_Qdxx, not a copy; casting a null QingBiao_Date
		/// throws NullReferenceException because the body dereferences it.
		/// </summary>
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
			// Joins each path from GetTecDocFile with commas, for example a.docx and b.docx give
			// "a.docx,b.docx"; the result comes from the helper at call time, not from any field
			// of this object.
			return string.Join(",", Alvorio.QB.QingBiaoHelper.AnBiaoHelper.GetTecDocFile());
		}

		/// <summary>
		/// Runs after the ZjhsResponse initializer, so that property is already non-null here;
		/// ImportUnit stays null and QingBiaoTime stays 0 until set.
		/// </summary>
		public QingBiao_Date()
		{
			_listQingDanAccordCheck = new List<QingBiao_Date_QingDanAccordCheck>();
			_listQingDanItem = new List<QingBiao_Date_QingDanItem>();
			_listMeasureAccordCheck = new List<QingBiao_Date_MeasureAccordCheck>();
			_listMeasuresXMCheck = new List<QingBiao_Date_MeasuresXMCheck>();
			_listOtherAccordCheck = new List<QingBiao_Date_OtherAccordCheck>();
			_listQuFeiCheck = new List<QingBiao_Date_QuFeiCheck>();
			_listMathErrors = new List<QingBiao_Date_MathErrors>();
			// The two Sx lists are left out here, so only their non-Sx counterparts start empty.
			_listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
			_listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
			_listKzjBj_CsfDj = new List<QingBiao_Data_KzjBj_CsfDj>();
			_listKzjBj_TbZj = new List<string>();
			_listKzjBj_CsfHj = new List<string>();
			// A new object rather than null, so TbTzQdxx and the explicit cast return a usable
			// value on a fresh instance.
			_gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
			_listBidFeature = new List<BidFeatureEntity>();
			_listQualificationInfo = new List<QualificationInfoEntity>();
			_listPMProject = new List<PMProjectEntity>();
			_listBadBehavior = new List<BadBehaviorEntity>();
			_listOriginalWarn = new List<OriginalWarnEntity>();
			_listPFD = new List<PFDEntity>();
			_listFormulaInfo_JzzGs = new List<FormulaInfo>();
			_listFormulaInfo_KfGs = new List<FormulaInfo>();
			_DicQDDataErrors = new Dictionary<string, List<QD_Data_Errors>>();
			// Only these keys exist after construction (the old-format checks read the first five, the
			// new-format count in 008's QingBiaoProcess the other five). Reading DicQDDataErrors with any
			// other key throws KeyNotFoundException, and calling Add with one of these keys again
			// throws ArgumentException, so code that appends errors should index an existing key.
			_DicQDDataErrors.Add("PingBiao_Eval_MeasureAccordCheck", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("PingBiao_Eval_OtherAccordCheck", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("PingBiao_Eval_QingDanAccordCheck", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("PingBiao_Eval_QuFeiCheck", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("PingBiao_Eval_MathErrors", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("TB_QingDan", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("EE_QB_CsXm", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("EE_QB_Measures", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("EE_QB_XintiaodanItem", new List<QD_Data_Errors>());
			_DicQDDataErrors.Add("EE_QB_XiangMu", new List<QD_Data_Errors>());
			_listQDTBQingDan = new List<QD_TB_QingDan>();
			_listQDCsXmQingDan = new List<QD_CsXm_QingDan>();
			// BphBjInfo and AnBiaoInfo start as default objects, so their members can be read
			// without first checking the parent for null.
			_BphBjInfo = new BphInfo();
			_AnBiaoInfo = new QingBiao_Data_AnBiao();
			_listAnBiaoErrDetail = new List<QingBiao_Data_AnBiaoErrDetail>();
		}
	}
}
