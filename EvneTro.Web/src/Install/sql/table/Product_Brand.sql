CREATE TABLE [dbo].[Product_Brand](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](30) NULL,
[orderid] [int] NULL,
[naviid] [int] NULL,
[picpath] [nvarchar](80) NULL,
[keyword] [nvarchar](300) NULL,
[description] [nvarchar](300) NULL,
[parent] [int] NULL,
[intro] [text] NULL
)
