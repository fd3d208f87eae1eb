CREATE VIEW [dbo].[view_ArticleReview] AS
SELECT a.*, b.title AS title, m.membername AS membername, m.picpath AS memberpic
FROM [Article_Review] a
LEFT OUTER JOIN [Article] b ON a.articleid = b.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
