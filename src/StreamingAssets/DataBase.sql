-- The packaged database: the build turns this into assets/DataBase.db, which CreateDBScript copies
-- into the data folder on first launch.
CREATE TABLE ZhiBanXunHuan (ID INTEGER PRIMARY KEY, year INTEGER, month INTEGER, day INTEGER, switch TEXT, class TEXT, Count INTEGER, UserPhoneNum TEXT);
INSERT INTO ZhiBanXunHuan VALUES (1, 2026, 1, 1, '1_2', '1', 3, NULL);

CREATE TABLE round (ID INTEGER PRIMARY KEY, name TEXT, remarks TEXT, color INTEGER);
INSERT INTO round VALUES (NULL, '值班', '设置中标签设定可添加备注', 1), (NULL, '休息', '设置中标签设定可添加备注', 4),
  (NULL, '白班', '设置中标签设定可添加备注', 1), (NULL, '夜班', '设置中标签设定可添加备注', 1),
  (NULL, '上午', '设置中标签设定可添加备注', 1), (NULL, '下午', '设置中标签设定可添加备注', 1),
  (NULL, '前夜', '设置中标签设定可添加备注', 1), (NULL, '后夜', '设置中标签设定可添加备注', 1);

CREATE TABLE LeiBieDB (ID INTEGER PRIMARY KEY, name TEXT);
INSERT INTO LeiBieDB VALUES (1, ''), (2, ''), (3, ''), (4, ''), (5, ''), (6, ''), (7, ''), (8, ''), (9, ''), (10, '');

CREATE TABLE TicketDB (ID INTEGER PRIMARY KEY, PiaoZhong INTEGER, FuHao INTEGER, QiHao INTEGER, ZhiHao INTEGER, YuHao INTEGER, Date TEXT);

CREATE TABLE PiaoZhangDB (ID INTEGER PRIMARY KEY, XuHao INTEGER, PiaoZhong INTEGER, FuHao INTEGER, QiHao INTEGER, ZhiHao INTEGER, YuHao INTEGER);
INSERT INTO PiaoZhangDB VALUES (1, 0, 0, 0, 0, 0, 0), (2, 0, 0, 0, 0, 0, 0), (3, 0, 0, 0, 0, 0, 0), (4, 0, 0, 0, 0, 0, 0), (5, 0, 0, 0, 0, 0, 0),
  (6, 0, 0, 0, 0, 0, 0), (7, 0, 0, 0, 0, 0, 0), (8, 0, 0, 0, 0, 0, 0), (9, 0, 0, 0, 0, 0, 0), (10, 0, 0, 0, 0, 0, 0);

CREATE TABLE PiaoZhangDB01 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB02 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB03 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB04 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB05 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB06 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB07 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB08 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB09 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);
CREATE TABLE PiaoZhangDB10 (PiaoHao TEXT, PiaoJia TEXT, BiaoZhu TEXT, XiaoBan TEXT);

-- Sample rates, not the real tariff: rows in ascending LiCheng, the last at 7000 (luggage) and
-- 6000 (parcels), which ChaXunXiShu reads for longer distances.
CREATE TABLE XingLiDB (LiCheng INTEGER, Lei_1 REAL, Lei_2 REAL, Lei_3 REAL, Lei_4 REAL);
INSERT INTO XingLiDB VALUES (500, 0.5, 0.6, 0.7, 0.8), (1000, 1.0, 1.2, 1.4, 1.6), (3000, 2.5, 3.0, 3.5, 4.0), (7000, 5.0, 6.0, 7.0, 8.0);
CREATE TABLE BaoGuoDB (LiCheng INTEGER, Lei_1 REAL, Lei_2 REAL, Lei_3 REAL, Lei_4 REAL);
INSERT INTO BaoGuoDB VALUES (500, 0.3, 0.9, 1.3, 1.7), (1000, 0.6, 1.8, 2.6, 3.4), (3000, 1.5, 4.5, 6.5, 8.5), (6000, 3.0, 9.0, 13.0, 17.0);
