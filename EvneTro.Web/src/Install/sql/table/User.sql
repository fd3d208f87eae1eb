CREATE TABLE [dbo].[User](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[classid] [int] NULL,
[username] [nvarchar](30) NULL,
[password] [nvarchar](50) NULL,
[loginnumber] [int] NULL,
[addtime] [datetime] NULL,
[lastlogintime] [datetime] NULL,
[lastloginip] [nvarchar](20) NULL
)
GO
INSERT INTO [User]([classid],[username],[password],[loginnumber],[addtime],[lastlogintime],[lastloginip]) VALUES (1, N'admin', N'21232F297A57A5A743894A0E4A801FC3', 0, getdate(), getdate(), N'127.0.0.1')
