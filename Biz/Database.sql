-- 表与 Biz 调用的存储过程 (MariaDB)
CREATE DATABASE IF NOT EXISTS GameMail CHARACTER SET utf8mb4;
USE GameMail;

CREATE TABLE Users (ID INT PRIMARY KEY, UserName VARCHAR(50), UserPwd VARCHAR(50));
CREATE TABLE TempEmail (ID INT PRIMARY KEY, SendTo TEXT, EmailType INT, Subject VARCHAR(200), Body TEXT, Attachment VARCHAR(500));
CREATE TABLE UserInfo (ID INT PRIMARY KEY, GameAccount VARCHAR(50), UserEmail VARCHAR(100),
    RegisterTime DATETIME, OffLineTime DATETIME, OnLineTime INT, UserRank INT);

DELIMITER //
CREATE PROCEDURE prc_Users_GetMaxId() SELECT IFNULL(MAX(u.ID), 0) + 1 FROM Users u //
CREATE PROCEDURE prc_IsLogin(UserName VARCHAR(50), UserPwd VARCHAR(50))
    SELECT COUNT(*) > 0 FROM Users u WHERE u.UserName = UserName AND u.UserPwd = UserPwd //
CREATE PROCEDURE prc_IsExist(UserName VARCHAR(50))
    SELECT COUNT(*) > 0 FROM Users u WHERE u.UserName = UserName //
CREATE PROCEDURE prc_Register(ID INT, UserName VARCHAR(50), UserPwd VARCHAR(50))
    INSERT INTO Users (ID, UserName, UserPwd) VALUES (ID, UserName, UserPwd) //

CREATE PROCEDURE prc_TempEmail_GetMaxId() SELECT IFNULL(MAX(t.ID), 0) + 1 FROM TempEmail t //
CREATE PROCEDURE prc_Save(ID INT, SendTo TEXT, EmailType INT, Subject VARCHAR(200), Body TEXT, Attachment VARCHAR(500))
    INSERT INTO TempEmail (ID, SendTo, EmailType, Subject, Body, Attachment)
    VALUES (ID, SendTo, EmailType, Subject, Body, Attachment) //
CREATE PROCEDURE prc_GetTempEmailById(ID INT) SELECT * FROM TempEmail t WHERE t.ID = ID //
CREATE PROCEDURE prc_GetTempEmail() SELECT * FROM TempEmail t ORDER BY t.ID //
CREATE PROCEDURE prc_DeleteDraft(ID INT) DELETE FROM TempEmail WHERE TempEmail.ID = ID //

CREATE PROCEDURE prc_GetEmailByGameAccount(GameAccount VARCHAR(50))
    SELECT u.UserEmail FROM UserInfo u WHERE u.GameAccount = GameAccount //
CREATE PROCEDURE prc_GetEmailListById(ID INT)
    SELECT u.GameAccount, u.UserEmail FROM UserInfo u WHERE u.ID = ID //
CREATE PROCEDURE prc_Search(GameAccount VARCHAR(50), RegisterTime VARCHAR(20), OffLineTime VARCHAR(20),
    OnLineTime VARCHAR(20), UserRank VARCHAR(20))
    SELECT u.ID, u.GameAccount, u.UserEmail, u.RegisterTime, u.OffLineTime, u.OnLineTime, u.UserRank
    FROM UserInfo u
    WHERE (GameAccount = '' OR u.GameAccount LIKE CONCAT('%', GameAccount, '%'))
      AND (RegisterTime = '' OR DATE(u.RegisterTime) >= RegisterTime)
      AND (OffLineTime = '' OR DATE(u.OffLineTime) <= OffLineTime)
      AND (OnLineTime = '' OR u.OnLineTime >= CAST(OnLineTime AS SIGNED))
      AND (UserRank = '' OR u.UserRank >= CAST(UserRank AS SIGNED))
    ORDER BY u.ID //
DELIMITER ;
