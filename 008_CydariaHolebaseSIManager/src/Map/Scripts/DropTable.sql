-- Scripts.GetDropTable, run when a map dataset's data table goes (AbstractMapCPM.DeleteMapDatasetIndexDataTable):
-- the table @TABLE_NAME is dropped.
DECLARE @sql nvarchar(max) = N'DROP TABLE ' + QUOTENAME(@TABLE_NAME);
EXEC sp_executesql @sql;
