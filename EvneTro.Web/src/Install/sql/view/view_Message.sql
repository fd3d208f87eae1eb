CREATE VIEW [dbo].[view_Message] AS
SELECT a.*, n.name AS naviname, (SELECT COUNT(*) FROM [Message_Reply] WHERE messageid = a.id) AS replynumber, m.membername AS membername, u.username AS username
FROM [Message] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
