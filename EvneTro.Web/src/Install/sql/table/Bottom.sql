CREATE TABLE [dbo].[Bottom](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](200) NULL,
[url] [nvarchar](800) NULL,
[target] [bit] NULL,
[orderid] [int] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
