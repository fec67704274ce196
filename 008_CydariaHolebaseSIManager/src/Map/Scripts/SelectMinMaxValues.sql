-- Scripts.GetMinMaxValues (MapManager, the range a map theme's condition offers for a dataset's column):
-- the least and the greatest value of @TABLE_NAME's @TABLE_COLUMN, in that order; no row when the column
-- holds no value, so the caller's bounds stay null.
DECLARE @sql nvarchar(max) = N'SELECT MIN(' + QUOTENAME(@TABLE_COLUMN) + N'), MAX(' + QUOTENAME(@TABLE_COLUMN) + N') FROM ' + QUOTENAME(@TABLE_NAME)
    + N' HAVING COUNT(' + QUOTENAME(@TABLE_COLUMN) + N') > 0';
EXEC sp_executesql @sql;
