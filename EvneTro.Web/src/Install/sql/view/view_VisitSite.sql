CREATE VIEW [dbo].[view_VisitSite] AS
SELECT a.*, n.name AS naviname
FROM [Visit_Site] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
