/*
 * Connects stratum (geology) records in the project database with Civil 3D drawing objects.
 * CreateStrataSurface turns an XYZ query over StratumDetails into a TIN surface for one stratum's
 * top or base, places it on a layer chosen by the layer naming settings, and applies a material,
 * colour and Geology property set. Other methods find these surfaces again through the stratum id
 * kept in each surface's extension dictionary. Locations are hidden or shown by rewriting COGO
 * point descriptions between a stratum point group and a linked excluded group, then rebuilding
 * the surface. The remaining methods add surface boundaries and run SQL queries that summarise
 * strata per location or per group value, corrected for borehole inclination.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using Cydaria.HoleBASESI_CAD.Resources.UI.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Model;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.XYZ;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
using NHibernate.Criterion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    /// <summary>
    /// Stateless helpers. Several methods open their own transactions or lock the active document,
    /// so callers must respect the transaction notes on each method.
    /// </summary>
    public static class StrataManager
    {
        /// <summary>
        /// Builds a name-to-material map from the working database's material dictionary. Each
        /// entry is read through a nested transaction that ends before the map is returned.
        /// Dictionary.Add throws if two entries share a name.
        /// </summary>
        public static Dictionary<string, Material> GetMaterials()
        {
            Dictionary<string, Material> dictMaterials = new Dictionary<string, Material>();

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                DBDictionary materialDictionary = transaction.GetObject(HostApplicationServices.WorkingDatabase.MaterialDictionaryId, OpenMode.ForRead) as DBDictionary;

                foreach (DBDictionaryEntry item in materialDictionary)
                {
                    Material material = transaction.GetObject(item.Value, OpenMode.ForRead) as Material;
                    dictMaterials.Add(material.Name, material);
                }
            }

            return dictMaterials;
        }

        public static async Task<IEnumerable<PropertyDefinition>> GetGeologyPicklistsAsync()
        {
            // The model lookup runs on the thread pool. ConfigureAwait(false) lets the IsActive
            // filter run on any thread. Only active pick-list properties of StratumDetails are
            // returned, and because Where is lazy the filtering happens when the caller
            // enumerates.
            return (await Task.Run(() => ServiceLocator.CPM.Model.GetPickListPropertiesForEntity(ServiceLocator.CPM.Model.GetEntity("StratumDetails"))).ConfigureAwait(false)).Where(x => x.IsActive);
        }

        public static IEnumerable<PropertyDefinition> GetGeologyPicklists()
        {
            // Blocking counterpart of GetGeologyPicklistsAsync with the same IsActive filter.
            return ServiceLocator.CPM.Model.GetPickListPropertiesForEntity(ServiceLocator.CPM.Model.GetEntity("StratumDetails")).Where(x => x.IsActive);
        }

        /// <summary>
        /// The filter's Value must be the stratum's Guid, because it is cast to Guid when the
        /// metadata is built. The returned id comes from XYZManager.CreateSurface and may be Null;
        /// the style and property-set steps then do nothing.
        /// </summary>
        public static ObjectId CreateStrataSurface(bool isTop, Filter filter, string name, GeologyStyle stickStyle)
        {
            PropertyDefinition location_id = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
            EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity("StratumDetails");

            // The caller's single filter is the whole filter group, so the XYZ search returns only
            // the rows of that one stratum.
            SearchDefinition searchDef = new SearchDefinition(entityDef){FilterGroup = new FilterGroup()};
            searchDef.FilterGroup.Filters.Add(filter);

            // X and Y come from the location's easting and northing. For a top surface Z is the
            // smallest DepthTop per location; for a base surface it is the largest DepthBase.
            // Example: a location with rows at 2–4 m and 4–7 m gives Z 2 for the top surface and 7
            // for the base surface. The secondary column uses the opposite depth with the opposite
            // aggregate.
            XYZOptions xyzOptions = new XYZOptions()
            {
                XColumn = ServiceLocator.CPM.Model.GetProperty(location_id, ModelNames.Location.EASTING),
                YColumn = ServiceLocator.CPM.Model.GetProperty(location_id, ModelNames.Location.NORTHING),
                ZColumn = isTop ? ServiceLocator.CPM.Model.GetProperty(entityDef, "DepthTop") : ServiceLocator.CPM.Model.GetProperty(entityDef, "DepthBase"),
                SecondaryZColumn = isTop ? ServiceLocator.CPM.Model.GetProperty(entityDef, "DepthBase") : ServiceLocator.CPM.Model.GetProperty(entityDef, "DepthTop"),
                Function = isTop ? Aggregate.Min : Aggregate.Max,
                SecondaryFunction = isTop ? Aggregate.Max : Aggregate.Min,
                IsDepth = false,
                SearchDefinition = searchDef,
                LocationFilters = DocumentManager.SelectedLocationGroupsFilter
            };

            // The request date travels with the metadata through UpdateRetrievalDate, so the
            // surface records when its data was fetched.
            var result = ServiceLocator.Manager.XYZMV.GetXYZResult(xyzOptions);
            DateTime requestTime = result.RequestDate;
            List<XYZMVPointValues> values = XYZManager.TransformToXYZMVResults(result);

            // The point-group metadata is named "<name> - <top or base surface name>". It stores
            // the XYZ options and the stratum id with its IsTop flag, which GetStrataSurfaces and
            // ExtractTopAndBaseSurfaces later read back.
            StrataGroupMetadata group = 
                new StrataGroupMetadata(string.Format("{0} - {1}",  name, isTop ? StrataView.TopSurfaceName : StrataView.BaseSurfaceName))
                {
                    XYZOptions = xyzOptions,
                    StratumId = new StratumSurfaceId() { StratumId = (Guid)filter.Value, IsTop = isTop },
                };
            group.UpdateRetrievalDate(requestTime);
            // The surface goes on its stratum's surface layer; where the layer names don't tell the
            // strata apart, the stratum's own style is given to the surface.
            ObjectId layerId;
            using (var transaction = new NestedAcadTransaction())
            {
                // Only the layer id and the layer's style are kept from this call. A non-null
                // style passed by the caller wins over the one derived from the layer.
                layerId = GetLayerId(DocumentManager.Get3dStickComponent(), name, transaction, out _, out GeologyStyle layerStickStyle);
                stickStyle = stickStyle ?? layerStickStyle;
            }
            // The style and property set are applied after the surface exists, each in its own
            // work unit, so neither runs inside this method's layer transaction.
            ObjectId id = XYZManager.CreateSurface(group, values, layerId);

            AssignStylePerSurface(stickStyle, id);
            AssignGeologyPropertySet(id, name);
            return id;
        }

        /// <summary>
        /// Stores the stratum name as the Code property of the Geology property set. The definition
        /// is created first if the drawing lacks it. A PropertySetException is logged and
        /// swallowed, so the surface is still returned; other exceptions propagate.
        /// </summary>
        private static void AssignGeologyPropertySet(ObjectId surfaceId, string geologyCode)
        {
            if (surfaceId != ObjectId.Null)
            {
                try
                {
                    PropertySetBuilder.EnsureGeologyPropertySetDefinitionExists(HostApplicationServices.WorkingDatabase);
                    PropertySetManager propertySetManager = new PropertySetManager(HostApplicationServices.WorkingDatabase, "Geology");
                    propertySetManager.SetProperty(surfaceId, "Code", geologyCode);
                }
                catch (PropertySetException)
                {
                    Log.Error("Failed to set Geology Code Property");
                } 
            }
        }

        /// <summary>
        /// Does nothing for a Null id or a null style. Otherwise it locks the document for writing
        /// and opens the surface for write. The material is set only when the drawing's material
        /// dictionary has an entry with the style's material name, while the colour from the style
        /// is always set.
        /// </summary>
        private static void AssignStylePerSurface(GeologyStyle stickStyle, ObjectId surfaceId)
        {
            if (surfaceId != ObjectId.Null)
            {
                if (stickStyle != null)
                {
                    using (DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                    {
                        using (NestedAcadTransaction transaction = new NestedAcadTransaction())
                        {
                            ObjectId materialId = ObjectId.Null;
                            DBDictionary materialDictionary = transaction.GetObject(HostApplicationServices.WorkingDatabase.MaterialDictionaryId, OpenMode.ForRead) as DBDictionary;

                            if (materialDictionary.Contains(stickStyle.Material))
                            {
                                materialId = materialDictionary[stickStyle.Material];
                            }
                            Color colour = ColourManager.GetAcadColour(stickStyle.Colour);

                            TinSurface tinSurface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;
                            if (materialId != ObjectId.Null)
                            {
                                tinSurface.MaterialId = materialId;
                            }
                            tinSurface.Color = colour;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works out the surface layer name for a stratum and creates the layer if it is missing.
        /// With naming settings set, the name comes from GetValidSurfaceLayerName; otherwise it is
        /// "Surface_" plus the name with invalid characters replaced, then prefixed. The out style
        /// is non-null only when naming settings exist and are not strata-based.
        /// </summary>
        public static ObjectId GetLayerId(Stick3dComponent stick3dComponent, string name, AcadTransaction transaction, out string layerName, out GeologyStyle stickStyle)
        {
            LayerNamingSettings namingSettings = DocumentManager.GetLayerNamingSettings();
            if (namingSettings != null && namingSettings.IsSet)
            {
                layerName = namingSettings.GetValidSurfaceLayerName(name);
            }
            else
            {
                layerName = $"Surface_{Utilities.ReplaceInvalidChars(name)}".GetNameWithPrefix();
            }
            ObjectId layerId = Layer.GetLayerId(layerName, transaction);

            if (layerId == ObjectId.Null)
            {
                // With no naming settings, or strata-based settings, the layer is built from the
                // stick component's data for that stratum. Otherwise only a colour taken from the
                // geotechnical hatch is used.
                if (namingSettings == null || namingSettings.IsStrataSet)
                {
                    // The layer is created in its own top-level transaction that is committed at
                    // once, separate from the caller's transaction.
                    using (var Trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                    {
                        Layer.Ensure(layerName, name, stick3dComponent, Trans);
                        Trans.Commit();
                    }
                }
                else
                {
                    int colour = stick3dComponent.GetLayerColourFromGeotechnicalHatch(name);
                    Layer.Ensure(layerName, colour, (byte)0);
                }
                // The lookup runs again through the caller's transaction so the returned id is the
                // layer that was just ensured.
                layerId = Layer.GetLayerId(layerName, transaction);
            }

            stickStyle = null;
            if (namingSettings != null)
            {
                if (!namingSettings.IsStrataSet)
                {
                    stickStyle = stick3dComponent.Get3DStickStyle(name);
                }
            }

            return layerId;
        }

        /// <summary>
        /// Returns the first point group of the surface whose extension dictionary gives
        /// StrataGroupMetadata, checked in the surface's definition order. Returns null, with an
        /// error logged, when the id is not a TinSurface. Also returns null when no group carries
        /// strata metadata.
        /// </summary>
        public static StrataGroupMetadata GetStratumPointGroup(ObjectId stratumId, Transaction transaction)
        {
            StrataGroupMetadata stratumGroup = null;
            TinSurface surface = transaction.GetObject(stratumId, OpenMode.ForRead) as TinSurface;

            if (surface == null)
            {
                Log.Error("[Strata Manager] Could not retrieve surface based on object id = '{0}', state: IsNull='{1}', IsErased='{2}'", stratumId.ToString(), stratumId.IsNull, stratumId.IsErased);
            }
            else
            {
                for (int i = 0; i < surface.PointGroupsDefinition.Count; i++)
                {
                    ObjectId groupId = surface.PointGroupsDefinition[i].PointGroupId;

                    // The surface name is passed along with the group. A group whose settings are
                    // some other metadata type becomes null through the "as" cast, and the loop
                    // moves on.
                    stratumGroup = COGOPointsManager.GetPointGroupSettingsFromExtensionDictionary(transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup, transaction, surface.Name) as StrataGroupMetadata;
                    if (stratumGroup != null)
                    {
                        break;
                    }
                }
            }

            return stratumGroup;
        }

        public static Dictionary<Guid, List<ExistingStratumSurface>> GetStrataSurfaces(Transaction transaction)
        {
            // Runs over every live surface in the active document (see GetSurfaceIds).
            return GetStrataSurfaces(GetSurfaceIds(), transaction);
        }


        /// <summary>
        /// Groups surfaces by stratum Guid. Only TinSurfaces that are HBSI surfaces and carry a
        /// stratum id are included. A stratum whose top and base surfaces both exist ends up with
        /// two entries, which ExtractTopAndBaseSurfaces then sorts apart.
        /// </summary>
        public static Dictionary<Guid, List<ExistingStratumSurface>> GetStrataSurfaces(List<ObjectId> surfaceIds, Transaction transaction)
        {
            Dictionary<Guid, List<ExistingStratumSurface>> existingStratums = new Dictionary<Guid, List<ExistingStratumSurface>>();

            foreach (var surfaceId in surfaceIds)
            {
                TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                if (surface != null)
                {
                    //Check if this is a HBSI Surface.
                    if (surface.IsHBSISurface(transaction))
                    {
                        StratumSurfaceId stratumIds = surface.GetStratumIdInExtensionDictionary(transaction);
                        if (stratumIds != null)
                        {
                            // -1 means the surface has its own colour rather than ByLayer. In the
                            // ByLayer case the layer's colour index is recorded instead.
                            int colourIndex = -1;
                            if (surface.Color.ColorMethod == ColorMethod.ByLayer)
                            {
                                colourIndex = Layer.GetLayerColour(surface.Layer, transaction);

                            }

                            ExistingStratumSurface existingStratum = new ExistingStratumSurface()
                            {
                                StratumId = stratumIds,
                                SurfaceId = surfaceId,
                                SurfaceName = surface.Name,
                                Visible = surface.Visible,
                                ColourIndex = colourIndex
                            };

                            // A stratum's list is created the first time that stratum is met, so
                            // later surfaces of the same stratum are appended to it.
                            if (!existingStratums.ContainsKey(stratumIds.StratumId))
                            {
                                existingStratums.Add(stratumIds.StratumId, new List<ExistingStratumSurface>());
                            }
                            existingStratums[stratumIds.StratumId].Add(existingStratum);
                        }
                    }
                }
            }

            return existingStratums;
        }

        /// <summary>
        /// Lists TIN surfaces that are not tied to a stratum. These are HBSI surfaces without a
        /// stratum id plus any non-HBSI TIN surface. Surfaces of other types are skipped.
        /// </summary>
        public static List<ObjectIdToName> GetNonStrataSurfaces(AcadTransaction transaction)
        {
            var surfaceIds = GetSurfaceIds();
            var nonStrataSurfaces = new List<ObjectIdToName>();

            foreach (var surfaceId in surfaceIds)
            {
                TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                if (surface != null)
                {
                    //Still need to check if this is a HBSI Surface, because it must have not made a strata record.
                    if (surface.IsHBSISurface(transaction))
                    {
                        if (surface.GetStratumIdInExtensionDictionary(transaction) == null)
                        {
                            nonStrataSurfaces.Add(new ObjectIdToName(surface.Id, surface.Name));
                        }
                    }
                    else
                    //Or if it is a different surface not related to HBSI
                    {
                        nonStrataSurfaces.Add(new ObjectIdToName(surface.Id, surface.Name));
                    }
                }
            }
            return nonStrataSurfaces;
        }

        /// <summary>
        /// Copies the active Civil document's surface ids, dropping null, erased and effectively
        /// erased ones. The other methods therefore only open live surfaces.
        /// </summary>
        public static List<ObjectId> GetSurfaceIds()
        {
            List<ObjectId> ids = new List<ObjectId>();

            foreach (var stratum in CivilApplication.ActiveDocument.GetSurfaceIds())
            {
                if (stratum != ObjectId.Null && !stratum.IsErased && !stratum.IsEffectivelyErased)
                    ids.Add(stratum);
            }

            return ids;
        }

        /// <summary>
        /// Looks only at the first two entries, and the list must not be empty because index 0 is
        /// read. Example: [base, top] gives top = stratum[1] and base = stratum[0]. A single top
        /// entry leaves base null. Two top entries give top = stratum[0] and base null.
        /// </summary>
        public static void ExtractTopAndBaseSurfaces(List<ExistingStratumSurface> stratum, out ExistingStratumSurface topSurface, out ExistingStratumSurface baseSurface)
        {
            topSurface = stratum[0].StratumId.IsTop ? stratum[0] : stratum.Count > 1 && stratum[1].StratumId.IsTop ? stratum[1] : null;
            baseSurface = !stratum[0].StratumId.IsTop ? stratum[0] : stratum.Count > 1 && !stratum[1].StratumId.IsTop ? stratum[1] : null;
        }

        /// <summary>
        /// Returns the pick-list's display value. Returns an empty string for Guid.Empty or for an
        /// id the pick-list service does not resolve.
        /// </summary>
        public static string GetPicklistValue(Guid picklistId)
        {
            string picklistValue = string.Empty;
            if (!picklistId.Equals(Guid.Empty))
            {
                PickList picklist = ServiceLocator.CPM.PickList.GetFromId(picklistId);
                if (picklist != null)
                    picklistValue = picklist.Value;
            }
            return picklistValue;
        }

        /// <summary>
        /// The surface is upgraded to write only for the visibility change and then downgraded. The
        /// caller owns the transaction and must commit it for the change to persist. Ids that are
        /// not TinSurfaces are ignored.
        /// </summary>
        public static void ToggleSurfaceVisibility(ObjectId surfaceId, bool isVisible, Transaction transaction)
        {
            TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
            if (surface != null)
            {
                surface.UpgradeOpen();
                surface.Visible = isVisible;
                surface.DowngradeOpen();
            }
        }

        /// <summary>
        /// Maps location Guid to COGO point for every live point in the group. The Guid is read
        /// from the point's "CYTEZA_Location_Ids_Group" xrecord. Points without that xrecord are
        /// skipped, and when two points share a location the first one by point-number order is
        /// kept.
        /// </summary>
        public static Dictionary<Guid, ObjectId> GetStratumGroupLocationsMap(PointGroup group, Transaction transaction)
        {
            var pointNums = group.GetPointNumbers();
            var points = new Dictionary<Guid, ObjectId>();
            Guid? locationId;
            ObjectId objectId;

            for (int i = 0; i < pointNums.Length; i++)
            {
                objectId = COGOPointsManager.Points.GetPointByPointNumber(pointNums[i]);

                if (!objectId.IsErased)
                {
                    locationId =
                        ExtensionDictionaryManager.GetXRecordAsGuid(transaction.GetObject(objectId, OpenMode.ForRead) as CogoPoint, "CYTEZA_Location_Ids_Group", transaction);

                    if (locationId.HasValue && !points.ContainsKey(locationId.Value))
                        points.Add(locationId.Value, objectId);
                }
            }

            return points;
        }

        /// <summary>
        /// Returns an empty map when the stratum settings are null. Otherwise
        /// BuildExcludedPointsDescription is called with the group description before the excluded
        /// points are read. The mapping rule is the same as GetStratumGroupLocationsMap.
        /// </summary>
        public static Dictionary<Guid, ObjectId> GetExcludedStratumGroupLocationsMap(PointGroup excludedGroup, StrataGroupMetadata stratumGroupSettings, Transaction transaction)
        {
            var excludedPointNums = excludedGroup.GetPointNumbers();
            var excludedPoints = new Dictionary<Guid, ObjectId>();

            // We need to build the excluded description here! if necessary.
            if (stratumGroupSettings != null)
            {
                COGOPointsManager.BuildExcludedPointsDescription(stratumGroupSettings.GroupDescription);

                for (int i = 0; i < excludedPointNums.Length; i++)
                {
                    ObjectId objectId = COGOPointsManager.Points.GetPointByPointNumber(excludedPointNums[i]);

                    if (!objectId.IsErased)
                    {
                        Guid? locationId =
                            ExtensionDictionaryManager.GetXRecordAsGuid(transaction.GetObject(objectId, OpenMode.ForRead) as CogoPoint, "CYTEZA_Location_Ids_Group", transaction);

                        if (locationId.HasValue && !excludedPoints.ContainsKey(locationId.Value))
                            excludedPoints.Add(locationId.Value, objectId);
                    }
                }
            }

            return excludedPoints;
        }

        /// <summary>
        /// Follows the stratum group's "CYTEZA_Excluded_Strata" xrecord to its excluded point
        /// group. An empty map is returned when the link is missing or the group is erased.
        /// </summary>
        public static Dictionary<Guid, ObjectId> HiddenPointsForStratum(Transaction transaction, PointGroup stratumGroup)
        {
            Dictionary<Guid, ObjectId> excludedPoints = new Dictionary<Guid, ObjectId>();
            ObjectId excludedPointGroupId = ExtensionDictionaryManager.GetXRecordAsObjectId(stratumGroup,
                "CYTEZA_Excluded_Strata", transaction);

            if (excludedPointGroupId != ObjectId.Null && !excludedPointGroupId.IsErased)
            {
                PointGroup excludedGroup = transaction.GetObject(excludedPointGroupId, OpenMode.ForRead) as PointGroup;
                // Update refreshes the group's membership so the point numbers read next match the
                // current point descriptions.
                excludedGroup.Update();
                excludedPoints = GetStratumGroupLocationsMap(excludedGroup, transaction);
            }

            return excludedPoints;
        }

        /// <summary>
        /// Returns the raw point numbers of the linked excluded group. When no excluded group is
        /// linked the result is null, not an empty array, so callers must check for null.
        /// </summary>
        public static uint[] GetExcludedStratumPoints(ObjectId stratumGroupId, Transaction transaction)
        {
            uint[] excludedPointNums = null;
            ObjectId excludedPointGroupId = ExtensionDictionaryManager.GetXRecordAsObjectId(
                transaction.GetObject(stratumGroupId, OpenMode.ForRead) as PointGroup, "CYTEZA_Excluded_Strata", transaction);

            if (!excludedPointGroupId.IsNull)
            {
                PointGroup excludedGroup = transaction.GetObject(excludedPointGroupId, OpenMode.ForRead) as PointGroup;
                excludedPointNums = excludedGroup.GetPointNumbers();
            }

            return excludedPointNums;
        }

        /// <summary>
        /// Returns the excluded group linked to a stratum group, creating it on first use. A new
        /// group is named "&lt;group name&gt;_Excluded_Points" and linked back through a
        /// "CYTEZA_Excluded_Strata" xrecord. Both steps happen in a separate transaction that is
        /// committed before the id is returned.
        /// </summary>
        public static ObjectId GetStratumExcludedGroupId(ObjectId groupId, string name, Transaction transaction)
        {
            PointGroup stratumGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;
            GroupMetadataBase groupMeta = COGOPointsManager.GetPointGroupSettingsFromExtensionDictionary(stratumGroup, transaction, name);
            ObjectId excludedGroupId = ExtensionDictionaryManager.GetXRecordAsObjectId(stratumGroup, "CYTEZA_Excluded_Strata", transaction);

            if (excludedGroupId.IsNull)
            {
                using (Transaction newTransaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    //Point Group has not yet been created.......... Create a new PointGroup with this data
                    // We need to keep it as simple as we can so that we don't break the user's rules.. especially as this is a hidden group
                    excludedGroupId = COGOPointsManager.CreatePointGroup(new ExcludedStrataGroupMetadata(groupMeta.GetName()+"_Excluded_Points"), 
                                                                        newTransaction);
                    Xrecord xvalue = ExtensionDictionaryManager.CreateXRecord(ExtensionDictionaryManager.CreateObjectIdXValue(excludedGroupId));
                    ExtensionDictionaryManager.AddXRecord("CYTEZA_Excluded_Strata", stratumGroup, xvalue, newTransaction);
                    // Commit transaction
                    newTransaction.Commit();
                }
            }

            return excludedGroupId;
        }

        /// <summary>
        /// Shows or hides locations by moving the given points between the stratum group and its
        /// excluded group. Only the point descriptions change: each point whose description equals
        /// the source group's description is given the target group's description. Example: hiding
        /// with stratum description D and excluded description E turns points described D into E.
        /// </summary>
        public static void ToggleStratumLocation(bool isVisible, List<ObjectId> pointIds, ObjectId groupId, ObjectId surfaceId, string name)
        {
            // We need to reset the existing and excluded group descriptions accordingly.
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                PointGroup existingGroup = transaction.GetObject(groupId, OpenMode.ForRead) as PointGroup;

                // May create and commit the excluded group in a separate transaction before the
                // descriptions are moved.
                ObjectId excludedGroupId = GetStratumExcludedGroupId(groupId, name, transaction);
                if (!excludedGroupId.IsNull && !excludedGroupId.IsErased)
                {
                    PointGroup excludedGroup = transaction.GetObject(excludedGroupId, OpenMode.ForRead) as PointGroup;

                    if (isVisible)
                    {
                        //move points to be visible
                        ChangeDescriptions(pointIds, transaction, excludedGroup.Description, existingGroup.Description);
                    }
                    else
                    {
                        //move points to be not visible
                        ChangeDescriptions(pointIds, transaction, existingGroup.Description, excludedGroup.Description);
                    }

                    // Both groups are updated so their memberships follow the new descriptions
                    // before this transaction commits.
                    existingGroup.Update();
                    excludedGroup.Update();
                }

                transaction.Commit();
            }

            //Update the surface so it recalculates the points included/excluded.
            if (!surfaceId.IsNull && !surfaceId.IsErased)
            {
                // The rebuild runs in a second transaction opened after the description changes
                // were committed, and Regen then redraws the editor view.
                using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                    if (surface != null)
                    {
                        surface.Rebuild();
                    }
                    transaction.Commit();
                }
            }


            DocumentManager.Editor.Regen();
        }

        /// <summary>
        /// When no base points are given they are fetched from DeepestStrataManager for the
        /// surface. Nothing happens if the list is null or empty. The point ids are then moved
        /// through ToggleStratumLocation while the document is locked.
        /// </summary>
        public static void ToggleBasesOfStrata(bool show, Filter strataFilter, ObjectId surfaceId, IEnumerable<ObjectIdToDbId> basePoints = null)
        {
            if (basePoints == null)
            {
                basePoints = DeepestStrataManager.GetBaseGeologyPoints(surfaceId);
            }

            if (basePoints != null && basePoints.Count() > 0)
            {
                ObjectId pointGroupId = ObjectId.Null;
                string name = null;

                using (DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                {
                    using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                    {
                        // Without strata metadata on the surface nothing is toggled, but the outer
                        // transaction is still committed.
                        StrataGroupMetadata stratumGroup = GetStratumPointGroup(surfaceId, transaction);
                        if (stratumGroup != null)
                        {
                            name = stratumGroup.GetName();
                            pointGroupId = COGOPointsManager.GetPointGroupFromSettings(stratumGroup, transaction).Id;
                            List<ObjectId> pointIds = ObjectIdToDbId.GetObjectIds(basePoints);

                            // ToggleStratumLocation starts and commits its own transactions, which
                            // run nested inside this outer one.
                            ToggleStratumLocation(show, pointIds, pointGroupId, surfaceId, name);
                        }

                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Returns every point where a surface boundary crosses the alignment, or null (not an
        /// empty list) when nothing crosses or either object is the wrong type.
        /// </summary>
        public static List<Point3d> GetBoundaryIntersectionsPoints(ObjectId surfaceId, ObjectId alignmentId)
        {
            List<Point3d> points = null;

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;

                if (surface != null && alignment != null && surface.BoundariesDefinition.Count > 0)
                {
                    for (int i = 0; i < surface.BoundariesDefinition.Count; i++)
                    {
                        SurfaceOperationAddBoundary bound = surface.BoundariesDefinition[i];

                        for (int j = 0; j < bound.Count; j++)
                        {
                            SurfaceBoundary item = bound[j];
                            if (item != null)
                            {
                                Point3dCollection pts = item.Vertices;

                                // Each boundary's vertices become a temporary closed polyline that
                                // is never added to the database. It exists only so IntersectWith
                                // can be called against the alignment.
                                Polyline polyline = new Polyline(pts.Count);
                                polyline.AddPoints(pts);
                                polyline.Closed = true;

                                // Now test the two lines, and see if there are intersections, including the fact that for us to have boundaries
                                // we need to ensure that the two lines are inside
                                Point3dCollection intersectionPoints = new Point3dCollection();
                                // OnBothOperands keeps only points lying on both the boundary and
                                // the alignment, with neither curve extended.
                                polyline.IntersectWith(alignment, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);

                                if (intersectionPoints.Count > 0)
                                {
                                    if (points == null)
                                    {
                                        points = new List<Point3d>();
                                    }
                                    points.AddRange(intersectionPoints.ToList());
                                }
                            }
                        }
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// Adds the curve as a boundary of the given type, with a mid-ordinate distance of 1.0 and
        /// the non-destructive breakline flag set. The boundary operation is renamed with a
        /// "CYTEZA_" prefix. Any exception is logged and reported as false.
        /// </summary>
        public static bool AddBoundary(ObjectId surfaceId, ObjectId boundaryLineId, Autodesk.Civil.SurfaceBoundaryType surfaceBoundaryType)
        {
            bool boundaryAdded = false;

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                TinSurface surface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;

                ObjectIdCollection ids = new ObjectIdCollection();
                ids.Add(boundaryLineId);

                try
                {
                    SurfaceOperationAddBoundary boundaries = surface.BoundariesDefinition.AddBoundaries(ids, 1.0, surfaceBoundaryType, true);
                    boundaries.Name = "CYTEZA_" + boundaries.Name;
                    boundaryAdded = true;
                }
                catch (Exception ex)
                {

                    Log.Error("Failed to add boundary: Exception: ", ex);
                }
            }

            return boundaryAdded;
        }

        /// <summary>
        /// Sets the curve's own colour index, leaving its layer unchanged.
        /// </summary>
        public static void AddColourToBoundary(int colourIndex, ObjectId boundaryLineId)
        {
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Curve curve = transaction.GetObject(boundaryLineId, OpenMode.ForWrite) as Curve;
                curve.ColorIndex = colourIndex;
            }
        }

        /// <summary>
        /// Instead of colouring the curve directly, it moves the curve onto a layer with that
        /// colour. The layer name comes from the "undefined" surface layer rule when naming
        /// settings are set, or otherwise from the same "Surface_" form that GetLayerId uses.
        /// </summary>
        public static void AddColourToBoundary(string stratum, int colourIndex, ObjectId boundaryLineId)
        {
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                Curve curve = transaction.GetObject(boundaryLineId, OpenMode.ForWrite) as Curve;
                LayerNamingSettings namingSettings = DocumentManager.GetLayerNamingSettings();
                string layerName = namingSettings != null && namingSettings.IsSet
                    ? namingSettings.GetValidSurfaceUndefinedLayerName(stratum)
                    : $"Surface_{Utilities.ReplaceInvalidChars(stratum)}".GetNameWithPrefix();
                Layer.Ensure(layerName, colourIndex, (byte)0);
                curve.Layer = layerName;
            }
        }

        #region Newly Added
        /// <summary>
        /// Returns one row per location for the strata that match the filters: top, base, thickness
        /// and levels, then corrected for inclination. Example: ground 50, shallowest top 2 and
        /// deepest base 7 give Thickness 5, LevelTop 48 and LevelBase 43 before
        /// ApplyInclinationOnGeologyLocations runs.
        /// </summary>
        public static IList<GeologyLocation> GetLocations(GeologyLocationFilters filters)
        {
            EntityDefinition locationEntityDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
            PropertyDefinition locationId = ServiceLocator.CPM.Model.GetProperty(locationEntityDefinition, "Id");
            PropertyDefinition idLocationId = ServiceLocator.CPM.Model.GetProperty(locationEntityDefinition, ModelNames.Location.LOCATION_ID);
            PropertyDefinition groundLevel = ServiceLocator.CPM.Model.GetProperty(locationEntityDefinition, ModelNames.Location.GROUND_LEVEL);
            PropertyDefinition inclination = ServiceLocator.CPM.Model.GetProperty("OrientationAndInclination", "Inclination");

            EntityDefinition stratumEntityDefinition = ServiceLocator.CPM.Model.GetEntity("StratumDetails");
            PropertyDefinition depthTop = ServiceLocator.CPM.Model.GetProperty(stratumEntityDefinition, "DepthTop");
            PropertyDefinition depthBase = ServiceLocator.CPM.Model.GetProperty(stratumEntityDefinition, "DepthBase");

            SearchDefinition searchDef = new SearchDefinition(stratumEntityDefinition);
            searchDef.FilterGroup = new FilterGroup();
            searchDef.FilterGroup.Filters.Add(filters.Filter);
            
            searchDef.PreFilterGroup = filters.PreFilter;

            // Grouping by location id, location ID and ground level, with MIN top, MAX base and
            // AVG inclination, collapses all of a location's stratum rows into one row.
            searchDef.Groupings.Add(new Grouping(depthTop) { Aggregate = Aggregate.Min });
            searchDef.Groupings.Add(new Grouping(depthBase) { Aggregate = Aggregate.Max });
            searchDef.Groupings.Add(new Grouping(locationId));
            searchDef.Groupings.Add(new Grouping(idLocationId));
            searchDef.Groupings.Add(new Grouping(groundLevel));
            searchDef.Groupings.Add(new Grouping(inclination) { Aggregate = Aggregate.Avg });


            Criteria criteria = new Criteria(searchDef);
            criteria.IncludeDataCriteria = true;
            criteria.IncludeFilteredCountCriteria = false;
            criteria.IncludeGroupCount = false;
            criteria.IncludeMainEntityId = false;
            criteria.IncludeTotalCountCriteria = false;
            criteria.TreatPickListAs = TreatPickListAs.Id;
            // The left outer join keeps locations that have no orientation record; their
            // inclination is then null and is skipped by the inclination correction.
            criteria.OverrideJoinTypes.Add(inclination.EntityName, JoinType.LeftOuterJoin);

            

            CriteriaResult result = ServiceLocator.Manager.Model.Build(criteria);

            ProjectionList projections = Projections.ProjectionList();

            // The projections produced by Build are discarded so that only the explicit SQL
            // expressions below are selected. Their aliases must match GeologyLocation's property
            // names for DirectSQLManager to map them.
            result.SQLBuilder.ClearProjections();

            string top = ServiceLocator.Manager.Model.GetColumnSQL(depthTop);
            string bottom = ServiceLocator.Manager.Model.GetColumnSQL(depthBase);
            string ground = ServiceLocator.Manager.Model.GetColumnSQL(groundLevel);
            string idLocId = ServiceLocator.Manager.Model.GetColumnSQL(idLocationId);
            string id = ServiceLocator.Manager.Model.GetColumnSQL(locationId);
            result.SQLBuilder.AddProjection(new SQLProjection("DepthTop", "MIN(" + top + ")"), true);
            result.SQLBuilder.AddProjection(new SQLProjection("DepthBase", "MAX(" + bottom + ")"), true);
            result.SQLBuilder.AddProjection(new SQLProjection("Thickness", "MAX(" + bottom + ") - MIN(" + top + ")"), true);
            result.SQLBuilder.AddProjection(new SQLProjection("LevelTop", $"({ground}) - MIN({top})"), true, -1, ground);
            result.SQLBuilder.AddProjection(new SQLProjection("LevelBase", $"({ground}) - MAX({bottom})"), true, -1, ground);
            result.SQLBuilder.AddProjection(new SQLProjection("LocationId", idLocId), false);
            result.SQLBuilder.AddProjection(new SQLProjection("Id", id), false);
            // Rows are ordered by the shallowest top first, with the deepest base breaking ties.
            result.SQLBuilder.AddOrder("DepthTop");
            result.SQLBuilder.AddOrder("DepthBase");

            IList<GeologyLocation> geologyLocations = ServiceLocator.DirectSQLManager.List<GeologyLocation>(result.SQLBuilder.Build());

            ApplyInclinationOnGeologyLocations(ref geologyLocations);

            return geologyLocations;
        }

        /// <summary>
        /// Summarises strata per value of the groupBy pick-list property: how many locations have
        /// it, and the min and max of top, base and thickness. The inner query first reduces each
        /// location and group value to one top, base and thickness, and the outer query groups
        /// those rows by pick-list value.
        /// </summary>
        public static IList<GeologyLayer> GetStrataGroups(PropertyDefinition groupBy, List<Guid> locationGroupFilter)
        {
            SQLCriteria criteria = SQLCriteria.For<GeologyLayer>();
            criteria.AddParameter("@projectId", ServiceLocator.Manager.Project.CurrentProjectID);

            string groupByProperty = ModelCPM.RemoveIdPrefixFromPropertyName(groupBy.PropertyName);

            criteria.Projections.Add(new SQLProjection("LocationsCount", "Count(Distinct t.Id)"));
            criteria.Projections.Add(new SQLProjection("TopMin", "Min(t.[top])"));
            criteria.Projections.Add(new SQLProjection("TopMax", "Max(t.[top])"));
            criteria.Projections.Add(new SQLProjection("BaseMin", "Min(t.base)"));
            criteria.Projections.Add(new SQLProjection("BaseMax", "Max(t.base)"));
            criteria.Projections.Add(new SQLProjection("Type", "pl.Value"));
            criteria.Projections.Add(new SQLProjection("TypePickList", "pl.Id"));
            criteria.Projections.Add(new SQLProjection("ThicknessMin", "Min(t.thickness)"));
            criteria.Projections.Add(new SQLProjection("ThicknessMax", "max(t.thickness)"));
             
            string joinPart = string.Empty;
            string columnName = "s";

            // Properties kept in an extension table ("EXT_" prefix) are reached by joining that
            // table on the stratum id. The group-by column is then read from the alias "ext"
            // instead of "s".
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(groupBy);
            if (tableName.StartsWith("EXT_"))
            {
                joinPart = $" INNER JOIN [{tableName}] ext on ext.Id = s.Id";
                columnName = "ext";
            }

            string locationGroupJoin = string.Empty;
            // A non-empty list of location-group Guids becomes a quoted IN list, so only locations
            // linked to one of those groups are counted. A null or empty list applies no
            // location-group filter.
            if (locationGroupFilter != null && locationGroupFilter.Count > 0 )
            {
                string locationGroups = string.Join("','", locationGroupFilter);
                locationGroupJoin = $"INNER JOIN COR_LocationGroupLink gl on gl.LocationDetails = t.Id AND gl.LocationGroup IN ('{locationGroups}')";
            }

            // The first UNION half covers average inclinations of 0 to 180, -360 to -180, or none,
            // where a missing inclination counts as 90. The second half covers the remaining
            // ranges and swaps top and base. Thickness is |sin(inclination)| × (max base − min
            // top); for example 30° with depths 2 to 12 gives 0.5 × 10 = 5.
            criteria.Sql = $@"
                    FROM (
                        SELECT l.Id, Min(s.DepthTop) as [top], Max(s.DepthBase) as base, ABS(SIN(RADIANS(isnull(AVG(i.Inclination), 90))) * (Max(s.DepthBase) - Min(s.DepthTop))) as thickness, {columnName}.[{groupByProperty}] as groupby
                        FROM COR_LocationDetails l
                        LEFT JOIN COR_OrientationAndInclination i on i.LocationDetails = l.Id
                        INNER JOIN COR_StratumDetails s ON s.LocationDetails = l.Id
                        {joinPart}
                        WHERE l.Project = @projectId
                        AND (l.sysAction != 'delete' or l.sysAction is null)
                        AND (s.sysAction != 'delete' or s.sysAction is null)
                        GROUP BY l.Id, {columnName}.[{groupByProperty}]
                        HAVING (AVG(i.Inclination) >= 0 AND AVG(i.Inclination) <= 180) 
                                OR (AVG(i.Inclination) >= -360 AND AVG(i.Inclination) <= -180)
                                OR avg(i.Inclination) is null

                        UNION ALL

                        SELECT l.Id, Max(s.DepthBase) as [top], Min(s.DepthTop) as base, ABS(SIN(RADIANS(AVG(i.Inclination))) * (Max(s.DepthBase) - Min(s.DepthTop))) as thickness, {columnName}.[{groupByProperty}] as groupby
                        FROM COR_LocationDetails l
                        LEFT JOIN COR_OrientationAndInclination i on i.LocationDetails = l.Id
                        INNER JOIN COR_StratumDetails s ON s.LocationDetails = l.Id
                        {joinPart}
                        WHERE l.Project = @projectId
                        AND (l.sysAction != 'delete' or l.sysAction is null)
                        AND (s.sysAction != 'delete' or s.sysAction is null)
                        GROUP BY l.Id, {columnName}.[{groupByProperty}]
                        HAVING (AVG(i.Inclination) < 0 AND AVG(i.Inclination) > -180) 
                                OR (AVG(i.Inclination) > 180 AND AVG(i.Inclination) < 360)

                    ) as t
                    {locationGroupJoin}
                    LEFT JOIN CPM_PickList pl on pl.Id = t.groupby
                    GROUP by pl.Value,pl.Id
                    ORDER BY TopMin,BaseMin
            ";
            
            return ServiceLocator.DirectSQLManager.List<GeologyLayer>(criteria);
        }

        /// <summary>
        /// Adjusts each location in place; the list reference itself is not replaced. Rows without
        /// an inclination are left as queried.
        /// </summary>
        private static void ApplyInclinationOnGeologyLocations(ref IList<GeologyLocation> locations)
        {
            // Inclination can be between 0 and 180; and negative is anti-clockwise so -180 -> -270 can actually be between 0 and 90
            for (int i = 0; i < locations.Count; i++)
            {
                GeologyLocation location = locations[i];

                if (location.Inclination.HasValue)
                {
                    // Exactly ±90 and ±270 give a factor of 1, so these cases are skipped. Any
                    // other value uses sin(|inclination|), rounded to 5 places.
                    if (location.Inclination.Value != 90 &&
                        location.Inclination.Value != -270 &&
                        location.Inclination.Value != -90 &&
                        location.Inclination.Value != 270)
                    {
                        // Example at 30°: factor 0.5, so thickness 5 becomes 2.5. With ground 50
                        // and DepthTop 2, LevelTop goes from 48 to 48 + 2 × 0.5 = 49. An
                        // inclination of 0 gives factor 0, which brings thickness to 0 and both
                        // levels to ground level.
                        decimal angleConversion = Convert.ToDecimal(Math.Round(Math.Sin(Convert.ToDouble(Math.Abs(location.Inclination.Value)).ToRadians()), 5));
                        location.Thickness = location.Thickness * angleConversion;
                        // Levels become ground level minus the projected depth; only the depth
                        // term is scaled, the ground level is kept as it is.
                        location.LevelTop = location.LevelTop + location.DepthTop * (1 - angleConversion);
                        location.LevelBase = location.LevelBase + location.DepthBase * (1 - angleConversion);
                    }

                    // For the ranges below 0 down to -180 and above 180 up to 360, the top and
                    // base levels are swapped. These are the same ranges that GetStrataGroups
                    // treats as reversed.
                    if ((location.Inclination.Value < 0 && location.Inclination.Value > -180) ||
                        (location.Inclination.Value > 180 && location.Inclination.Value < 360))
                    {
                        decimal levelBase = location.LevelBase;
                        location.LevelBase = location.LevelTop;
                        location.LevelTop = levelBase;
                    }
                }
            }
        }

        

        #endregion

        /// <summary>
        /// Only a point whose full description exactly matches the source (case-sensitive) is
        /// changed, and only its raw description is written. The point is opened for write just for
        /// that change.
        /// </summary>
        private static void ChangeDescription(ObjectId pointId, Transaction transaction, string existingDescription, string replacementDescription)
        {
            CogoPoint cogoPoint = transaction.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
            if (cogoPoint != null && cogoPoint.FullDescription.Equals(existingDescription))
            {
                cogoPoint.UpgradeOpen();
                cogoPoint.RawDescription = replacementDescription;
                cogoPoint.DowngradeOpen();
            }
        }

        /// <summary>
        /// Null, erased and invalid ids are skipped, so points deleted since the list was built do
        /// not stop the move.
        /// </summary>
        private static void ChangeDescriptions(List<ObjectId> pointIds, Transaction transaction, string existingDescription, string replacementDescription)
        {
            foreach (var pointId in pointIds)
            {
                if (pointId != ObjectId.Null && !pointId.IsErased && pointId.IsValid)
                {
                    ChangeDescription(pointId, transaction, existingDescription, replacementDescription);
                }
            }
        }
    }
}
