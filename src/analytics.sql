-- The analytics database on SQLite: one table per set of analyticsEntities (see analyticsModel.ssdl).
CREATE TABLE "Category" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "CompanyID" INTEGER NOT NULL,
    "Order" INTEGER NOT NULL
);
CREATE TABLE "Company" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE "Compartment" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "YachtID" INTEGER NOT NULL REFERENCES "Yacht" ("ID")
);
CREATE TABLE "Item" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "CompanyID" INTEGER NOT NULL
);
CREATE TABLE "LoadCase" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "YachtID" INTEGER NOT NULL REFERENCES "Yacht" ("ID"),
    "CreateDate" DATETIME NOT NULL,
    "Note" TEXT,
    "Source" TEXT,
    "TotalMassTonne" REAL,
    "Longitudinal_Arm" REAL,
    "Transversal_Arm" REAL,
    "Vertical_Arm" REAL
);
CREATE TABLE "LoadCaseItem" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "CompartmentID" INTEGER REFERENCES "Compartment" ("ID"),
    "CustomItemName" TEXT,
    "Quantity" REAL,
    "Percentage" REAL,
    "UnitMassTonne" REAL,
    "TotalMassTonne" TEXT,
    "LongitudinalArm" REAL,
    "TransversalArm" REAL,
    "VerticalArm" REAL,
    "UnitVolume" REAL,
    "TotalVolume" REAL,
    "TotalFSMTonne" REAL,
    "FSMType" TEXT,
    "LoadCaseID" INTEGER NOT NULL REFERENCES "LoadCase" ("ID")
);
CREATE TABLE "LoadCaseLink" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "HydroStabLoadCaseID" INTEGER NOT NULL REFERENCES "LoadCase" ("ID"),
    "WeightLoadCaseID" INTEGER NOT NULL REFERENCES "LoadCase" ("ID")
);
CREATE TABLE "LoadCaseRevision" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "YachtID" INTEGER NOT NULL REFERENCES "Yacht" ("ID"),
    "CreateDate" DATETIME NOT NULL,
    "Note" TEXT,
    "Source" TEXT,
    "TotalMassTonne" REAL,
    "Longitudinal_Arm" REAL,
    "Transversal_Arm" REAL,
    "Vertical_Arm" REAL,
    "RevNumber" INTEGER NOT NULL,
    "LoadCaseID" INTEGER NOT NULL REFERENCES "LoadCase" ("ID")
);
CREATE TABLE "LoadCondition" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "ProjectID" INTEGER NOT NULL REFERENCES "Yacht" ("ID"),
    "Type" TEXT,
    "Weight" REAL NOT NULL,
    "LCG" REAL NOT NULL,
    "TCG" REAL NOT NULL,
    "VCG" REAL NOT NULL
);
CREATE TABLE "Location" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "CompanyID" INTEGER NOT NULL
);
CREATE TABLE "MonitoringReport" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "YachtID" INTEGER NOT NULL REFERENCES "Yacht" ("ID"),
    "Number" INTEGER NOT NULL,
    "CreateDate" DATETIME NOT NULL,
    "Note" TEXT
);
CREATE TABLE "MonitoringReportItem" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "MonitoringReportID" INTEGER NOT NULL REFERENCES "MonitoringReport" ("ID"),
    "ExpectedWeight" REAL NOT NULL,
    "ActualWeight" REAL NOT NULL,
    "OnBoardRatio" REAL NOT NULL,
    "EstimatedFinalWeight" REAL NOT NULL,
    "ItemName" TEXT,
    "ItemCategory" TEXT
);
CREATE TABLE "naMaterial" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "CompanyID" INTEGER NOT NULL
);
CREATE TABLE "Revision" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "YachtID" INTEGER NOT NULL,
    "RevNumber" INTEGER NOT NULL,
    "Category" TEXT,
    "Item" TEXT,
    "Weight" REAL NOT NULL,
    "LCG" REAL NOT NULL,
    "TCG" REAL NOT NULL,
    "VCG" REAL NOT NULL
);
CREATE TABLE "Serialized" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE "SuperYachtData" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE "TankInfoRelation" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "WeightInfoID" INTEGER NOT NULL REFERENCES "WeightInfo" ("ID"),
    "CompartmentID" INTEGER NOT NULL
);
CREATE TABLE "WeightInfo" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "YachtID" INTEGER NOT NULL REFERENCES "Yacht" ("ID"),
    "Weight" REAL NOT NULL,
    "Location" TEXT,
    "LCG" REAL NOT NULL,
    "TCG" REAL NOT NULL,
    "VCG" REAL NOT NULL,
    "Category" TEXT,
    "Item" TEXT,
    "Brand" TEXT,
    "LastEdit" DATETIME,
    "Area" REAL,
    "Density" REAL,
    "Margin" REAL,
    "OnboardRatio" REAL,
    "ActualWeight" REAL
);
CREATE TABLE "Yacht" (
    "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
    "Name" TEXT,
    "Beam" REAL NOT NULL DEFAULT 0,
    "Draught" REAL NOT NULL DEFAULT 0,
    "Mastori" INTEGER NOT NULL DEFAULT 0,
    "BlockCount" INTEGER NOT NULL DEFAULT 0,
    "FrameSpacing" INTEGER NOT NULL DEFAULT 0,
    "DeckNumber" INTEGER NOT NULL DEFAULT 0,
    "YachtType" TEXT,
    "HullType" TEXT,
    "MaxPassengers" INTEGER NOT NULL DEFAULT 0,
    "MaxCrew" INTEGER NOT NULL DEFAULT 0,
    "HullMaterialID" INTEGER NOT NULL DEFAULT 0,
    "SSMaterialID" INTEGER NOT NULL DEFAULT 0,
    "LengthWaterline" REAL NOT NULL DEFAULT 0,
    "LengthOverall" REAL NOT NULL DEFAULT 0,
    "Depth" REAL NOT NULL DEFAULT 0,
    "FuelCapacity" REAL NOT NULL DEFAULT 0,
    "GrossTonnage" REAL NOT NULL DEFAULT 0,
    "CompanyID" INTEGER NOT NULL REFERENCES "Company" ("ID"),
    "HullData" BLOB
);
