CREATE TABLE [dbo].[Visit_Site](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[pagename] [nvarchar](800) NULL,
[pageurl] [nvarchar](800) NULL,
[ip] [nvarchar](20) NULL,
[os] [nvarchar](30) NULL,
[browser] [nvarchar](30) NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL,
[number] [int] NULL,
[naviid] [int] NULL
)
