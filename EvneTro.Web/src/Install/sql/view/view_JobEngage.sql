CREATE VIEW [dbo].[view_JobEngage] AS
SELECT a.*, j.postname AS postname, m.membername AS membername
FROM [Job_Engage] a
LEFT OUTER JOIN [Job] j ON a.jobid = j.id
LEFT OUTER JOIN [Member] m ON a.memberid = m.id
