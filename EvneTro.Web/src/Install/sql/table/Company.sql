CREATE TABLE [dbo].[Company](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](80) NULL,
[tel] [nvarchar](30) NULL,
[fox] [nvarchar](30) NULL,
[email] [nvarchar](80) NULL,
[seat] [nvarchar](20) NULL,
[address] [nvarchar](200) NULL,
[industry] [nvarchar](20) NULL,
[info] [text] NULL,
[deal] [text] NULL
)
GO
INSERT INTO [Company]([name],[tel],[fox],[email],[seat],[address],[industry],[info],[deal]) VALUES (N'公司名称', N'', N'', N'', N'0,0,0', N'', N'0,0', N'', N'')
