CREATE VIEW [dbo].[view_UserClass] AS
SELECT a.*, (SELECT COUNT(*) FROM [User] WHERE classid = a.id) AS usernumber
FROM [User_Class] a
