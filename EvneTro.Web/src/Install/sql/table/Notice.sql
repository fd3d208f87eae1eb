CREATE TABLE [dbo].[Notice](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[title] [nvarchar](300) NULL,
[t_isbold] [bit] NULL,
[t_color] [nvarchar](10) NULL,
[content] [text] NULL,
[keyword] [nvarchar](300) NULL,
[description] [nvarchar](300) NULL,
[clicks] [int] NULL,
[userid] [int] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
