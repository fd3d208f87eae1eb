CREATE VIEW [dbo].[view_DownLoadClass] AS
SELECT a.*, p.name AS parentname
FROM [DownLoad_Class] a
LEFT OUTER JOIN [DownLoad_Class] p ON a.[parent] = p.id
