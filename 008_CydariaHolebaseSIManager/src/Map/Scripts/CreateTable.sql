-- Scripts.GetCreateTable, run by a map dataset's import (AbstractImport): the table @TABLE_NAME with the
-- column and key definitions Scripts.GetCreateTable builds from the dataset's schema (@TABLE_COLUMNS).
DECLARE @sql nvarchar(max) = N'CREATE TABLE ' + QUOTENAME(@TABLE_NAME) + N' (' + @TABLE_COLUMNS + N')';
EXEC sp_executesql @sql;
