CREATE VIEW [dbo].[view_visitbar] AS
SELECT n.id AS id, n.name AS name, SUM(a.[number]) AS pv
FROM [Visit_Site] a
INNER JOIN [NaviBar] n ON a.naviid = n.id
GROUP BY n.id, n.name
