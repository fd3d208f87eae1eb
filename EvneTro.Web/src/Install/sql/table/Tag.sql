CREATE TABLE [dbo].[Tag](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](30) NULL,
[url] [text] NULL,
[isbold] [bit] NULL,
[color] [nvarchar](10) NULL,
[issearch] [bit] NULL
)
