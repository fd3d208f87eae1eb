CREATE TABLE [dbo].[Page_Item](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[pageid] [int] NULL,
[name] [nvarchar](30) NULL,
[content] [text] NULL,
[orderid] [int] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
