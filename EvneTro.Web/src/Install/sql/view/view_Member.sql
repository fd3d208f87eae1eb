CREATE VIEW [dbo].[view_Member] AS
SELECT a.*, a.membername AS username, c.name AS classname
FROM [Member] a
LEFT OUTER JOIN [Member_Class] c ON a.classid = c.id
