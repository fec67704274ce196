-- Scripts.GetUpdateSpatialIndexesTight, run by a map dataset's import once its rows are in (AbstractImport)
-- and by MapManager for the holes', location groups' and project's geometry: the spatial index of
-- @GEOMETRY_TABLE's @GEOMETRY_COLUMN, named SIX_<table>_<column> as WebMapManager names the project's and
-- holes' ones, made again with its bounding box fitted to the column's geometries. Geometries without an
-- extent (none, a single point, points in a line) get no index.
DECLARE @index sysname = N'SIX_' + @GEOMETRY_TABLE + N'_' + @GEOMETRY_COLUMN;
DECLARE @envelope geometry;
DECLARE @sql nvarchar(max) = N'SELECT @envelope = geometry::EnvelopeAggregate(' + QUOTENAME(@GEOMETRY_COLUMN) + N') FROM ' + QUOTENAME(@GEOMETRY_TABLE);
EXEC sp_executesql @sql, N'@envelope geometry OUTPUT', @envelope = @envelope OUTPUT;

IF EXISTS (SELECT 1 FROM sys.indexes WHERE [name] = @index AND [object_id] = OBJECT_ID(QUOTENAME(@GEOMETRY_TABLE)))
BEGIN
    SET @sql = N'DROP INDEX ' + QUOTENAME(@index) + N' ON ' + QUOTENAME(@GEOMETRY_TABLE);
    EXEC sp_executesql @sql;
END

-- The envelope's first corner is its minimum x/y, its third its maximum (as
-- ProjectManager.GetProjectLongLatBoundingBox reads them); an index's bounding box is written in its DDL
IF @envelope.STArea() > 0
BEGIN
    SET @sql = N'CREATE SPATIAL INDEX ' + QUOTENAME(@index) + N' ON ' + QUOTENAME(@GEOMETRY_TABLE) + N' (' + QUOTENAME(@GEOMETRY_COLUMN) + N') WITH (BOUNDING_BOX = ('
        + CONVERT(nvarchar(30), @envelope.STPointN(1).STX, 2) + N', ' + CONVERT(nvarchar(30), @envelope.STPointN(1).STY, 2) + N', '
        + CONVERT(nvarchar(30), @envelope.STPointN(3).STX, 2) + N', ' + CONVERT(nvarchar(30), @envelope.STPointN(3).STY, 2) + N'))';
    EXEC sp_executesql @sql;
END
