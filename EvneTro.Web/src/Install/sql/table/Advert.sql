CREATE TABLE [dbo].[Advert](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](200) NULL,
[url] [nvarchar](800) NULL,
[width] [nvarchar](20) NULL,
[height] [nvarchar](20) NULL,
[code] [text] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL,
[starttime] [datetime] NULL,
[endtime] [datetime] NULL
)
