-- 投标工具自带的 BasicDB\ZJOpenGC.db3 的最简形式（006 TBFileUpload 经 005 ConnectTB 读取）
-- AreaConfig：各地区的服务地址（TBFileUploadIP 上传地址，WebServiceIP 下载地址）；SysConfig：CAType 等全局配置
CREATE TABLE AreaConfig (AreaCode TEXT, ConfigName TEXT, ConfigValue TEXT);
CREATE TABLE SysConfig (ConfigName TEXT, ConfigValue TEXT);
INSERT INTO AreaConfig VALUES ('320100', 'TBFileUploadIP', 'http://127.0.0.1:8091/UploadService/');
INSERT INTO AreaConfig VALUES ('320100', 'WebServiceIP', 'http://127.0.0.1:8091/UploadService/');
INSERT INTO SysConfig VALUES ('CAType', '0');
