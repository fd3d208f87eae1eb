CREATE VIEW [dbo].[view_ProductOrder] AS
SELECT a.*, p.title AS title, p.picpath AS picpath, p.price AS price,
m.membername AS membername, m.realname AS realname, m.email AS email, m.phone AS phone, m.seat1 AS seat1, m.seat2 AS seat2, m.seat3 AS seat3
FROM [Product_Order] a
LEFT OUTER JOIN [Product] p ON a.productid = p.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
