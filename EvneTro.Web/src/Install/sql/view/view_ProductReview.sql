CREATE VIEW [dbo].[view_ProductReview] AS
SELECT a.*, b.title AS title, m.membername AS membername, m.picpath AS memberpic
FROM [Product_Review] a
LEFT OUTER JOIN [Product] b ON a.productid = b.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
