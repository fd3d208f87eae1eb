CREATE VIEW [dbo].[view_Industry] AS
SELECT a.*, (SELECT COUNT(*) FROM [Industry_Sub] WHERE [parent] = a.id) AS subnumber
FROM [Industry] a
