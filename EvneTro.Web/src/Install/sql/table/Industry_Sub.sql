CREATE TABLE [dbo].[Industry_Sub](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](800) NULL,
[parent] [int] NULL
)
