CREATE VIEW [dbo].[view_ProductBrand] AS
SELECT a.*, p.name AS parentname
FROM [Product_Brand] a
LEFT OUTER JOIN [Product_Brand] p ON a.[parent] = p.id
