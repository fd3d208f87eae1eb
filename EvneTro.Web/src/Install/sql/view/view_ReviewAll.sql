CREATE VIEW [dbo].[view_ReviewAll] AS
SELECT a.id, a.memberid, a.naviid, a.picid AS toid, 2 AS moduleid, b.title AS title, a.nickname, a.content, a.addtime, a.ip, a.ishide, a.isaudit
FROM [Pic_Review] a LEFT OUTER JOIN [Pic] b ON a.picid = b.id
UNION ALL
SELECT a.id, a.memberid, a.naviid, a.articleid AS toid, 3 AS moduleid, b.title AS title, a.nickname, a.content, a.addtime, a.ip, a.ishide, a.isaudit
FROM [Article_Review] a LEFT OUTER JOIN [Article] b ON a.articleid = b.id
UNION ALL
SELECT a.id, a.memberid, a.naviid, a.productid AS toid, 4 AS moduleid, b.title AS title, a.nickname, a.content, a.addtime, a.ip, a.ishide, a.isaudit
FROM [Product_Review] a LEFT OUTER JOIN [Product] b ON a.productid = b.id
UNION ALL
SELECT a.id, a.memberid, a.naviid, a.downloadid AS toid, 5 AS moduleid, b.title AS title, a.nickname, a.content, a.addtime, a.ip, a.ishide, a.isaudit
FROM [DownLoad_Review] a LEFT OUTER JOIN [Download] b ON a.downloadid = b.id
UNION ALL
SELECT a.id, a.memberid, a.naviid, a.videoid AS toid, 6 AS moduleid, b.title AS title, a.nickname, a.content, a.addtime, a.ip, a.ishide, a.isaudit
FROM [Video_Review] a LEFT OUTER JOIN [Video] b ON a.videoid = b.id
