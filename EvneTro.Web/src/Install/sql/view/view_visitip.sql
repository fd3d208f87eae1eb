CREATE VIEW [dbo].[view_visitip] AS
SELECT DATEPART(hh, addtime) AS [hour], COUNT(DISTINCT ip) AS ip, SUM([number]) AS pv
FROM [Visit_Site]
GROUP BY DATEPART(hh, addtime)
