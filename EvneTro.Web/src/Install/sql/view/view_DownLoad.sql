CREATE VIEW [dbo].[view_DownLoad] AS
SELECT a.*, n.name AS naviname, c.name AS classname, c.[parent] AS classparent, k.name AS memberclassname,
(SELECT COUNT(*) FROM [DownLoad_Pic] WHERE downloadid = a.id) AS picnumber, (SELECT COUNT(*) FROM [DownLoad_Review] WHERE downloadid = a.id AND isaudit = 1) AS review, m.membername AS membername, u.username AS username
FROM [Download] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [DownLoad_Class] c ON a.classid = c.id
LEFT OUTER JOIN [Member_Class] k ON a.memberclassid = k.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
