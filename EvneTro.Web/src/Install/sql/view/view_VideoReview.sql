CREATE VIEW [dbo].[view_VideoReview] AS
SELECT a.*, b.title AS title, m.membername AS membername, m.picpath AS memberpic
FROM [Video_Review] a
LEFT OUTER JOIN [Video] b ON a.videoid = b.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
