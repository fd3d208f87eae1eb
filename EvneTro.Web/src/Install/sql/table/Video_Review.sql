CREATE TABLE [dbo].[Video_Review](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[videoid] [int] NULL,
[naviid] [int] NULL,
[memberid] [int] NULL,
[nickname] [nvarchar](30) NULL,
[content] [text] NULL,
[addtime] [datetime] NULL,
[ip] [nvarchar](20) NULL,
[os] [nvarchar](30) NULL,
[browser] [nvarchar](30) NULL,
[ishide] [bit] NULL,
[isaudit] [bit] NULL
)
