CREATE TABLE [dbo].[Member_Class](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](200) NULL
)
GO
INSERT INTO [Member_Class]([name]) VALUES (N'普通会员')
