CREATE VIEW [dbo].[view_Article] AS
SELECT a.*, n.name AS naviname, (SELECT COUNT(*) FROM [Article_Pic] WHERE articleid = a.id) AS picnumber, (SELECT COUNT(*) FROM [Article_Review] WHERE articleid = a.id AND isaudit = 1) AS review, m.membername AS membername, u.username AS username
FROM [Article] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
