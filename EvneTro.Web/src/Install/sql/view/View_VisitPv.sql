CREATE VIEW [dbo].[View_VisitPv] AS
SELECT DATEPART(hh, addtime) AS [hour], SUM([number]) AS pv
FROM [Visit_Site]
GROUP BY DATEPART(hh, addtime)
