/*
 * Manages WMS map connections and map zoom levels. A connection update validates the layer
 * definition, applies any requested activation toggle, and either updates the definition or saves
 * it with a new tooltip theme. It then persists the legend groups that were synchronised with it.
 * Simple XML tooltips are added to and removed from that single tooltip theme. Helpers classify
 * WMS layers, decide whether a layer is queryable, and parse OGC service exception reports from
 * responses. Zoom-level helpers convert between a zero-based index, the MapZoomLevel enum and
 * ZoomLevelSet members, with range filtering. Disposal releases the SQL manager.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using ThinkGeo.MapSuite.Core;
using CancellationToken = System.Threading.CancellationToken;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        /// <summary>
        /// Persists nothing when validation fails and returns the same errors it produced.
        /// Otherwise it toggles activation, synchronises properties with the legend groups, and
        /// saves or updates the layer definition. The legend groups are updated in both the save
        /// and the update branch.
        /// </summary>
        public Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors UpdateWmsConnection(Cydaria.HolebaseSI.Model.Map.WmsConnection wmsConnection)
        {
            Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors errors = ValidateWmsConnection(wmsConnection);

            if (errors.IsValid)
            {
                // ChangeIsActive is a request to flip the current state, so a connection that is
                // currently active gets deactivated. The flag is cleared afterwards so a second
                // call does not flip the state back.
                if (wmsConnection.ChangeIsActive)
                {
                    if (wmsConnection.IsActive)
                    {
                        DeactivateWmsConnection(wmsConnection);
                        wmsConnection.IsActive = false;
                    }
                    else
                    {
                        ActivateWmsConnection(wmsConnection);
                        wmsConnection.IsActive = true;
                    }

                    wmsConnection.ChangeIsActive = false;
                }

                Cydaria.HolebaseSI.Model.Map.IWmsMapLayerDefinition iWmsMapLayerDefinition = wmsConnection.IWmsMapLayerDefinition;
                // The definition carries this flag set to true into the save or update call below,
                // as do the tooltip theme and tooltips created later in this class.
                iWmsMapLayerDefinition.DisableConfigPackIdReset = true;

                // The legend groups are fetched before SynchroniseProperties so that it works on
                // the same instances that the loop at the end persists.
                IEnumerable<Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapLegendGroup> mapLegendGroups = GetMapLegendGroups(wmsConnection);

                SynchroniseProperties(wmsConnection, mapLegendGroups);

                // Chooses update or first-time save depending on whether the model manager reports
                // the definition as already persisted.
                if (ServiceLocator.Manager.Model.IsAlreadyPersisted(iWmsMapLayerDefinition))
                {
                    ServiceLocator.CPM.Map.UpdateIMapLayerDefinition(iWmsMapLayerDefinition);
                }
                else
                {
                    // On first save only, exactly one tooltip theme is created for the new
                    // definition. It is linked by config pack, definition Id and project, with
                    // Order zero, since new decimal() is 0. UpdateWmsConnectionSimpleXmlToolTips
                    // later calls Single() on this theme set.
                    ServiceLocator.CPM.Map.SaveIMapLayerDefinition(iWmsMapLayerDefinition);
                    ToolTipMapLayerTheme mapLayerTheme = new Cydaria.HolebaseSI.Model.ConfigurationPack.Map.ToolTipMapLayerTheme()
                    {
                        DisableConfigPackIdReset = true,
                        Name = "Key Value Pair Wms ToolTip",
                        Order = new decimal(),
                        uui_ConfigPack = iWmsMapLayerDefinition.uui_ConfigPack,
                        uui_MapLayerDefinition = iWmsMapLayerDefinition.Id,
                        uui_Project = iWmsMapLayerDefinition.uui_Project
                    };
                    ServiceLocator.CPM.Map.SaveMapLayerTheme(mapLayerTheme);
                }

                foreach (Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapLegendGroup mapLegendGroup in mapLegendGroups)
                {
                    ServiceLocator.CPM.Map.UpdateMapLegendGroup(mapLegendGroup);
                }
            }

            return errors;
        }

        /// <summary>
        /// Any ValuesToAdd entry with a blank Property makes the whole call a no-op, with no
        /// removals and no additions. On success, removals are applied before additions.
        /// </summary>
        public Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors UpdateWmsConnectionSimpleXmlToolTips(Cydaria.HolebaseSI.Model.Map.WmsConnectionSimpleXmlToolTips wmsConnectionSimpleXmlToolTips)
        {
            Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors errors = new Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors();

            foreach (Cydaria.HolebaseSI.Model.Map.WmsConnectionSimpleXmlToolTip wmsConnectionSimpleXmlToolTip in wmsConnectionSimpleXmlToolTips.ValuesToAdd)
            {
                if (string.IsNullOrWhiteSpace(wmsConnectionSimpleXmlToolTip.Property))
                {
                    Cydaria.HolebaseSI.Model.Common.Validation.ValidationError error = new Cydaria.HolebaseSI.Model.Common.Validation.ValidationError("Empty Wms Connnection ToolTip name is not valid", Cydaria.HolebaseSI.Model.Common.Validation.ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.ApplicationAction);
                    errors.Add(error);
                }
            }

            if (errors.IsValid)
            {
                Cydaria.HolebaseSI.Model.Map.IWmsMapLayerDefinition iWmsMapLayerDefinition = wmsConnectionSimpleXmlToolTips.WmsConnection.IWmsMapLayerDefinition;
                ICollection<ToolTipMapLayerTheme> toolTipMapLayerThemes;
                ServiceLocator.CPM.Map.LoadMapLayerThemes(iWmsMapLayerDefinition, out toolTipMapLayerThemes);
                // Single() throws if the definition has no tooltip theme or more than one. It
                // relies on UpdateWmsConnection having created exactly one when the definition was
                // first saved.
                ToolTipMapLayerTheme toolTipMapLayerTheme = toolTipMapLayerThemes.Single();
                ICollection<MapLayerThemeToolTip> mapLayerThemeToolTips;
                ServiceLocator.CPM.Map.LoadMapLayerThemeToolTips(toolTipMapLayerTheme, out mapLayerThemeToolTips);

                // The stored tooltips are loaded once and not reloaded after deletions. Each entry
                // to remove deletes at most one stored tooltip, the first that its Equals matches,
                // because of the break.
                foreach (Cydaria.HolebaseSI.Model.Map.WmsConnectionSimpleXmlToolTip wmsConnectionSimpleXmlToolTip in wmsConnectionSimpleXmlToolTips.ValuesToRemove)
                {
                    foreach (MapLayerThemeToolTip mapLayerThemeToolTip in mapLayerThemeToolTips)
                    {
                        if (wmsConnectionSimpleXmlToolTip.Equals(mapLayerThemeToolTip))
                        {
                            ServiceLocator.CPM.Map.DeleteMapLayerThemeToolTip(mapLayerThemeToolTip);
                            break;
                        }
                    }
                }

                foreach (Cydaria.HolebaseSI.Model.Map.WmsConnectionSimpleXmlToolTip wmsConnectionSimpleXmlToolTip in wmsConnectionSimpleXmlToolTips.ValuesToAdd)
                {
                    // The property is inserted as-is into a union that matches an element or an
                    // attribute with that name anywhere in the document. For example, Property
                    // "depth" gives "//depth | //@depth".
                    string xpath = string.Format(System.Globalization.CultureInfo.InvariantCulture, "//{0} | //@{0}", wmsConnectionSimpleXmlToolTip.Property);
                    // The tooltip is named after the property, given Order zero, and attached to
                    // the single tooltip theme loaded above.
                    Cydaria.HolebaseSI.Model.ConfigurationPack.Map.XmlMapLayerThemeToolTip mapLayerThemeToolTip = new Cydaria.HolebaseSI.Model.ConfigurationPack.Map.XmlMapLayerThemeToolTip()
                    {
                        DisableConfigPackIdReset = true,
                        Name = wmsConnectionSimpleXmlToolTip.Property,
                        Order = new decimal(),
                        uui_ConfigPack = iWmsMapLayerDefinition.uui_ConfigPack,
                        uui_MapLayerTheme = toolTipMapLayerTheme.Id,
                        uui_Project = iWmsMapLayerDefinition.uui_Project,
                        XPath = xpath
                    };
                    ServiceLocator.CPM.Map.SaveMapLayerThemeToolTip(mapLayerThemeToolTip);
                }
            }

            return errors;
        }

        /// <summary>
        /// Validation is entirely delegated to the layer definition validation, so the connection's
        /// own fields are only checked through its definition.
        /// </summary>
        public Cydaria.HolebaseSI.Model.Common.Validation.ValidationErrors ValidateWmsConnection(Cydaria.HolebaseSI.Model.Map.WmsConnection wmsConnection)
        {
            return ServiceLocator.CPM.Map.ValidateIMapLayerDefinition(wmsConnection.IWmsMapLayerDefinition);
        }

        public Task<XmlDocument> GetFeatureInfo(Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsFeatureInfoAsyncParameter wmsFeatureInfoAsyncParameter)
        {
            return GetWmsFeatureInfo.Get(wmsFeatureInfoAsyncParameter);
        }

        public bool GetCanDisplay(Cydaria.HolebaseSI.Model.Map.IWmsLayerStatus iWmsLayerStatus)
        {
            return CanDisplayWmsLayerStatusVisitor.Visit(iWmsLayerStatus);
        }

        public bool GetIsQueryable(Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsLayer wmsLayer)
        {
            // A layer is queryable when it declares Queryable and the service lists the required
            // feature-info format. A layer from any of the three configured service URIs is also
            // queryable, whatever its Queryable flag says. The non-short-circuit | evaluates both
            // sides.
            return (wmsLayer.Queryable && wmsLayer.WmsCapabilities.FeatureInfoFormats.Contains(WMS_LAYER_FEATUREINFO_FORMAT)) | ((
                object.Equals(wmsLayer.WmsCapabilities.Uri, ServiceLocator.CPM.Map.BgsBoreholeUri) ||  
                object.Equals(wmsLayer.WmsCapabilities.Uri, ServiceLocator.CPM.Map.BgsGeologyUri) || 
                object.Equals(wmsLayer.WmsCapabilities.Uri, ServiceLocator.CPM.Map.BgsAgsUri)));

        }

        public Projection GetProjection(Cydaria.HolebaseSI.Model.Map.IWmsLayerStatus iWmsLayerStatus)
        {
            return ProjectionWmsLayerStatusVisitor.Visit(iWmsLayerStatus);
        }

        /// <summary>
        /// Collects one status for each failed condition and wraps them in a composite. When every
        /// check passes, the composite is empty. For example, an unnamed layer that has child
        /// layers and no suitable CRS yields three statuses.
        /// </summary>
        public Cydaria.HolebaseSI.Model.Map.IWmsLayerStatus GetWmsLayerStatus(Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsLayer wmsLayer)
        {
            HashSet<Cydaria.HolebaseSI.Model.Map.IWmsLayerStatus> iWmsLayerStatuses = new HashSet<Cydaria.HolebaseSI.Model.Map.IWmsLayerStatus>();

            if (string.IsNullOrWhiteSpace(wmsLayer.Name))
            {
                iWmsLayerStatuses.Add(new Cydaria.HolebaseSI.Model.Map.DoesNotHaveNameWmsLayerStatus());
            }

            if (wmsLayer.Layers.Any())
            {
                iWmsLayerStatuses.Add(new Cydaria.HolebaseSI.Model.Map.IsNotLeafLayerWmsLayerStatus());
            }

            Cydaria.HolebaseSI.Model.ConfigurationPack.Map.MapCoordinateSystem mapCoordinateSystem = ServiceLocator.Manager.Map.GetBingMapCoordinateSystem();

            // Passes if at least one CRS code listed for the Bing map coordinate system appears as
            // a key in the layer's CRS-to-bounding-box map.
            if (!ServiceLocator.Manager.Map.GetCRSsFor(mapCoordinateSystem).Any(wmsLayer.CrsWithBoundingBoxs.ContainsKey))
            {
                iWmsLayerStatuses.Add(new Cydaria.HolebaseSI.Model.Map.DoesNotSupportBingOrLongLatCrsWmsLayerStatus());
            }

            return new Cydaria.HolebaseSI.Model.Map.CompositeWmsLayerStatus(iWmsLayerStatuses);
        }

        /// <summary>
        /// Returns null unless ContentType equals exactly "text/xml". The comparison is ordinal, so
        /// a value with a parameter such as "text/xml; charset=utf-8" also gives null. A body that
        /// is not well-formed XML makes XDocument.Load throw. The response stream is disposed once
        /// it has been loaded.
        /// </summary>
        public Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceExceptionReport GetWmsServiceExceptions(WebResponse webResponse)
        {
            Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceExceptionReport wmsServiceExceptionReport;
            if (webResponse.ContentType.Equals("text/xml"))
            {
                using (System.IO.Stream responseStream = webResponse.GetResponseStream())
                {
                    wmsServiceExceptionReport = new Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceExceptionReport(GetWmsServiceExceptions(System.Xml.Linq.XDocument.Load(responseStream).Root));
                }
            }
            else
            {
                wmsServiceExceptionReport = null;
            }

            return wmsServiceExceptionReport;
        }

        private static IEnumerable<Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceException> GetWmsServiceExceptions(System.Xml.Linq.XElement serviceExceptionReport)
        {
            List<Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceException> wmsServiceExceptions = new List<Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceException>();

            // Only direct ServiceException children of the root element in the OGC namespace are
            // read. Elements in other namespaces or nested deeper are ignored.
            foreach (System.Xml.Linq.XElement serviceException in serviceExceptionReport.Elements(Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceExceptionReport.OGC + "ServiceException"))
            {
                Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceException wmsServiceException = GetWmsServiceException(serviceException);
                wmsServiceExceptions.Add(wmsServiceException);
            }

            return wmsServiceExceptions;
        }

        private static Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceException GetWmsServiceException(System.Xml.Linq.XElement serviceException)
        {
            // InvalidUpdateSequence is kept when the code attribute is missing or blank. When a
            // non-blank code fails to parse, Enum.TryParse overwrites the variable with the enum's
            // zero value, and the parse is case-sensitive. The element's text becomes the message.
            Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceExceptionCode wmsServiceExceptionCode = Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceExceptionCode.InvalidUpdateSequence;
            string code = (string)serviceException.Attribute("code");
            if (!string.IsNullOrWhiteSpace(code))
            {
                Enum.TryParse(code, out wmsServiceExceptionCode);
            }

            return new Cydaria.HolebaseSI.Model.Map.Wms.V130.WmsServiceException(wmsServiceExceptionCode, serviceException.Value);
        }

        /// <summary>
        /// Maps an index to a level by its distance from 20. Index 0 gives 20, index 5 gives 15,
        /// index 20 gives 0 and index 23 gives 3. The cast does not check that the result is a
        /// defined enum value.
        /// </summary>
        public MapZoomLevel GetMapZoomLevel(int zoomLevelIndex)
        {
            return (MapZoomLevel)(Math.Abs(zoomLevelIndex - 20));
        }

        /// <summary>
        /// A null level yields null. Each level selects the ZoomLevelSet member with the same
        /// number. A value outside Level01 to Level20, including one produced by GetMapZoomLevel,
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public ZoomLevel GetZoomLevel(ZoomLevelSet zoomLevelSet, MapZoomLevel? mapZoomLevel)
        {
            ZoomLevel zoomLevel;

            if (!mapZoomLevel.HasValue)
            {
                zoomLevel = null;
            }
            else
            {
                switch (mapZoomLevel.Value)
                {
                    case MapZoomLevel.Level20:
                        zoomLevel = zoomLevelSet.ZoomLevel20;
                        break;
                    case MapZoomLevel.Level19:
                        zoomLevel = zoomLevelSet.ZoomLevel19;
                        break;
                    case MapZoomLevel.Level18:
                        zoomLevel = zoomLevelSet.ZoomLevel18;
                        break;
                    case MapZoomLevel.Level17:
                        zoomLevel = zoomLevelSet.ZoomLevel17;
                        break;
                    case MapZoomLevel.Level16:
                        zoomLevel = zoomLevelSet.ZoomLevel16;
                        break;
                    case MapZoomLevel.Level15:
                        zoomLevel = zoomLevelSet.ZoomLevel15;
                        break;
                    case MapZoomLevel.Level14:
                        zoomLevel = zoomLevelSet.ZoomLevel14;
                        break;
                    case MapZoomLevel.Level13:
                        zoomLevel = zoomLevelSet.ZoomLevel13;
                        break;
                    case MapZoomLevel.Level12:
                        zoomLevel = zoomLevelSet.ZoomLevel12;
                        break;
                    case MapZoomLevel.Level11:
                        zoomLevel = zoomLevelSet.ZoomLevel11;
                        break;
                    case MapZoomLevel.Level10:
                        zoomLevel = zoomLevelSet.ZoomLevel10;
                        break;
                    case MapZoomLevel.Level09:
                        zoomLevel = zoomLevelSet.ZoomLevel09;
                        break;
                    case MapZoomLevel.Level08:
                        zoomLevel = zoomLevelSet.ZoomLevel08;
                        break;
                    case MapZoomLevel.Level07:
                        zoomLevel = zoomLevelSet.ZoomLevel07;
                        break;
                    case MapZoomLevel.Level06:
                        zoomLevel = zoomLevelSet.ZoomLevel06;
                        break;
                    case MapZoomLevel.Level05:
                        zoomLevel = zoomLevelSet.ZoomLevel05;
                        break;
                    case MapZoomLevel.Level04:
                        zoomLevel = zoomLevelSet.ZoomLevel04;
                        break;
                    case MapZoomLevel.Level03:
                        zoomLevel = zoomLevelSet.ZoomLevel03;
                        break;
                    case MapZoomLevel.Level02:
                        zoomLevel = zoomLevelSet.ZoomLevel02;
                        break;
                    case MapZoomLevel.Level01:
                        zoomLevel = zoomLevelSet.ZoomLevel01;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("mapZoomLevel");
                }
            }

            return zoomLevel;
        }

        /// <summary>
        /// Yields null when the level is null, so callers can tell "no level" apart from a real
        /// scale.
        /// </summary>
        public double? GetZoomLevelScale(ZoomLevelSet zoomLevelSet, MapZoomLevel? mapZoomLevel)
        {
            ZoomLevel zoomLevel = GetZoomLevel(zoomLevelSet, mapZoomLevel);

            double? scale;
            if (zoomLevel != null)
            {
                scale = zoomLevel.Scale;
            }
            else
            {
                scale = null;
            }

            return scale;
        }

        /// <summary>
        /// A null coordinate system yields null rather than a default set. A new set instance is
        /// built on every call.
        /// </summary>
        public ZoomLevelSet GetZoomLevelSet(MapCoordinateSystem mapCoordinateSystem)
        {
            ZoomLevelSet zoomLevelSet;
            if (mapCoordinateSystem == null)
            {
                zoomLevelSet = null;
            }
            else
            {
                zoomLevelSet = GetZoomLevelSet(mapCoordinateSystem.Id);
            }

            return zoomLevelSet;
        }

        private ZoomLevelSet GetZoomLevelSet(System.Guid id)
        {
            ZoomLevelSet zoomLevelSet;

            // Only the known Bing coordinate system Guid gets Bing zoom levels. Every other Id
            // falls back to a plain default ZoomLevelSet.
            if (id == BING_MAP_COORDINATE_SYSTEM_KNOWN_GUID)
            {
                zoomLevelSet = new BingMapsZoomLevelSet();
            }
            else
            {
                zoomLevelSet = new ZoomLevelSet();
            }
            return zoomLevelSet;
        }

        /// <summary>
        /// Runs lazily, so nothing is computed until the result is enumerated. It walks every
        /// defined MapZoomLevel value and yields those whose integer value lies within the
        /// inclusive bounds. A missing bound leaves that side open, so passing null for both yields
        /// every level. A defined value that GetZoomLevel does not handle throws during
        /// enumeration.
        /// </summary>
        public IEnumerable<ZoomLevel> GetZoomLevels(ZoomLevelSet zoomLevelSet, MapZoomLevel? minimum, MapZoomLevel? maximum)
        {
            int min;
            int max;
            GetZoomLevelValues(minimum, maximum, out min, out max);

            foreach (MapZoomLevel mapZoomLevel in Enum.GetValues(typeof(MapZoomLevel)))
            {
                if (IsInRange((int)mapZoomLevel, min, max))
                {
                    ZoomLevel zoomLevel = GetZoomLevel(zoomLevelSet, mapZoomLevel);
                    yield return zoomLevel;
                }
            }
        }

        /// <summary>
        /// A null minimum becomes int.MinValue and a null maximum becomes int.MaxValue, so a
        /// missing bound never excludes a level.
        /// </summary>
        private static void GetZoomLevelValues(MapZoomLevel? minimum, MapZoomLevel? maximum, out int min, out int max)
        {
            int? zoomLevelValue = minimum == null ? new int?() : new int?((int)minimum.GetValueOrDefault());
            min = zoomLevelValue.GetValueOrDefault(int.MinValue);

            zoomLevelValue = maximum == null ? new int?() : new int?((int)maximum.GetValueOrDefault());
            max = zoomLevelValue.GetValueOrDefault(int.MaxValue);
        }

        /// <summary>
        /// A null level counts as in range regardless of the bounds.
        /// </summary>
        public bool IsInRange(MapZoomLevel? mapZoomLevel, MapZoomLevel? minimum, MapZoomLevel? maximum)
        {
            int min;
            int max;
            GetZoomLevelValues(minimum, maximum, out min, out max);

            bool isInRange;
            if (mapZoomLevel == null)
            {
                isInRange = true;
            }
            else
            {
                isInRange = IsInRange((int)mapZoomLevel, min, max);
            }
            return isInRange;
        }

        /// <summary>
        /// Unlike the nullable overload, this one always compares the level taken from the map
        /// parameters against the bounds.
        /// </summary>
        public bool IsInRange(Cydaria.HolebaseSI.Model.Map.MapParameters mapParameters, MapZoomLevel? minimum, MapZoomLevel? maximum)
        {
            MapZoomLevel mapZoomLevel = mapParameters.MapZoomLevel;

            int min;
            int max;
            GetZoomLevelValues(minimum, maximum, out min, out max);

            return IsInRange((int)mapZoomLevel, min, max);
        }

        /// <summary>
        /// Both ends are inclusive. If min is greater than max, every value is out of range.
        /// </summary>
        private static bool IsInRange(int value, int min, int max)
        {
            return min <= value && value <= max;
        }

        /// <summary>
        /// Bundles a cancellation token and a geometry property so that both can be passed as one
        /// object.
        /// </summary>
        private sealed class RebuildSpatialIndexesParameter
        {
            public CancellationToken CancellationToken;
            public Cydaria.HolebaseSI.Model.Map.GeometryProperty GeometryProperty;
        }

        /// <summary>
        /// Disposal only releases the SQL manager.
        /// </summary>
        public void Dispose()
        {
            DisposeSqlManager();
        }
        
        private void DisposeSqlManager()
        {
            // The null check and clearing the field make repeated Dispose calls harmless.
            if (_sqlManager != null)
            {
                _sqlManager.Dispose();
                _sqlManager = null;
            }
        }
    }
}
