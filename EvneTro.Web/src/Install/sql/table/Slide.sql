CREATE TABLE [dbo].[Slide](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[naviid] [int] NULL,
[orderid] [int] NULL,
[picpath] [nvarchar](80) NULL,
[title] [nvarchar](200) NULL,
[slogan] [nvarchar](200) NULL,
[url] [text] NULL,
[intro] [nvarchar](300) NULL
)
