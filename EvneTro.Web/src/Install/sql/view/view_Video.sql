CREATE VIEW [dbo].[view_Video] AS
SELECT a.*, n.name AS naviname, (SELECT COUNT(*) FROM [Video_Review] WHERE videoid = a.id AND isaudit = 1) AS review, m.membername AS membername, u.username AS username
FROM [Video] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
