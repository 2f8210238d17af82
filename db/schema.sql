-- The site's database, T-SQL as for SQL Server: the tables and views that the code names, and the first rows.
CREATE TABLE [027_MenuList] (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(50) NOT NULL
)
GO
CREATE TABLE [027_ClassList] (
    Id int NOT NULL,
    Name nvarchar(50) NOT NULL,
    MenuID int NOT NULL,
    PRIMARY KEY (Id, MenuID)
)
GO
CREATE TABLE [027_InfoLocal] (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(50) NOT NULL
)
GO
CREATE TABLE [027_InfoList] (
    Id int IDENTITY(1,1) PRIMARY KEY,
    InfoTitle nvarchar(100) NOT NULL,
    InfoMenu int NOT NULL,
    InfoClass int NOT NULL,
    InfoIP nvarchar(50),
    InfoLocal int NOT NULL,
    InfoDay int NOT NULL,
    InfoContace nvarchar(200),
    InfoComment nvarchar(4000),
    InfoTOP int NOT NULL DEFAULT 0,
    InfoDate datetime NOT NULL,
    InfoState int NOT NULL DEFAULT 0,
    InfoClick int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [027_InfoReport] (
    Id int IDENTITY(1,1) PRIMARY KEY,
    InfoURL nvarchar(200) NOT NULL,
    ReportComment nvarchar(1000),
    ReportDate datetime NOT NULL
)
GO
CREATE TABLE [O27_SystmeAdmin] (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50) NOT NULL,
    Password nvarchar(100) NOT NULL,
    Competence nvarchar(50) NOT NULL,
    CreateDate datetime NOT NULL
)
GO
-- Ads whose InfoDay days since InfoDate have run out.
CREATE VIEW [ExpiredInfo] AS
SELECT * FROM [027_InfoList] WHERE DATEDIFF(day, InfoDate, GETDATE()) >= InfoDay
GO
-- What JS/day.aspx shows of an ad: the days it has left, and the date it was posted.
CREATE VIEW [InfoDay2] AS
SELECT Id, InfoDay - DATEDIFF(day, InfoDate, GETDATE()) AS ifs, InfoDate FROM [027_InfoList]
GO
INSERT INTO [027_MenuList] (Id, Name) VALUES (0, '房屋'), (1, '招聘'), (2, '求职'), (3, '二手'), (4, '车辆'), (5, '服务'), (6, '交友'), (7, '其他')
GO
INSERT INTO [027_ClassList] (Id, Name, MenuID) VALUES
    (0, '出租', 0), (1, '出售', 0), (0, '全职', 1), (1, '兼职', 1), (0, '全职', 2), (1, '兼职', 2),
    (0, '出售', 3), (1, '求购', 3), (0, '出售', 4), (1, '求购', 4), (0, '家政', 5), (1, '维修', 5),
    (0, '征友', 6), (1, '活动', 6), (0, '综合', 7), (1, '杂项', 7)
GO
INSERT INTO [027_InfoLocal] (Id, Name) VALUES (0, '东城'), (1, '西城'), (2, '南城'), (3, '北城')
GO
-- The first admin: admin, password admin, kept as StringStr.GetPasswordHash keeps passwords (salt:PBKDF2-SHA256, Base64).
INSERT INTO [O27_SystmeAdmin] (UserName, Password, Competence, CreateDate) VALUES ('admin', 'mIuEXd0sa4FXKBr/htbdHA==:EGe5t4uvrwOqeaxFqfWkxnB+7+jj78XTuWSVrlt+Cl0=', '1,2', '01/01/2026 00:00:00')
GO
