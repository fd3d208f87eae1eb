CREATE VIEW [dbo].[view_SlideNavibar] AS
SELECT a.id, a.name, a.[parent], a.moduleid, a.orderid, (SELECT COUNT(*) FROM [Slide] WHERE naviid = a.id) AS slidenumber
FROM [NaviBar] a
