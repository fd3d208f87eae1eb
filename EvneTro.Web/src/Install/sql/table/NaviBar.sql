CREATE TABLE [dbo].[NaviBar](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[moduleid] [int] NULL,
[parent] [int] NULL,
[name] [nvarchar](30) NULL,
[en_name] [nvarchar](200) NULL,
[jumplink] [text] NULL,
[target] [bit] NULL,
[orderid] [int] NULL,
[ishide] [bit] NULL,
[pagesize] [int] NULL,
[rewrite] [nvarchar](100) NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL,
[keyword] [nvarchar](300) NULL,
[description] [nvarchar](300) NULL,
[templatelist] [nvarchar](200) NULL,
[templateinfo] [nvarchar](200) NULL
)
