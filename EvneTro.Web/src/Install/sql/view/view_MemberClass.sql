CREATE VIEW [dbo].[view_MemberClass] AS
SELECT a.*, (SELECT COUNT(*) FROM [Member] WHERE classid = a.id) AS membernumber
FROM [Member_Class] a
