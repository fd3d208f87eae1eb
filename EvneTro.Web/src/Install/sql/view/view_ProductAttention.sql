CREATE VIEW [dbo].[view_ProductAttention] AS
SELECT a.id, a.naviid, a.title, a.picpath, a.price, a.clicks, a.addtime, a.updatetime,
(SELECT COUNT(*) FROM [Product_Order] WHERE productid = a.id) AS ordernumber, (SELECT COUNT(*) FROM [Product_Review] WHERE productid = a.id) AS review
FROM [Product] a
