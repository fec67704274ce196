-- Scripts.GetDistinctGeometryTypes (MapManager, a map dataset's layer): the kinds of geometry (their
-- STGeometryType names, read as SqlGeometryType) held in @GEOMETRY_TABLE's @GEOMETRY_COLUMN, one row each.
DECLARE @sql nvarchar(max) = N'SELECT DISTINCT ' + QUOTENAME(@GEOMETRY_COLUMN) + N'.STGeometryType() FROM ' + QUOTENAME(@GEOMETRY_TABLE)
    + N' WHERE ' + QUOTENAME(@GEOMETRY_COLUMN) + N' IS NOT NULL';
EXEC sp_executesql @sql;
