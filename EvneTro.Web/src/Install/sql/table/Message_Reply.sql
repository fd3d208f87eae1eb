CREATE TABLE [dbo].[Message_Reply](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[messageid] [int] NULL,
[content] [text] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL,
[userid] [int] NULL
)
