CREATE TABLE [dbo].[Module](
[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
[name] [nvarchar](30) NULL,
[alias] [nvarchar](200) NULL,
[intro] [text] NULL,
[rewrite_list] [nvarchar](100) NULL,
[rewrite_info] [nvarchar](100) NULL,
[issole] [bit] NULL,
[open] [bit] NULL
)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'单页', N'Page', N'', N'Page.aspx', N'Page.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'图片', N'Pic', N'', N'PicList.aspx', N'PicInfo.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'文章', N'Article', N'', N'ArticleList.aspx', N'ArticleInfo.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'产品', N'Product', N'', N'ProductList.aspx', N'ProductInfo.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'下载', N'Download', N'', N'DownloadList.aspx', N'DownloadInfo.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'视频', N'Video', N'', N'VideoList.aspx', N'VideoInfo.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'招聘', N'Job', N'', N'JobList.aspx', N'JobInfo.aspx', 0, 1)
GO
INSERT INTO [Module]([name],[alias],[intro],[rewrite_list],[rewrite_info],[issole],[open]) VALUES (N'留言', N'Message', N'', N'MessageList.aspx', N'MessageList.aspx', 0, 1)
