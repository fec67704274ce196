-- The map coordinate systems a new database starts with: the web map's (MapManager's
-- BingMapCoordinateSystemKnownGuid, which CreateProjectMap gives the project map), the long/lat one
-- MapManager projects locations' latitude and longitude with (LONG_LAT_MAP_COORDINATE_SYSTEM_KNOWN_GUID)
-- and the one StartUpManager gives the test project of the default configuration pack (British National Grid).
INSERT INTO [CPM_MapCoordinateSystem] (Id, [Crs], [IsActive], [Name], [Proj])
VALUES ('96FAD435-0D94-4B37-B6BB-6CD5708991AC', N'EPSG:3857', 1, N'WGS 84 / Pseudo-Mercator', N'+proj=merc +a=6378137 +b=6378137 +lat_ts=0.0 +lon_0=0.0 +x_0=0.0 +y_0=0 +k=1.0 +units=m +nadgrids=@null +wktext +no_defs'),
       ('2D4448D7-09EC-4663-A560-3BBDF236BA7B', N'EPSG:4326', 1, N'WGS 84', N'+proj=longlat +datum=WGS84 +no_defs'),
       ('9D0E3B23-6E2B-4F09-99B3-40319186D582', N'SR-ORG:6971', 1, N'British National Grid', N'+proj=tmerc +lat_0=49 +lon_0=-2 +k=0.9996012717 +x_0=400000 +y_0=-100000 +ellps=airy +towgs84=446.448,-125.157,542.06,0.15,0.247,0.842,-20.489 +units=m +no_defs')
GO
