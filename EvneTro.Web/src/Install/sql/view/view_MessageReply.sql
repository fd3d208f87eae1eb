CREATE VIEW [dbo].[view_MessageReply] AS
SELECT a.*, u.username AS username
FROM [Message_Reply] a
LEFT OUTER JOIN [User] u ON a.userid = u.id
