CREATE VIEW [dbo].[view_ProductClass] AS
SELECT a.*, p.name AS parentname
FROM [Product_Class] a
LEFT OUTER JOIN [Product_Class] p ON a.[parent] = p.id
