CREATE VIEW [dbo].[view_OnlineTools] AS
SELECT a.*, t.name AS typename
FROM [Online_Tools] a
LEFT OUTER JOIN [Online_Tools_Type] t ON a.typeid = t.id
