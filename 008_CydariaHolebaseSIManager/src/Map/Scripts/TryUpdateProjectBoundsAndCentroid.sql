-- Scripts.GetTryUpdateProjectBoundsAndCentroid, run by MapManager for @PROJECT_ID after an import, after
-- a hole's centroid or the project's bounds are stored, and for a project without Longitude/Latitude;
-- MapManager then sets the project's Longitude/Latitude from its LongLatCentroid
-- (UpdateProjectLongLatFromLongLatCentroid). A project without bounds takes the envelope of its holes'
-- centroids; a project without a centroid takes the centre of its bounds. Each in the three forms
-- MapManager keeps: in the project's coordinates, in long/lat and in Bing's. Bounds or a centroid the
-- project holds (stored by UpdateProjectBounds, UpdateProjectCentroid) are kept.
UPDATE [COR_Project] SET
    [Bounds] = ISNULL([COR_Project].[Bounds], H.[Bounds]),
    [LongLatBounds] = ISNULL([COR_Project].[LongLatBounds], H.[LongLatBounds]),
    [BingBounds] = ISNULL([COR_Project].[BingBounds], H.[BingBounds])
FROM [COR_Project]
CROSS JOIN (
    SELECT geometry::EnvelopeAggregate([Centroid]) AS [Bounds],
        geometry::EnvelopeAggregate([LongLatCentroid]) AS [LongLatBounds],
        geometry::EnvelopeAggregate([BingCentroid]) AS [BingBounds]
    FROM [COR_LocationDetails]
    WHERE [Project] = @PROJECT_ID AND ([sysAction] IS NULL OR [sysAction] <> 'delete')
) H
WHERE [COR_Project].[Id] = @PROJECT_ID;

-- The centre of bounds with an area is their centroid; bounds without one (a single hole, holes in a
-- line) give their first point
UPDATE [COR_Project] SET
    [Centroid] = ISNULL([Centroid], ISNULL([Bounds].STCentroid(), [Bounds].STPointN(1))),
    [LongLatCentroid] = ISNULL([LongLatCentroid], ISNULL([LongLatBounds].STCentroid(), [LongLatBounds].STPointN(1))),
    [BingCentroid] = ISNULL([BingCentroid], ISNULL([BingBounds].STCentroid(), [BingBounds].STPointN(1)))
WHERE [Id] = @PROJECT_ID;
