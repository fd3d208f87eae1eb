CREATE VIEW [dbo].[view_visitpage] AS
SELECT a.pageurl AS pageurl, SUM(a.[number]) AS pv
FROM [Visit_Site] a
GROUP BY a.pageurl
