CREATE PROCEDURE [dbo].[RenroraCorp_Proc_Page]
@TableName nvarchar(255),
@Fields nvarchar(max),
@OrderField nvarchar(255),
@sqlWhere nvarchar(max),
@pageSize int,
@pageIndex int,
@totalRecord int OUTPUT,
@TotalPage int OUTPUT
AS
BEGIN
SET NOCOUNT ON
DECLARE @where nvarchar(max), @sql nvarchar(max)
IF ISNULL(@sqlWhere, N'') = N'' SET @where = N'' ELSE SET @where = N' WHERE ' + @sqlWhere
IF ISNULL(@Fields, N'') = N'' SET @Fields = N'*'
IF ISNULL(@OrderField, N'') = N'' SET @OrderField = N'id asc'
IF @pageIndex < 1 SET @pageIndex = 1
SET @sql = N'SELECT @cnt = COUNT(*) FROM ' + @TableName + @where
EXEC sp_executesql @sql, N'@cnt int OUTPUT', @cnt = @totalRecord OUTPUT
SET @TotalPage = CASE WHEN @pageSize > 0 THEN (@totalRecord + @pageSize - 1) / @pageSize ELSE 0 END
SET @sql = N'SELECT * FROM (SELECT ' + @Fields + N', ROW_NUMBER() OVER (ORDER BY ' + @OrderField + N') AS RowNumber FROM ' + @TableName + @where
+ N') T WHERE T.RowNumber BETWEEN ' + CONVERT(nvarchar(20), (@pageIndex - 1) * @pageSize + 1) + N' AND ' + CONVERT(nvarchar(20), @pageIndex * @pageSize)
+ N' ORDER BY T.RowNumber'
EXEC sp_executesql @sql
END
