-- 投标工具 BasicDB\ZJOpenGC.db3 中 ConnectTB 读的表（最简形式）
CREATE TABLE AreaConfig (AreaCode TEXT, ConfigName TEXT, ConfigValue TEXT);
CREATE TABLE SysConfig (ConfigName TEXT, ConfigValue TEXT);
