CREATE TABLE [dbo].[Visit_Search](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[keyword] [nvarchar](300) NULL,
[pinyin] [nvarchar](300) NULL,
[result] [int] NULL,
[number] [int] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
