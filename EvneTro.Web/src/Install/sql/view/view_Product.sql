CREATE VIEW [dbo].[view_Product] AS
SELECT a.*, n.name AS naviname, c.name AS classname, c.[parent] AS classparent, b.name AS brandname, b.[parent] AS brandparent,
(SELECT COUNT(*) FROM [Product_Pic] WHERE productid = a.id) AS picnumber, (SELECT COUNT(*) FROM [Product_Review] WHERE productid = a.id AND isaudit = 1) AS review, m.membername AS membername, u.username AS username
FROM [Product] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Product_Class] c ON a.classid = c.id
LEFT OUTER JOIN [Product_Brand] b ON a.brandid = b.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
