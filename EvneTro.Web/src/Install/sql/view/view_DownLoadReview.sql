CREATE VIEW [dbo].[view_DownLoadReview] AS
SELECT a.*, b.title AS title, m.membername AS membername, m.picpath AS memberpic
FROM [DownLoad_Review] a
LEFT OUTER JOIN [Download] b ON a.downloadid = b.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
