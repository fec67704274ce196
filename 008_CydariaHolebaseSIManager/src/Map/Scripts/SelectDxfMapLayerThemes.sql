-- Scripts.GetDxfMapLayerThemes (MapManager, the default themes of a DXF dataset's layer): one row for each
-- kind of geometry drawn with each style in @TABLE_NAME: the kind (@GEOMETRY_COLUMN's STGeometryType name),
-- whether the style is a label's (IsLabel, as an int), its key (StyleKey) and its OGR style text (Style),
-- the columns MapManager.ModifyCreateTableDataTable and the DXF reader give the table.
DECLARE @sql nvarchar(max) = N'SELECT DISTINCT ' + QUOTENAME(@GEOMETRY_COLUMN) + N'.STGeometryType(), CONVERT(int, [IsLabel]), [StyleKey], [Style] FROM '
    + QUOTENAME(@TABLE_NAME) + N' WHERE ' + QUOTENAME(@GEOMETRY_COLUMN) + N' IS NOT NULL';
EXEC sp_executesql @sql;
