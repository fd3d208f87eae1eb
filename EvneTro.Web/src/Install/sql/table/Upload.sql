CREATE TABLE [dbo].[Upload](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](200) NULL,
[folder] [nvarchar](80) NULL,
[suffix] [nvarchar](10) NULL,
[isuse] [bit] NULL,
[useinfo] [text] NULL,
[addtime] [datetime] NULL,
[updatetime] [datetime] NULL
)
