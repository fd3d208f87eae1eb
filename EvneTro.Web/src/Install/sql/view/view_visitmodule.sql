CREATE VIEW [dbo].[view_visitmodule] AS
SELECT o.id AS id, o.name AS name, SUM(a.[number]) AS pv
FROM [Visit_Site] a
INNER JOIN [NaviBar] n ON a.naviid = n.id
INNER JOIN [Module] o ON n.moduleid = o.id
GROUP BY o.id, o.name
