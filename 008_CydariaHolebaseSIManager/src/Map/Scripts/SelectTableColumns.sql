-- Scripts.GetTableColumns (MapManager, a map dataset's properties): the name and type name (read as
-- SqlDbType) of @TABLE_NAME's columns in their order, or of its column @COLUMN_NAME alone when one is given.
SELECT [COLUMN_NAME], [DATA_TYPE]
FROM [INFORMATION_SCHEMA].[COLUMNS]
WHERE [TABLE_NAME] = @TABLE_NAME AND (@COLUMN_NAME IS NULL OR [COLUMN_NAME] = @COLUMN_NAME)
ORDER BY [ORDINAL_POSITION];
