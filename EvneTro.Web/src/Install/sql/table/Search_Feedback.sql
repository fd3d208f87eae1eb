CREATE TABLE [dbo].[Search_Feedback](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[memberid] [int] NULL,
[keyword] [nvarchar](300) NULL,
[ismeet] [bit] NULL,
[result] [int] NULL,
[intro] [text] NULL,
[ip] [nvarchar](20) NULL,
[os] [nvarchar](30) NULL,
[browser] [nvarchar](30) NULL,
[addtime] [datetime] NULL
)
