-- 本地数据库 ..\Data\TalmeLia.db 的表结构（TalmeLia.db 由本脚本生成：sqlite3 TalmeLia.db < TalmeLia.sql）
-- 库内表结构对应 SqlUpdate 资源中 9.0.0.1 的结构
CREATE TABLE SqlVersion (version TEXT);
CREATE TABLE LogInfo (RowGuid TEXT PRIMARY KEY, UserGuid TEXT, UserName TEXT, OperateType TEXT, OperateContent TEXT, OperateTime TEXT, BiaoDuanNo TEXT, OperateMode TEXT);
CREATE TABLE UserInfo (UserGuid TEXT PRIMARY KEY, UserName TEXT, UserType TEXT, TelePhone TEXT, Pwd TEXT, IfBid TEXT, AddDate TEXT, AddUserGuid TEXT);
CREATE TABLE MyProject (CreateGuid TEXT PRIMARY KEY, PrjName TEXT, PrjNo TEXT, BiaoDuanName TEXT, BiaoDuanNo TEXT, KaiBiaoDate TEXT, ZBFilePath TEXT, TbPrjPath TEXT, TbFilePath TEXT, JmTbFilePath TEXT, JsbFilePath TEXT, JmJsbFilePath TEXT, ZJFilePath TEXT, DyFilePath TEXT, AddDate TEXT, AddUserGuid TEXT, AreaCode TEXT, AreaName TEXT, QBAreaCode TEXT, LastOperateTime TEXT, IsDaYi INTEGER, IsZiShen INTEGER DEFAULT 0, IsFinish INTEGER DEFAULT 0, BiaoDuanGuid TEXT, IsDel INTEGER DEFAULT 0, ProjectType TEXT, BiaoDuanType TEXT, LastCheckTime TEXT, LastTbFileUpTime TEXT);
INSERT INTO SqlVersion VALUES ('9.0.0.1');
