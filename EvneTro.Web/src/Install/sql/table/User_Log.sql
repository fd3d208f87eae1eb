CREATE TABLE [dbo].[User_Log](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[type] [int] NULL,
[objectpage] [text] NULL,
[intro] [text] NULL,
[ip] [nvarchar](20) NULL,
[addtime] [datetime] NULL,
[username] [nvarchar](30) NULL
)
