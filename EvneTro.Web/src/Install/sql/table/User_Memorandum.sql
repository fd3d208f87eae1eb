CREATE TABLE [dbo].[User_Memorandum](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[content] [text] NULL,
[userid] [int] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
