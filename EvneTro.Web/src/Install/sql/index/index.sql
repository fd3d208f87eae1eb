CREATE INDEX [IX_Article_naviid] ON [dbo].[Article]([naviid])
GO
CREATE INDEX [IX_Pic_naviid] ON [dbo].[Pic]([naviid])
GO
CREATE INDEX [IX_Product_naviid] ON [dbo].[Product]([naviid])
GO
CREATE INDEX [IX_Download_naviid] ON [dbo].[Download]([naviid])
GO
CREATE INDEX [IX_Video_naviid] ON [dbo].[Video]([naviid])
GO
CREATE INDEX [IX_Job_naviid] ON [dbo].[Job]([naviid])
GO
CREATE INDEX [IX_Message_naviid] ON [dbo].[Message]([naviid])
GO
CREATE INDEX [IX_Page_naviid] ON [dbo].[Page]([naviid])
GO
CREATE INDEX [IX_NaviBar_parent] ON [dbo].[NaviBar]([parent])
GO
CREATE INDEX [IX_Product_Class_parent] ON [dbo].[Product_Class]([parent])
GO
CREATE INDEX [IX_Product_Brand_parent] ON [dbo].[Product_Brand]([parent])
GO
CREATE INDEX [IX_DownLoad_Class_parent] ON [dbo].[DownLoad_Class]([parent])
