CREATE TABLE IF NOT EXISTS productlevel (
  ProductLevelID INT PRIMARY KEY,
  ProductLevelName VARCHAR(100),
  IsShop TINYINT NOT NULL DEFAULT 0,
  MasterShop INT NOT NULL DEFAULT 0,
  Deleted TINYINT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS productgroup (
  ProductGroupID INT PRIMARY KEY,
  ProductLevelID INT,
  ProductGroupName VARCHAR(100),
  ProductGroupActivate TINYINT NOT NULL DEFAULT 1,
  Deleted TINYINT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS productdept (
  ProductDeptID INT PRIMARY KEY,
  ProductGroupID INT,
  ProductDeptName VARCHAR(100),
  ProductDeptActivate TINYINT NOT NULL DEFAULT 1,
  Deleted TINYINT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS products (
  ProductID INT PRIMARY KEY,
  ProductDeptID INT,
  ProductCode VARCHAR(50),
  ProductName VARCHAR(200),
  ProductSet INT NOT NULL DEFAULT 0,
  ProductActivate TINYINT NOT NULL DEFAULT 1,
  Deleted TINYINT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS productcomponent (
  ProductID INT,
  MaterialID INT
);
CREATE TABLE IF NOT EXISTS rewardpointsetting (
  RewardSettingID INT PRIMARY KEY,
  UpdateBy INT,
  UpdateDate DATETIME
);
CREATE TABLE IF NOT EXISTS rewardpointproductsetting (
  RewardSettingID INT,
  ProductID INT
);
