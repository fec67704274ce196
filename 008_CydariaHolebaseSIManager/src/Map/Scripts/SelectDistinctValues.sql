-- Scripts.GetDistinctMapLayerPropertyValues (MapManager, the values a map theme's condition offers for a
-- dataset's column): the distinct values of @TABLE_NAME's @TABLE_COLUMN, one row each in ascending order,
-- as the model's properties' values are listed.
DECLARE @sql nvarchar(max) = N'SELECT DISTINCT ' + QUOTENAME(@TABLE_COLUMN) + N' FROM ' + QUOTENAME(@TABLE_NAME) + N' ORDER BY ' + QUOTENAME(@TABLE_COLUMN);
EXEC sp_executesql @sql;
