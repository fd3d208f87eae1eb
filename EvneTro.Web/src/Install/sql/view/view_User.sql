CREATE VIEW [dbo].[view_User] AS
SELECT a.*, c.name AS classname
FROM [User] a
LEFT OUTER JOIN [User_Class] c ON a.classid = c.id
