CREATE VIEW [dbo].[view_Pic] AS
SELECT a.*, n.name AS naviname, (SELECT COUNT(*) FROM [Pic_Pic] WHERE picid = a.id) AS picnumber, (SELECT COUNT(*) FROM [Pic_Review] WHERE picid = a.id AND isaudit = 1) AS review, m.membername AS membername, u.username AS username
FROM [Pic] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
