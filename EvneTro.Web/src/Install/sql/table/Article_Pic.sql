CREATE TABLE [dbo].[Article_Pic](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[naviid] [int] NULL,
[articleid] [int] NULL,
[name] [nvarchar](30) NULL,
[picpath] [nvarchar](80) NULL,
[addtime] [datetime] NULL
)
