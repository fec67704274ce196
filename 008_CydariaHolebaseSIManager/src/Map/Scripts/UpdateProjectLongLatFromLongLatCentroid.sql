-- Scripts.GetUpdateProjectLongLatFromLongLatCentroid, run by MapManager for @PROJECT_ID once the project's
-- centroid is stored or worked out: the project's Longitude and Latitude are those of its long/lat
-- centroid. A project without one keeps its own.
UPDATE [COR_Project] SET
    [Longitude] = [LongLatCentroid].STX,
    [Latitude] = [LongLatCentroid].STY
WHERE [Id] = @PROJECT_ID AND [LongLatCentroid] IS NOT NULL;
