CREATE TABLE [dbo].[Product_Item](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[naviid] [int] NULL,
[productid] [int] NULL,
[name] [nvarchar](30) NULL,
[content] [text] NULL,
[orderid] [int] NULL
)
