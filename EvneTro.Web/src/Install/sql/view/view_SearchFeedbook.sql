CREATE VIEW [dbo].[view_SearchFeedbook] AS
SELECT a.*, m.membername AS membername
FROM [Search_Feedback] a
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
