-- 空白评标数据库（Resources.db2）的表结构：各数据表实体读写的表
CREATE TABLE PingBiao_BiaoDuan (
  ROWGUID TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, BiaoDuanName TEXT, BiaoDuanNo TEXT, KaiBiaoDate TEXT,
  JianSheDw TEXT, ZhaoBiaoDL TEXT, ProjectName TEXT,
  OperateUserGuid TEXT, OperateUserName TEXT, OperateOrgGuid TEXT, OperateOrgName TEXT, OperateTime TEXT
);
CREATE TABLE PingBiao_KaiBiaoTouBiao (
  RowGuid TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, DanWeiGuid TEXT, DanWeiName TEXT, UseToolName TEXT, TouBiaoTotal TEXT,
  XiangMuJL TEXT, BaoZhengJin TEXT, GongQi TEXT, Zlcn TEXT, FaRenDb TEXT, TBMakeMacAddress TEXT,
  TBCreateDate DATETIME, EndBiaoShuDate DATETIME, SuoNumber TEXT, JiaoYanNumber TEXT, CreateGuid TEXT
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
  zh_PassPoint NUMERIC, zh_LastPassPoint NUMERIC, qT_PassPoint NUMERIC, qT_LastPassPoint NUMERIC, chuBuPWS INTEGER,
  eco_Heavyweights NUMERIC, tech_Heavyweights NUMERIC, zhongHe_Heavyweights NUMERIC, qiTa_Heavyweights NUMERIC
);
CREATE TABLE PingBiao_TB_TechFile (
  RowGuid TEXT PRIMARY KEY,
  BiaoDuanGuid TEXT, DanWeiGuid TEXT, DanWeiName TEXT, FileCatalog TEXT, FileGuid TEXT, FileName TEXT,
  FileType INTEGER, FileSignature TEXT, PbSignatureKey TEXT, PFCSID TEXT, nType TEXT, FileHash TEXT,
  FilePath TEXT, NodePage INTEGER
);
CREATE TABLE PingBiao_ZB_TechFile (
  rowguid TEXT PRIMARY KEY,
  BIAODUAN_GUID TEXT, FILE_CATALOG TEXT, FILE_NAME TEXT, TENDER_LX TEXT, nType TEXT, FILE_PATH TEXT
);
