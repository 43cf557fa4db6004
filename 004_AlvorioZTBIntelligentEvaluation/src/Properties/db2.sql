-- 空白评标数据库（Resources.db2）的表结构：各数据表实体读写的表
CREATE TABLE PingBiao_BiaoDuan (
  ROWGUID TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, BiaoDuanName TEXT, BiaoDuanNo TEXT, KaiBiaoDate TEXT,
  JianSheDw TEXT, ZhaoBiaoDL TEXT, ProjectName TEXT,
  OperateUserGuid TEXT, OperateUserName TEXT, OperateOrgGuid TEXT, OperateOrgName TEXT, OperateTime TEXT,
  XiangMuFZR TEXT, XiangMuBH TEXT
);
CREATE TABLE PingBiao_KaiBiaoTouBiao (
  RowGuid TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, DanWeiGuid TEXT, DanWeiName TEXT, UseToolName TEXT, TouBiaoTotal TEXT,
  XiangMuJL TEXT, BaoZhengJin TEXT, GongQi TEXT, Zlcn TEXT, FaRenDb TEXT, TBMakeMacAddress TEXT,
  TBCreateDate DATETIME, EndBiaoShuDate DATETIME, SuoNumber TEXT, JiaoYanNumber TEXT, CreateGuid TEXT,
  TouBiaoFanWeiCID TEXT, UndertakingFileEncode TEXT, BidFileEncode TEXT, SoftWare TEXT, SoftWareVer TEXT, SoftWareSign TEXT, BiaoShuPath TEXT
);
CREATE TABLE PingBiao_PFD (
  RowGuid TEXT PRIMARY KEY,
  PFDGuid TEXT, PFDType INTEGER, BiaoDuanGuid TEXT, XH TEXT, PFDName TEXT, IsZJF INTEGER, AutoCalc INTEGER,
  D1Min NUMERIC, D1Max NUMERIC, BidFormula TEXT, BidFormulaParams TEXT, FormulaKouFen TEXT, FormulaKouFenParams TEXT,
  ZongHeUnitPriceFormula TEXT, ZongHeUnitPrice_Params TEXT, IsMustPass INTEGER, PFDReMark TEXT, EconomicPWS TEXT,
  PWS INTEGER, PingFenMethod TEXT, PFDMapUrl TEXT, PFDDangCi TEXT
);
CREATE TABLE PingBiao_Parameter (
  id INTEGER PRIMARY KEY AUTOINCREMENT, rowGuid TEXT,
  biaoDuanGuid TEXT, pingBiaoBF TEXT, pingBiaoType TEXT, yuShenIsNeed TEXT, tech_IsAnBiao TEXT,
  tech_PingFenMethod TEXT, econ_PingFenMethod TEXT, zongHePFMethod TEXT, qT_PingFenMethod TEXT,
  techPWS TEXT, economicPWS TEXT, zhPWS TEXT, qTPWS TEXT, tech_PassPoint NUMERIC, tech_LastPassPoint NUMERIC,
  isDaFenPanDingPass TEXT, pBJCalcType TEXT, techDFType TEXT, economicDFType TEXT, zhDFType TEXT, qTDFType TEXT,
  zgj NUMERIC, zlje NUMERIC, tBRCalcJZZType TEXT, eco_PassPoint NUMERIC, eco_LastPassPoint NUMERIC,
  zh_PassPoint NUMERIC, zh_LastPassPoint NUMERIC, qT_PassPoint NUMERIC, qT_LastPassPoint NUMERIC, chuBuPWS INT,
  eco_Heavyweights NUMERIC, tech_Heavyweights NUMERIC, zhongHe_Heavyweights NUMERIC, qiTa_Heavyweights NUMERIC,
  scrollbars TEXT
);
CREATE TABLE PingBiao_TB_TechFile (
  RowGuid TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, DanWeiGuid TEXT, DanWeiName TEXT, FileCatalog TEXT, FileGuid TEXT, FileName TEXT,
  FileType INTEGER, FileSignature TEXT, PbSignatureKey TEXT, PFCSID TEXT, nType TEXT, FileHash TEXT,
  FilePath TEXT, NodePage INTEGER,
  Type TEXT, TenderRoot TEXT, Code TEXT, Path TEXT, Status TEXT, CreateType TEXT,
  -- 资质文件查询以 SignID 称呼标段 GUID
  SignID TEXT GENERATED ALWAYS AS (BiaoDuanGuid) VIRTUAL
);
CREATE TABLE PingBiao_ZB_TechFile (
  rowguid TEXT PRIMARY KEY,
  BIAODUAN_GUID TEXT, FILE_CATALOG TEXT, FILE_NAME TEXT, TENDER_LX TEXT, nType TEXT, FILE_PATH TEXT,
  FirstZbCatalogName TEXT, ZbCatalogName TEXT, ZbContentName TEXT, SortNo INTEGER, ZbLeaf TEXT, ZbFile TEXT,
  FileType TEXT, FileSize INTEGER, PubUploadTime DATETIME, ZbFileZip BLOB
);
CREATE TABLE PingBiao_ZB_EcoFile (
  ROWGUID TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, BeginPaxh INTEGER, BeginSheetName TEXT, LastPaxh INTEGER, LastSheetName TEXT,
  FileName TEXT, FileSize INTEGER, PubUploadTime DATETIME
);
CREATE TABLE PingBiao_ZB_TechFileContent (
  ROWGUID TEXT PRIMARY KEY,
  guidTechFileID TEXT, orderFile INTEGER, FilePath TEXT, FileStreamName TEXT, FileContent BLOB
);
CREATE TABLE PingBiao_Review (
  ROWGUID TEXT PRIMARY KEY, XH TEXT, ReviewName TEXT, PingBiaoBF TEXT
);
CREATE TABLE PingBiao_ReviewScore (
  ROWGUID TEXT PRIMARY KEY, ReviewGuid TEXT, ScoreName TEXT, Score TEXT, PingBiaoBF TEXT
);
CREATE TABLE PingBiao_FBYY (
  ROWGUID TEXT PRIMARY KEY, BiaoDuanGuid TEXT, XH TEXT, FeiBiaoID TEXT, FeiBiaoMC TEXT, FeiBiaoYYType TEXT
);
CREATE TABLE PingBiao_ZBInfo (
  ROWGUID TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, XH TEXT, ZBDWMC TEXT, ZBDWID TEXT, AuthorCompany TEXT, BidGroup TEXT, GcbrGuid TEXT, GcbrXm TEXT,
  GcbrConnectTel TEXT, BidSectionCode TEXT, Project_Name TEXT, Project_Code TEXT, Register_Company TEXT,
  Register_Linkman TEXT, Reg_Company_Telephone TEXT, AuthorName TEXT, TabSavePath TEXT, TabBG TEXT, strZBCode TEXT,
  Tenderee_Name TEXT, SolicitorFun TEXT
);
-- 企业信用记录（信用平台的不良行为，按企业名称）
CREATE TABLE Credit_BadBehavior (
  CompanyName TEXT, Behavior TEXT, Result TEXT, BadBehaviorTitle TEXT, Person TEXT, PubDate TEXT
);
-- 开标数据：投标人、项目两张视图建在导入的开标投标表、标段表上，以标段 GUID 为抽取码
CREATE VIEW BidOpen_Tender AS
  SELECT DanWeiGuid AS DanweiGuid, DanWeiName, EndBiaoShuDate, TBMakeMacAddress, CreateGuid, BiaoDuanGuid AS ExtractionCode
  FROM PingBiao_KaiBiaoTouBiao;
CREATE VIEW BidOpen_Project AS
  SELECT BiaoDuanGuid AS ExtractionCode, JianSheDw AS JianSheDanWei, BiaoDuanName, BiaoDuanNo, ZhaoBiaoDL AS DaiLiName, ProjectName AS PrjName
  FROM PingBiao_BiaoDuan;
