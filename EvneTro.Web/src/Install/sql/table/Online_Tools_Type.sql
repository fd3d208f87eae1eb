CREATE TABLE [dbo].[Online_Tools_Type](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](30) NULL
)
GO
INSERT INTO [Online_Tools_Type]([name]) VALUES (N'QQ')
GO
INSERT INTO [Online_Tools_Type]([name]) VALUES (N'Skype')
GO
INSERT INTO [Online_Tools_Type]([name]) VALUES (N'MSN')
GO
INSERT INTO [Online_Tools_Type]([name]) VALUES (N'淘宝旺旺')
GO
INSERT INTO [Online_Tools_Type]([name]) VALUES (N'阿里旺旺')
GO
INSERT INTO [Online_Tools_Type]([name]) VALUES (N'自定义代码')
