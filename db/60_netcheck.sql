-- NetCheck (003): users counted per group for the admin page (005 User).
ALTER TABLE Users ADD COLUMN IF NOT EXISTS SiteId INT NOT NULL DEFAULT 0;

DELIMITER //

-- 0 for @GroupId or @SiteId counts all
CREATE OR REPLACE PROCEDURE CMS_User_GetUserCount(GroupId INT, SiteId INT)
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM Users u
  WHERE (IFNULL(GroupId, 0) = 0 OR u.GroupId = GroupId) AND (IFNULL(SiteId, 0) = 0 OR u.SiteId = SiteId);
  SELECT n;
END //

DELIMITER ;
