CREATE TABLE [dbo].[Link](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](200) NULL,
[url] [nvarchar](800) NULL,
[intro] [nvarchar](800) NULL,
[target] [bit] NULL,
[logourl] [text] NULL,
[orderid] [int] NULL,
[click] [int] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
