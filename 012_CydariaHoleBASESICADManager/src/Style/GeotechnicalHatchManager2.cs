/*
 * Connects geotechnical hatch definitions held by the configuration pack service
 * (ServiceLocator.CPM.CivilStyles) with AutoCAD hatch entities and layers. GetGeotechnicalHatchMap
 * loads named hatches together with their component layers, and CreateMissingHatches saves a
 * default solid hatch for each requested name that the service does not have yet.
 * GetHatchFromLayer and GetSolidHatch build Hatch entities in model space inside the caller's
 * transaction. GetHatchFromLayer scales patterns by the shared static HatchScalingFactor, which
 * must be set first because an unset double auto-property is 0. UpdateLayerColours and
 * UpdateLayerMaterials write colours or materials onto pairs of stick and surface layers and then
 * regenerate the editor display.
 */
using KXModels = Cydaria.HolebaseSI.Model;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AcadColor = Autodesk.AutoCAD.Colors.Color;
using GeotechnicalHatch = Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle.GeotechnicalHatch;

namespace Cydaria.HoleBASESI_CAD.Manager.Style
{
    public static class GeotechnicalHatchManager2
    {
        /// <summary>
        /// Pattern name used for solid hatches and for every default component built here.
        /// </summary>
        private const string DEFAULT_HATCH = "SOLID";
        /// <summary>
        /// Multiplies each layer's scale. For example, a layer scale of 2 with a factor of 0.5
        /// gives a PatternScale of 1.
        /// </summary>
        public static double HatchScalingFactor { get; set; }

        /// <summary>
        /// Keys are upper-cased hatch names, so callers must upper-case the names they look up.
        /// Names the service does not return are simply absent, and two hatches whose names differ
        /// only by case make Add throw.
        /// </summary>
        public static Dictionary<string, GeotechnicalHatchGroup> GetGeotechnicalHatchMap(List<string> hatchNames)
        {
            Dictionary<string, GeotechnicalHatchGroup> hatches = new Dictionary<string, GeotechnicalHatchGroup>();

            IList<GeotechnicalHatch> geotechnicalHatches = ServiceLocator.CPM.CivilStyles.GetGeotechnicalHatches(hatchNames);

            foreach (GeotechnicalHatch geotechnicalHatch in geotechnicalHatches)
            {
                // One service call is made per hatch to fetch its components.
                List<GeotechnicalHatchLayer> layers = GetGeotechnicalHatchLayers(geotechnicalHatch.Id);

                GeotechnicalHatchGroup hatchGroup = new GeotechnicalHatchGroup(geotechnicalHatch.Name, layers);

                hatches.Add(geotechnicalHatch.Name.ToUpper(), hatchGroup);
            }

            return hatches;
        }

        /// <summary>
        /// hatchColours maps a hatch name to a colour index, where -1 means the document colour is
        /// used (see GetDefaultComponent). Names are compared upper-cased against what the service
        /// already holds.
        /// </summary>
        public static void CreateMissingHatches(Dictionary<string, int> hatchColours, Transaction transaction)
        {
            var newGeotechnicalHatches = new List<GeotechnicalHatch>();
            var existingHatchNames = GetExistingHatchNames(hatchColours.Keys.ToList());

            foreach (KeyValuePair<string, int> kvp in hatchColours)
            {
                if (!existingHatchNames.Contains(kvp.Key.ToUpper()))
                {
                    var hatchComponent = GetDefaultComponent(kvp.Key, kvp.Value, transaction);
                    // The hatch-level colour is copied from its single default component so the
                    // two match.
                    var geoHatch = new GeotechnicalHatch(kvp.Key, hatchComponent) { Colour = hatchComponent.Colour };
                    newGeotechnicalHatches.Add(geoHatch);
                    existingHatchNames.Add(kvp.Key);
                }
            }

            // Skips the service entirely when every name already existed.
            if(newGeotechnicalHatches.Count > 0)
                SaveGeotechnicalHatches(newGeotechnicalHatches);
        }

        /// <summary>
        /// Creates a hatch with pattern, scale, angle, colour and an optional origin, adds it to
        /// model space and registers it with the given transaction. No boundary loops are added
        /// here.
        /// </summary>
        public static Hatch GetHatchFromLayer(GeotechnicalHatchLayer layer, AcadColor colour, Point2d? origin, Transaction transaction)
        {
            Hatch hatch = new Hatch();
            // Database defaults are applied first so the explicit properties set below override
            // them.
            hatch.SetDatabaseDefaults();
            hatch.Normal = new Vector3d(0, 0, 1);
            hatch.Elevation = 0;
            hatch.PatternScale = layer.Scale * HatchScalingFactor;
            hatch.HatchObjectType = HatchObjectType.HatchObject;
            hatch.Color = colour;
            if(origin.HasValue)
                hatch.Origin = origin.Value;
            
            hatch.SetHatchPattern(layer.HatchType, layer.HatchName);

            // The layer angle is stored in degrees; for example 45 becomes about 0.785 radians.
            hatch.PatternAngle = DegreesAndRadians.DegreesToRadians(layer.Angle);

            ObjectId blockId = SymbolUtilityServices.GetBlockModelSpaceId(DocumentManager.Database);
            // Model space is opened for write only long enough to append the entity, then
            // downgraded back to read.
            BlockTableRecord modelSpaceRecord = transaction.GetObject(blockId, OpenMode.ForWrite) as BlockTableRecord;

            
            modelSpaceRecord.AppendEntity(hatch);

            modelSpaceRecord.DowngradeOpen();

            // Registering the new entity ties it to the caller's transaction, so it is kept or
            // discarded along with that transaction.
            transaction.AddNewlyCreatedDBObject(hatch, true);

            return hatch;
        }


        /// <summary>
        /// Same construction as GetHatchFromLayer but with the fixed predefined SOLID pattern and
        /// no scale, angle or origin.
        /// </summary>
        public static Hatch GetSolidHatch(ObjectId hatchBoundingObjectId, AcadColor colour, Transaction transaction)
        {
            Hatch hatch = new Hatch();
            hatch.SetDatabaseDefaults();
            hatch.Normal = new Vector3d(0, 0, 1);
            hatch.Elevation = 0;
            hatch.HatchObjectType = HatchObjectType.HatchObject;
            hatch.Color = colour;

            hatch.SetHatchPattern(HatchPatternType.PreDefined, DEFAULT_HATCH);

            ObjectId blockId = SymbolUtilityServices.GetBlockModelSpaceId(DocumentManager.Database);
            BlockTableRecord modelSpaceRecord = transaction.GetObject(blockId, OpenMode.ForWrite) as BlockTableRecord;

            modelSpaceRecord.AppendEntity(hatch);

            modelSpaceRecord.DowngradeOpen();

            transaction.AddNewlyCreatedDBObject(hatch, true);

            return hatch;
        }

        /// <summary>
        /// Has the same argument shape as the component built by GetDefaultComponent, but with a
        /// fixed colour index of 7 instead of a layer or document colour.
        /// </summary>
        public static KXModels.ConfigurationPack.CivilStyle.GeotechnicalHatchComponent CreateEmptyComponent()
        {
            return new KXModels.ConfigurationPack.CivilStyle.GeotechnicalHatchComponent(0, DEFAULT_HATCH, 1, 7, 0, 1);            
        }

        /// <summary>
        /// Each entry maps a geotechnical name to a colour index, and each entry updates two
        /// layers: stick and surface. When strata naming is set, the layer names come from the
        /// layer naming settings; otherwise they come from the global prefix settings.
        /// </summary>
        public static void UpdateLayerColours(IEnumerable<KeyValuePair<string, int>> newColoursForLayers)
        {
            LayerNamingSettings layerNaming = DocumentManager.GetLayerNamingSettings();

            // All layer updates in one call share this transaction.
            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;

                if(layerNaming.IsStrataSet)
                {
                    foreach (KeyValuePair<string, int> entry in newColoursForLayers)
                    {
                        string stickLayerName = layerNaming.GetValidModelBoreholeLayerName(entry.Key);
                        string surfaceLayerName = layerNaming.GetValidSurfaceLayerName(entry.Key);

                        UpdateLayerColours(transaction, layerTable, entry.Value, stickLayerName, surfaceLayerName);
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, int> entry in newColoursForLayers)
                    {
                        // Characters not allowed in a layer name are replaced with "_" before the
                        // prefixes are added.
                        string geotechnicalName = Utilities.ReplaceInvalidChars(entry.Key, "_");
                        string stickLayerName = Settings.Settings.GetNameWithPrefix(geotechnicalName);
                        string surfaceLayerName = Settings.Settings.GetSurfaceNameWithPrefix(geotechnicalName);

                        UpdateLayerColours(transaction, layerTable, entry.Value, stickLayerName, surfaceLayerName);
                    }

                }
            }
            // Regenerates after the transaction block so the drawing shows the new layer colours.
            DocumentManager.Editor.Regen();
        }

        /// <summary>
        /// The colour index is converted once and applied to both layers of the pair.
        /// </summary>
        private static void UpdateLayerColours(AcadTransaction transaction, LayerTable layerTable, int colourIndex, string stickLayerName, string surfaceLayerName)
        {
            AcadColor colour = ColourManager.GetAcadColour(colourIndex);

            Common.Layer.UpdateLayerColour(stickLayerName, colour, layerTable, transaction);
            Common.Layer.UpdateLayerColour(surfaceLayerName, colour, layerTable, transaction);
        }

        private static void UpdateLayerMaterial(AcadTransaction transaction, LayerTable layerTable, DBDictionary materialDictionary, string material, string stickLayerName, string surfaceLayerName)
        {
            Common.Layer.UpdateLayerMaterial(stickLayerName, material, layerTable, materialDictionary, transaction);
            Common.Layer.UpdateLayerMaterial(surfaceLayerName, material, layerTable, materialDictionary, transaction);
        }

        /// <summary>
        /// Same layer-name derivation as UpdateLayerColours, but each entry maps a name to a
        /// material name that is looked up in the material dictionary.
        /// </summary>
        public static void UpdateLayerMaterials(IEnumerable<KeyValuePair<string, string>> newMaterialsForLayers)
        {
            LayerNamingSettings layerNaming = DocumentManager.GetLayerNamingSettings();

            using (AcadTransaction transaction = new NestedAcadTransaction())
            {
                LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
                DBDictionary materialDictionary = transaction.GetObject(HostApplicationServices.WorkingDatabase.MaterialDictionaryId, OpenMode.ForRead) as DBDictionary;

                if (layerNaming.IsStrataSet)
                {
                    foreach (KeyValuePair<string, string> entry in newMaterialsForLayers)
                    {
                        string stickLayerName = layerNaming.GetValidModelBoreholeLayerName(entry.Key);
                        string surfaceLayerName = layerNaming.GetValidSurfaceLayerName(entry.Key);

                        UpdateLayerMaterial(transaction, layerTable, materialDictionary, entry.Value, stickLayerName, surfaceLayerName);
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, string> entry in newMaterialsForLayers)
                    {
                        string geotechnicalName = Utilities.ReplaceInvalidChars(entry.Key, "_");
                        string stickLayerName = Settings.Settings.GetNameWithPrefix(geotechnicalName);
                        string surfaceLayerName = Settings.Settings.GetSurfaceNameWithPrefix(geotechnicalName);

                        UpdateLayerMaterial(transaction, layerTable, materialDictionary, entry.Value, stickLayerName, surfaceLayerName);
                    }
                }
            }
            DocumentManager.Editor.Regen();
        }

        /// <summary>
        /// Runs the blocking service call on a thread-pool thread; ConfigureAwait(false) keeps the
        /// completion from waiting on the caller's context.
        /// </summary>
        public static async Task<IList<KXModels.ConfigurationPack.CivilStyle.GeotechnicalStyleGroup>> GetAllGeotechnicalStyleGroupsAsync()
        {
            return await Task.Run(
                () =>
                {
                    return ServiceLocator.CPM.CivilStyles.GetAndInitialiseGeotechnicalStyleGroups();
                }
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// Names are upper-cased so CreateMissingHatches can compare them without regard to case.
        /// </summary>
        private static HashSet<string> GetExistingHatchNames(List<string> hatchNames)
        {
            IList<GeotechnicalHatch> geotechnicalHatches = ServiceLocator.CPM.CivilStyles.GetGeotechnicalHatches(hatchNames);

            HashSet<string> existingHatchNames = new HashSet<string>();
            foreach (GeotechnicalHatch geotechnicalHatch in geotechnicalHatches)
                existingHatchNames.Add(geotechnicalHatch.Name.ToUpper());

            return existingHatchNames;
        }

        /// <summary>
        /// Reads the colour of the layer named by key and passes it on unchanged to the
        /// colour-index overload.
        /// </summary>
        private static GeotechnicalHatchComponent GetDefaultComponent(string key, Transaction transaction)
        {
            int layerColour = Common.Layer.GetLayerColour(key, transaction);

            return GetDefaultComponent(key, layerColour, transaction);
        }

        /// <summary>
        /// A value of -1 falls back to the document colour, for example -1 gives
        /// DocumentManager.GetColour(), while 3 stays 3. The index goes through an AcadColor so the
        /// stored value is that colour's ColorIndex.
        /// </summary>
        private static GeotechnicalHatchComponent GetDefaultComponent(string key, int colourToUse, Transaction transaction)
        {
            var colourIndex = colourToUse == -1 ? DocumentManager.GetColour() : colourToUse;

            var defaultColour = ColourManager.GetAcadColour(colourIndex);

            return new GeotechnicalHatchComponent(0, DEFAULT_HATCH, 1, defaultColour.ColorIndex, 0, 1);
        }

        /// <summary>
        /// Each hatch is saved on its own, so one failure is logged by name and the rest are still
        /// saved; the exception details are not logged.
        /// </summary>
        private static void SaveGeotechnicalHatches(List<KXModels.ConfigurationPack.CivilStyle.GeotechnicalHatch> newGeotechnicalHatches)
        {
            foreach (KXModels.ConfigurationPack.CivilStyle.GeotechnicalHatch hatch in newGeotechnicalHatches)
            {
                try
                {
                    ServiceLocator.CPM.CivilStyles.SaveHatch(hatch, hatch.Components, ServiceLocator.Manager.Auth.CurrentUserId);
                }
                catch
                {
                    Log.Error("Geotechnical hatch '{0}' has not been created", hatch.Name);
                }
            }
        }

        /// <summary>
        /// Converts each stored component into a GeotechnicalHatchLayer. The colour index becomes
        /// an AcadColor, the integer pattern type is cast to HatchPatternType, and angle and scale
        /// become doubles, keeping the order the service returns.
        /// </summary>
        private static List<GeotechnicalHatchLayer> GetGeotechnicalHatchLayers(Guid id)
        {
            var geotechnicalHatchComponents = ServiceLocator.CPM.CivilStyles.GetGeotechnicalHatchComponents(id);

            var returnList = new List<GeotechnicalHatchLayer>(geotechnicalHatchComponents.Count);

            foreach (KXModels.ConfigurationPack.CivilStyle.GeotechnicalHatchComponent geotechnicalHatchComponent in geotechnicalHatchComponents)
            {
                var colour = ColourManager.GetAcadColour(geotechnicalHatchComponent.Colour);

                var geotechnicalHatchLayer = new GeotechnicalHatchLayer(
                                                                        geotechnicalHatchComponent.Order,
                                                                        geotechnicalHatchComponent.HatchName,
                                                                        (HatchPatternType)geotechnicalHatchComponent.HatchPatternType,
                                                                        colour,
                                                                        Convert.ToDouble(geotechnicalHatchComponent.Angle),
                                                                        Convert.ToDouble(geotechnicalHatchComponent.Scale)
                                                                       );
                returnList.Add(geotechnicalHatchLayer);

            }

            return returnList;
        }
    }
}
