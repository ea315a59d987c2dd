-- The forum's own database (Bbs, through SqlHelperBbs): members, their profiles and the user groups,
-- as far as the given SQL of Bbs names them. Dates are Unix times (Utils.ConvertDateTimeInt).
CREATE TABLE IF NOT EXISTS bt_Groups (
  GroupID INT AUTO_INCREMENT PRIMARY KEY,
  IsDefault INT NOT NULL DEFAULT 0
);
-- the default group that new members join
INSERT INTO bt_Groups (GroupID, IsDefault) SELECT 1, 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM bt_Groups WHERE IsDefault = 1);
CREATE TABLE IF NOT EXISTS bt_Members (
  UserID INT AUTO_INCREMENT PRIMARY KEY,
  DntUsername NVARCHAR(50), DntPassword NVARCHAR(100), Per_Page INT, Topic_Order INT, Re_Order INT, UserJF INT,
  Verifystr NVARCHAR(50), CreateDate INT, EditDate INT, Email NVARCHAR(100), UserGroupID INT
);
CREATE TABLE IF NOT EXISTS bt_memberprofiles (
  UserID INT PRIMARY KEY,
  Activation INT, CreateDate INT, EditDate INT, IsTwo NVARCHAR(10)
);
