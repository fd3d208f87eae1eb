CREATE VIEW [dbo].[view_UserMemorandum] AS
SELECT a.*, u.username AS username
FROM [User_Memorandum] a
LEFT OUTER JOIN [User] u ON a.userid = u.id
