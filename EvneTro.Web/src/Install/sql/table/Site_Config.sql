CREATE TABLE [dbo].[Site_Config](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](300) NULL,
[logo] [nvarchar](80) NULL,
[keyword] [nvarchar](300) NULL,
[description] [nvarchar](300) NULL,
[notice] [text] NULL,
[copyright] [text] NULL,
[icp] [nvarchar](200) NULL,
[statiscode] [nvarchar](1000) NULL,
[template] [nvarchar](80) NULL,
[suffix] [nvarchar](20) NULL,
[isvisit] [bit] NULL
)
GO
INSERT INTO [Site_Config]([name],[logo],[keyword],[description],[notice],[copyright],[icp],[statiscode],[template],[suffix],[isvisit]) VALUES (N'企业网站', N'', N'企业网站', N'企业网站', N'', N'', N'', N'', N'default', N'aspx', 1)
