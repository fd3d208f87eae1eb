CREATE VIEW [dbo].[view_SearchAll] AS
SELECT id, naviid, 2 AS moduleid, title AS title, content AS content, picpath AS picpath, clicks, addtime, updatetime FROM [Pic]
UNION ALL
SELECT id, naviid, 3 AS moduleid, title AS title, content AS content, picpath AS picpath, clicks, addtime, updatetime FROM [Article]
UNION ALL
SELECT id, naviid, 4 AS moduleid, title AS title, content AS content, picpath AS picpath, clicks, addtime, updatetime FROM [Product]
UNION ALL
SELECT id, naviid, 5 AS moduleid, title AS title, content AS content, picpath AS picpath, clicks, addtime, updatetime FROM [Download]
UNION ALL
SELECT id, naviid, 6 AS moduleid, title AS title, content AS content, picpath AS picpath, clicks, addtime, updatetime FROM [Video]
UNION ALL
SELECT id, naviid, 7 AS moduleid, postname AS title, postexplain AS content, N'' AS picpath, clicks, addtime, updatetime FROM [Job]
