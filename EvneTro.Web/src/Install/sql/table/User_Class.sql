CREATE TABLE [dbo].[User_Class](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](200) NULL,
[power] [text] NULL
)
GO
INSERT INTO [User_Class]([name],[power]) VALUES (N'超级管理员', N'')
