CREATE TABLE [dbo].[Industry](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](800) NULL
)
