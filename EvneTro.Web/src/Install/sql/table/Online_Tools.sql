CREATE TABLE [dbo].[Online_Tools](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[typeid] [int] NULL,
[account] [nvarchar](30) NULL,
[orderid] [int] NULL
)
