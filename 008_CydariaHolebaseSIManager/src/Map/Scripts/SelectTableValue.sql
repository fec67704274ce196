-- Scripts.GetTableValue (MapManager, a map dataset's property shown for one feature): the value of
-- @TABLE_NAME's @COLUMN_NAME in the row whose Id (the dataset's identifier column) is @ID.
DECLARE @sql nvarchar(max) = N'SELECT ' + QUOTENAME(@COLUMN_NAME) + N' FROM ' + QUOTENAME(@TABLE_NAME) + N' WHERE [Id] = @ID';
EXEC sp_executesql @sql, N'@ID nvarchar(max)', @ID = @ID;
