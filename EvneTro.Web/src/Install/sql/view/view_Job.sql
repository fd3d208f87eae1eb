CREATE VIEW [dbo].[view_Job] AS
SELECT a.*, n.name AS naviname, (SELECT COUNT(*) FROM [Job_Engage] WHERE jobid = a.id) AS engagenumber, m.membername AS membername, u.username AS username
FROM [Job] a
LEFT OUTER JOIN [NaviBar] n ON a.naviid = n.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
LEFT OUTER JOIN [User] u ON a.userid = u.id
