-- Saved layouts, read and written by PB.PBData; the build makes data.pbd from this text.
CREATE TABLE PBData (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  companyName TEXT, productName TEXT, PBDate TEXT, BoxSort TEXT,
  BoxLength INTEGER, BoxWidth INTEGER, BoxHeight INTEGER,
  Binding INTEGER, InsertTongue INTEGER, InnerTongue INTEGER, BottomHeight INTEGER,
  BoxShapeSize TEXT, PaperStandard TEXT, PaperSize TEXT, PBSize TEXT,
  HBoxN TEXT, VBoxN TEXT, PBCount INTEGER, HDistance INTEGER, VDistance INTEGER,
  HOffset TEXT, VOffset TEXT, HLeft TEXT, VLeft TEXT, Remark TEXT);
