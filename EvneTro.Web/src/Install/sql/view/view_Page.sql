CREATE VIEW [dbo].[view_Page] AS
SELECT a.*, n.name AS naviname, (SELECT COUNT(*) FROM [Page_Item] WHERE pageid = a.id) AS pageitemnumber, m.membername AS membername, u.username AS username
FROM [Page] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
