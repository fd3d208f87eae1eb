CREATE TABLE [dbo].[Product_Pic](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[naviid] [int] NULL,
[productid] [int] NULL,
[name] [nvarchar](30) NULL,
[picpath] [nvarchar](80) NULL,
[addtime] [datetime] NULL
)
