CREATE VIEW [dbo].[view_NaviBar] AS
SELECT a.*, p.name AS parentname, p.en_name AS parenten_name, o.name AS modulename,
o.rewrite_list AS rewritelist, o.rewrite_info AS rewriteinfo, (SELECT COUNT(*) FROM [NaviBar] WHERE [parent] = a.id) AS isparent
FROM [NaviBar] a
LEFT OUTER JOIN [NaviBar] p ON a.[parent] = p.id
LEFT OUTER JOIN [Module] o ON a.moduleid = o.id
