-- Paper standards (纸张标准), read by DB.PaperData; the build makes ysdb.dat from this text.
CREATE TABLE PaperStandard (
  编号 INTEGER PRIMARY KEY AUTOINCREMENT,
  纸张标准 TEXT, 开幅 INTEGER,
  规格1 TEXT, 开法1 TEXT, 余边1 TEXT,
  规格2 TEXT, 开法2 TEXT, 余边2 TEXT,
  规格3 TEXT, 开法3 TEXT, 余边3 TEXT,
  规格4 TEXT, 开法4 TEXT, 余边4 TEXT,
  规格5 TEXT, 开法5 TEXT, 余边5 TEXT,
  备注 TEXT);
INSERT INTO PaperStandard (纸张标准, 开幅, 规格1, 开法1, 余边1, 规格2, 开法2, 余边2, 备注) VALUES
  ('正度', 1, '787 * 1092', '全张', '0', NULL, NULL, NULL, '正度全开'),
  ('正度', 2, '546 * 787', '对开', '0', NULL, NULL, NULL, NULL),
  ('正度', 3, '364 * 787', '横三开', '0', '262 * 1092', '竖三开', '1', NULL),
  ('正度', 4, '393 * 546', '四开', '0', NULL, NULL, NULL, NULL),
  ('正度', 8, '273 * 393', '八开', '0', NULL, NULL, NULL, NULL),
  ('大度', 1, '889 * 1194', '全张', '0', NULL, NULL, NULL, '大度全开'),
  ('大度', 2, '597 * 889', '对开', '0', NULL, NULL, NULL, NULL),
  ('大度', 4, '444 * 597', '四开', '0', NULL, NULL, NULL, NULL),
  ('大度', 8, '298 * 444', '八开', '0', NULL, NULL, NULL, NULL);
