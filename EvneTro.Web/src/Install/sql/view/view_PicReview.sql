CREATE VIEW [dbo].[view_PicReview] AS
SELECT a.*, b.title AS title, m.membername AS membername, m.picpath AS memberpic
FROM [Pic_Review] a
LEFT OUTER JOIN [Pic] b ON a.picid = b.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
