/*
 * Static helpers that read and change layers in the active AutoCAD drawing and organise them in
 * the layer manager's filter tree. Per-layer methods open the layer table through a transaction,
 * look the layer up by name, open its record for read or write, and report a missing name as
 * false, -1 or ObjectId.Null rather than throwing. Methods that take no transaction start and
 * commit their own; the others leave committing to the caller. Filter and group methods fetch
 * Database.LayerFilters, find or add a nested filter by name, and store the edit by assigning the
 * tree back to the database. New layers come from two private CreateLayer overloads that add the
 * record, register it with the transaction, and then apply any non-zero transparency.
 */
using System.Collections.Generic;

using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Runtime;

using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public static class Layer
    {
        /// <summary>
        /// Updates the Layer with the new material
        /// </summary>
        /// <param name="name">Name of the Layer</param>
        /// <param name="material">Name of the Material or <c>null</c> for the Global material</param>
        /// <param name="layerTable">Table containing all the layers</param>
        /// <param name="materialDictionary">Dictionary containing all the material names and IDs</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns>True if the layer was updated</returns>
        public static bool UpdateLayerMaterial(string name, string material, LayerTable layerTable, DBDictionary materialDictionary, AcadTransaction transaction)
        {
            // Stays false only when the name is absent from the table; a found layer always yields
            // true, even if its material could not be applied.
            bool updated = false;

            if (layerTable.Has(name))
            {
                ObjectId layerId = layerTable[name];
                // The record is opened for write before the material lookup, so it is open for
                // write even when the material is missing and nothing changes.
                LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;

                // A null, empty or whitespace material selects the dictionary entry named
                // "Global", so passing null resets the layer to that material.
                string materialDictionaryEntryName = string.IsNullOrWhiteSpace(material) ? "Global" : material;
                if (materialDictionary.Contains(materialDictionaryEntryName))
                {
                    layer.MaterialId = materialDictionary[materialDictionaryEntryName];
                }
                else
                {
                    // The layer keeps its current material in this case; the miss is only logged,
                    // and the method still returns true below.
                    Log.Information("[Layer] '{0} ({1})' material for '{2}' could not be found", materialDictionaryEntryName, material, name);
                }

                updated = true;
            }

            return updated;
        }

        /// <summary>
        /// Updates the Layer with the new colour
        /// </summary>
        /// <param name="name">Name of the Layer</param>
        /// <param name="colour">Colour</param>
        /// <param name="layerTable">Table containing all the layers</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns>True if the layer was updated</returns>
        public static bool UpdateLayerColour(string name, Color colour, LayerTable layerTable, AcadTransaction transaction)
        {
            // The colour is applied unconditionally, so this returns true for any existing layer
            // even when the colour was already the same.
            bool updated = false;

            if (layerTable.Has(name))
            {
                ObjectId layerId = layerTable[name];
                LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;
                layer.Color = colour;

                updated = true;
            }

            return updated;
        }

        /// <summary>
        /// Retrieves the colour of a layer
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <returns>The colour of the layer or <c>-1</c> if the layer could not be found</returns>
        public static int GetLayerColour(string name)
        {
            int colour = -1;

            // Runs the lookup in its own short transaction on DocumentManager.Database and commits
            // it, for callers that have no open transaction.
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                colour = GetLayerColour(name, transaction);
                transaction.Commit();
            }

            return colour;
        }

        /// <summary>
        /// Retrieves the colour of a layer
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns>The colour of the layer or <c>-1</c> if the layer could not be found</returns>
        public static int GetLayerColour(string name, Transaction transaction)
        {
            // -1 is returned when the name is not in the layer table; otherwise the layer's Color
            // is converted by ColourManager.GetColourAsInt.
            int colour = -1;

            LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (layerTable.Has(name))
            {
                ObjectId layerId = layerTable[name];
                colour = ColourManager.GetColourAsInt((transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord).Color);
            }

            return colour;
        }

        /// <summary>
        /// Retrieves the colour of a layer
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns>The colour of the layer or <c>-1</c> if the layer could not be found</returns>
        public static short GetLayerColour(string name, AcadTransaction transaction)
        {
            // This overload returns the raw Color.ColorIndex of the record instead of
            // ColourManager's integer conversion, and -1 when the layer is absent.
            short colourIndex = -1;

            LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (layerTable.Has(name))
            {
                ObjectId layerId = layerTable[name];
                colourIndex = (transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord).Color.ColorIndex;
            }

            return colourIndex;
        }

        /// <summary>
        /// Gets the name of a layer
        /// </summary>
        /// <param name="layerId">ID of the layer (exists within the Layer table)</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns>The name</returns>
        public static string GetLayerName(ObjectId layerId, AcadTransaction transaction)
        {
            // layerId must refer to a layer record; any other object makes the cast null and
            // reading Name then throws.
            return (transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord).Name;
        }

        /// <summary>
        /// Retrieves the ID of the layer
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns>The ID of the layer or <c>ObjectId.Null</c> if the layer could not be found</returns>
        public static ObjectId GetLayerId(string name, AcadTransaction transaction)
        {
            // ObjectId.Null signals that no layer with this name exists in
            // DocumentManager.Database.
            ObjectId layerId = ObjectId.Null;

            LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (layerTable.Has(name))
            {
                layerId = layerTable[name];
            }

            return layerId;
        }

        /// <summary>
        /// Unlocks the layer so it can be modified
        /// </summary>
        /// <param name="layerId">Id of the layer (exists within the Layer table)</param>
        /// <param name="transaction">Transaction to use</param>
        public static void UnlockLayer(ObjectId layerId, AcadTransaction transaction)
        {
            (transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord).IsLocked = false;
        }

        /// <summary>
        /// Determines if the layer is locked or not
        /// </summary>
        /// <param name="layerId">Id of the layer</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns><c>true</c> if layer is locked; otherwise <c>false</c></returns>
        public static bool IsLayerLocked(ObjectId layerId, AcadTransaction transaction)
        {
            // Like GetLayerName, this assumes layerId is a layer record, because the cast result
            // is used without a null check.
            return (transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord).IsLocked;
        }

        /// <summary>
        /// Reports only the on/off flag; a layer that is on but frozen still returns true here.
        /// </summary>
        public static bool IsLayerOn(ObjectId layerId, AcadTransaction transaction)
        {
            return !(transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord).IsOff;
        }

        /// <summary>
        /// Returns true only when the expression differed and the assignment succeeded; an equal
        /// expression, compared with object.Equals so two nulls match, leaves the filter as it is.
        /// </summary>
        private static bool SetFilter(string filterName, LayerFilter layerFilter, string newFilter)
        {
            bool filterCreatedOrModified = false;

            string currentFilter = layerFilter.FilterExpression;
            if (!object.Equals(newFilter, currentFilter))
            {
                try
                {
                    // Setting the expression can throw, for instance on text the layer filter
                    // parser rejects; the exception is logged and the method reports that nothing
                    // changed.
                    layerFilter.FilterExpression = newFilter;
                    filterCreatedOrModified = true;
                }
                catch (System.Exception e)
                {
                    Log.Error("Layer filter could not be set. Filter: '{0}'. Exception: {1}", newFilter, e);
                }
            }

            return filterCreatedOrModified;
        }

        /// <summary>
        /// Creates or updates two name filters: one called Prefix and one called Prefix_Edit, whose
        /// expression is the main one with "_Edit" added inside the closing quote.
        /// </summary>
        public static void SetLayerFilter()
        {
            string baseName = Cydaria.HoleBASESI_CAD.Manager.Settings.Settings.Prefix;
            LayerFilterTree filterTree = DocumentManager.Database.LayerFilters;
            LayerFilterCollection filters = filterTree.Root.NestedFilters;

            LayerFilter existingFilter = null;

            // The main expression comes from the drawing's layer naming settings when they define
            // a prefix or suffix, and otherwise matches names starting with the setting's prefix
            // plus an underscore.
            string filter = GetMainGroupFilter(baseName);

            existingFilter = SetLayerFilter(baseName, filterTree, filters, existingFilter, filter);

            // Reset before the second lookup; otherwise the first filter would be passed in as the
            // starting value and, if Prefix_Edit is missing, the first filter would be modified
            // instead of a new one created.
            existingFilter = null;
            baseName = string.Format("{0}{1}", baseName, "_Edit");
            // Drops the closing quote and appends _Edit" instead; for example NAME == "ABC_*"
            // becomes NAME == "ABC_*_Edit", and NAME == "P*S" becomes NAME == "P*S_Edit".
            filter = string.Format("{0}{1}\"", filter.Substring(0, filter.Length - 1), "_Edit");

            SetLayerFilter(baseName, filterTree, filters, existingFilter, filter);
        }

        /// <summary>
        /// existingFilter is only a starting value that the loop overwrites when a filter named
        /// filterName is found; the return value is that filter, or the incoming value when a new
        /// one was created.
        /// </summary>
        private static LayerFilter SetLayerFilter(string filterName, LayerFilterTree filterTree, LayerFilterCollection filters, LayerFilter existingFilter, string newFilter)
        {
            // Only the top-level nested filters of the tree are searched, so a filter of the same
            // name deeper in the tree is not seen.
            foreach (LayerFilter currentFilter in filters)
            {
                if (currentFilter.Name == filterName)
                {
                    existingFilter = currentFilter;
                    break;
                }
            }

            if (existingFilter != null)
            {
                if (SetFilter(filterName, existingFilter, newFilter))
                {
                    // The fetched tree is assigned back only when the expression really changed,
                    // avoiding a needless write of the filter tree.
                    DocumentManager.Database.LayerFilters = filterTree;
                }
            }
            else
            {
                // A new filter is appended to the same collection, and the tree is then written
                // back so the database holds it.
                CreateLayerFilter(filterName, filters, newFilter);
                DocumentManager.Database.LayerFilters = filterTree;
            }
            return existingFilter;
        }

        /// <summary>
        /// Same pair of filters as SetLayerFilter, but a filter that already exists keeps its
        /// current expression; only missing ones are created.
        /// </summary>
        public static void CreateLayerFilter()
        {
            string baseName = Cydaria.HoleBASESI_CAD.Manager.Settings.Settings.Prefix;
            LayerFilterTree filterTree = DocumentManager.Database.LayerFilters;
            LayerFilterCollection filters = filterTree.Root.NestedFilters;

            string filter = GetMainGroupFilter(baseName);
            CreateLayerFilter(baseName, filterTree, filters, filter);

            baseName = string.Format("{0}{1}", baseName, "_Edit");
            // Same derivation as in SetLayerFilter: the final quote is replaced by _Edit" so the
            // edit filter matches the main pattern followed by _Edit.
            filter = string.Format("{0}{1}\"", filter.Substring(0, filter.Length - 1), "_Edit");
            CreateLayerFilter(baseName, filterTree, filters, filter);
        }

        private static void CreateLayerFilter(string filterName, LayerFilterTree filterTree, LayerFilterCollection filters, string newFilter)
        {
            // A filter of any type with this name, including a layer group, counts as existing and
            // blocks creation.
            bool exists = false;
            foreach (LayerFilter currentFilter in filters)
            {
                if (currentFilter.Name == filterName)
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                CreateLayerFilter(filterName, filters, newFilter);
                DocumentManager.Database.LayerFilters = filterTree;
            }
        }

        /// <summary>
        /// filterName is used only in the fallback; with naming settings prefix "HB" and empty
        /// suffix the result is NAME == "HB*", and with no usable settings and filterName "XYZ" it
        /// is NAME == "XYZ_*".
        /// </summary>
        private static string GetMainGroupFilter(string filterName)
        {
            string filter = string.Empty;
            if (DocumentManager.GetLayerNamingSettings().IsSet)
            {
                var namingPattern = DocumentManager.GetLayerNamingSettings().NamingPattern;

                // Either part may be null; the ?? below turns nulls into empty strings so a
                // prefix-only or suffix-only pattern still forms a valid wildcard.
                if (!string.IsNullOrEmpty(namingPattern.Prefix) || !string.IsNullOrEmpty(namingPattern.Suffix))
                {
                    filter = string.Format("NAME == \"{0}*{1}\"", namingPattern.Prefix ?? string.Empty, namingPattern.Suffix ?? string.Empty);
                }
            }

            // Covers both unset naming settings and settings whose prefix and suffix are both
            // empty.
            if (string.IsNullOrEmpty(filter))
            {
                filter = string.Format("NAME == \"{0}_*\"", filterName);
            }

            return filter;
        }

        /// <summary>
        /// Builds the filter, sets its expression through SetFilter and adds it to the collection;
        /// the caller must assign the tree back to the database for the filter to persist.
        /// </summary>
        private static void CreateLayerFilter(string filterName, LayerFilterCollection filters, string newFilter)
        {
            LayerFilter newLayerFilter = new LayerFilter();
            newLayerFilter.Name = filterName;

            // If the expression is rejected, SetFilter only logs it and the filter is still added,
            // carrying whatever expression a new LayerFilter starts with.
            SetFilter(filterName, newLayerFilter, newFilter);

            filters.Add(newLayerFilter);
        }

        /// <summary>
        /// Adds an empty layer group at the top level of the filter tree unless any top-level
        /// filter already uses this name.
        /// </summary>
        public static void CreateLayerGroup(string layerGroupName)
        {
            LayerFilterTree filterTree = DocumentManager.Database.LayerFilters;
            LayerFilterCollection filters = filterTree.Root.NestedFilters;

            bool exists = false;
            foreach (LayerFilter currentFilter in filters)
            {
                if (currentFilter.Name == layerGroupName)
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                CreateLayerGroup(layerGroupName, filters);
                DocumentManager.Database.LayerFilters = filterTree;
            }
        }

        /// <summary>
        /// Returns the new group so the caller can fill its LayerIds before writing the tree back.
        /// </summary>
        private static LayerGroup CreateLayerGroup(string layerGroupName, LayerFilterCollection filters)
        {
            LayerGroup group = new LayerGroup();

            group.Name = layerGroupName;

            filters.Add(group);

            return group;
        }

        /// <summary>
        /// Adds the given layer ids to the named top-level group, creating the group when no filter
        /// of that name exists.
        /// </summary>
        public static void AddStripLayersToTheGroup(List<ObjectId> layerIds, string layerGroupName)
        {
            LayerFilterTree filterTree = DocumentManager.Database.LayerFilters;
            LayerFilterCollection filters = filterTree.Root.NestedFilters;
            bool exists = false;
            LayerGroup layerGroup = null;
            foreach (LayerFilter currentFilter in filters)
            {
                if (currentFilter.Name == layerGroupName)
                {
                    exists = true;
                    // When the matching name belongs to a plain filter rather than a group, exists
                    // is still set, so no layers are added and no group is created.
                    if (currentFilter is LayerGroup)
                    {
                        layerGroup = currentFilter as LayerGroup;
                        AddLayersToTheLayerGroup(layerIds, layerGroup);
                        // The tree is written back only after the ids are added, since edits to
                        // the fetched tree are kept by this assignment.
                        DocumentManager.Database.LayerFilters = filterTree;
                    }
                    break;
                }
            }

            if (!exists)
            {
                layerGroup = CreateLayerGroup(layerGroupName, filters);
                AddLayersToTheLayerGroup(layerIds, layerGroup);
                DocumentManager.Database.LayerFilters = filterTree;
            }
        }

        /// <summary>
        /// Every id in the list is appended in order; the list is not checked against ids already
        /// in the group.
        /// </summary>
        private static void AddLayersToTheLayerGroup(List<ObjectId> layerIds, LayerGroup layerGroup)
        {
            foreach (ObjectId itemId in layerIds)
            {
                layerGroup.LayerIds.Add(itemId);
            }
        }

        /// <summary>
        /// Switches every layer in the first top-level group with this name on or off; if no such
        /// group exists the method does nothing.
        /// </summary>
        public static void ToggleLayerGroupVisibility(bool visible, string layerGroupName)
        {
            LayerFilterTree filterTree = DocumentManager.Database.LayerFilters;
            foreach (LayerFilter currentFilter in filterTree.Root.NestedFilters)
            {
                LayerGroup layerGroup = currentFilter as LayerGroup;
                if (layerGroup != null && layerGroup.Name == layerGroupName)
                {
                    // One transaction covers all layers of the group, so the on/off changes are
                    // made together.
                    using (NestedAcadTransaction transaction = new NestedAcadTransaction())
                    {
                        foreach (ObjectId layerId in layerGroup.LayerIds)
                        {
                            // Group membership can outlive a layer, so ids of erased layers are
                            // skipped instead of being opened.
                            if (!layerId.IsErased && !layerId.IsEffectivelyErased)
                            {
                                LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;
                                layer.IsOff = !visible;
                            }
                        }
                        // Stops after the first matching group; later filters with the same name
                        // are not visited.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the layer exists in the current database
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <returns><c>true</c> if the layer exists in Autocad; otherwise <c>false</c></returns>
        public static bool Exists(string name)
        {
            // Opens and commits its own transaction, for callers that have none.
            bool exists = false;

            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                exists = Exists(name, transaction);
                transaction.Commit();
            }

            return exists;
        }

        /// <summary>
        /// Adds a new layer, if the layer does not already exist
        /// </summary>
        /// <param name="name">Layer name.</param>
        /// <param name="colour">Layer Colour.</param>
        /// <param name="transparency">Transparency value; 0 leaves the layer's default transparency</param>
        /// <returns><c>true</c> if the layer was added; otherwise <c>false</c></returns>
        public static bool Ensure(string name, Color colour, byte transparency = 0)
        {
            // Returns true only when this call created the layer; an existing layer is left
            // untouched, including its colour.
            bool addedLayer = false;

            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                if (!Exists(name, transaction))
                {
                    // transparency 0 keeps the new layer's default; any other value is applied by
                    // CreateLayer after the record is added.
                    CreateLayer(name, colour, transaction, transparency);
                    addedLayer = true;
                }

                transaction.Commit();
            }

            return addedLayer;
        }

        /// <summary>
        /// Same as the Color overload, but the integer colour is converted by
        /// ColourManager.GetAcadColour inside CreateLayer; no material is passed, so that path logs
        /// a material-not-found message for each created layer.
        /// </summary>
        public static bool Ensure(string name, int colour, byte transparency = 0)
        {
            bool addedLayer = false;

            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                if (!Exists(name, transaction))
                {
                    CreateLayer(name, colour, transaction, transparency);
                    addedLayer = true;
                }

                transaction.Commit();
            }

            return addedLayer;
        }

        /// <summary>
        /// Returns the ids of the layers this call created; names that already exist add nothing,
        /// so an empty list means every name was present. Default colour 7 is passed to
        /// ColourManager.GetAcadColour.
        /// </summary>
        public static List<ObjectId> Ensure(List<string> names, int colour = 7, byte transparency = 0)
        {
            List<ObjectId> ids = new List<ObjectId>();
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (string name in names)
                {
                    if (!layerTable.Has(name))
                    {
                        ObjectId id = CreateLayer(name, colour, transaction, transparency);
                        ids.Add(id);
                    }
                }

                transaction.Commit();
            }

            return ids;
        }

        /// <summary>
        /// Same as the name list overload, but each name carries its own Color, which is used as
        /// given without conversion.
        /// </summary>
        public static List<ObjectId> Ensure(List<KeyValuePair<string, Color>> names, byte transparency = 0)
        {
            List<ObjectId> ids = new List<ObjectId>();
            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (KeyValuePair<string, Color> itemName in names)
                {
                    if (!layerTable.Has(itemName.Key))
                    {
                        ObjectId id = CreateLayer(itemName.Key, itemName.Value, transaction, transparency);
                        ids.Add(id);
                    }
                }

                transaction.Commit();
            }

            return ids;
        }

        /// <summary>
        /// Uses the caller's transaction and does not commit it; colour and material both come from
        /// the stick component, looked up by the geotechnical hatch name.
        /// </summary>
        public static bool Ensure(string layerName, string geotechnicalHatchName, Stick3dComponent stickComponent, Transaction transaction)
        {
            bool addedLayer = false;

            if (!Exists(layerName, transaction))
            {
                CreateLayer(layerName, stickComponent.GetLayerColourFromGeotechnicalHatch(geotechnicalHatchName), transaction, material: stickComponent.GetLayerMaterialFromGeotechnicalHatch(geotechnicalHatchName));
                addedLayer = true;
            }

            return addedLayer;
        }

        /// <summary>
        /// Sets the line type of a layer
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <param name="lineType">Name of the line type</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns><c>true</c> if the line type is valid and the layer exists; otherwise <c>false</c></returns>
        public static bool SetLineType(string name, string lineType, AcadTransaction transaction)
        {
            // Returns true only when the layer exists, the line type is defined in the working
            // database, and it differs from the layer's current one.
            bool lineTypeSet = false;

            // This and the following methods use HostApplicationServices.WorkingDatabase, while
            // others use DocumentManager.Database.
            LayerTable table = transaction.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (table.Has(name))
            {
                ObjectId layerId = table[name];
                // The layer is opened for write before the line type checks, so it is open for
                // write even when nothing is changed.
                LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;

                LinetypeTable linetypeTable = transaction.GetObject(HostApplicationServices.WorkingDatabase.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
                if (linetypeTable.Has(lineType) && layer.LinetypeObjectId != linetypeTable[lineType])
                {
                    layer.LinetypeObjectId = linetypeTable[lineType];
                    lineTypeSet = true;
                }
            }

            return lineTypeSet;
        }

        public static bool SetTransparency(string name, Transparency transparency, AcadTransaction transaction)
        {
            // Returns false when the layer is missing or already has this transparency.
            bool transparencySet = false;

            LayerTable table = transaction.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (table.Has(name))
            {
                ObjectId layerId = table[name];
                LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;

                if (layer.Transparency != transparency)
                {
                    layer.Transparency = transparency;
                    // Reassigns IsOff to its own value, leaving the layer's on/off state as it was
                    // while touching the record again after the transparency change.
                    layer.IsOff = layer.IsOff;
                    transparencySet = true;
                }
            }

            return transparencySet;

        }

        /// <summary>
        /// Toggles the visibility of a layer
        /// </summary>
        /// <param name="name">Name of the layer</param>
        /// <param name="visible">Whether the layer is on or off</param>
        /// <param name="transaction">Transaction to use</param>
        /// <returns><c>true</c> if the layer was found; otherwise <c>false</c></returns>
        public static bool ToggleLayer(string name, bool visible, AcadTransaction transaction)
        {
            // Returns true whenever the layer exists, whether or not its on/off state actually
            // changed.
            bool toggledLayer = false;

            LayerTable table = transaction.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (table.Has(name))
            {
                ObjectId layerId = table[name];
                LayerTableRecord layer = transaction.GetObject(layerId, OpenMode.ForWrite) as LayerTableRecord;
                layer.IsOff = !visible;
                toggledLayer = true;
            }

            return toggledLayer;
        }

        /// <summary>
        /// Gets all layer names
        /// </summary>
        /// <returns>List of names</returns>
        public static string[] GetAllLayerNames()
        {
            // Collects the name of every record enumerated from the layer table, inside a
            // transaction this method starts and commits.
            List<string> names = new List<string>();

            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId objectId in layerTable)
                {
                    LayerTableRecord layer = transaction.GetObject(objectId, OpenMode.ForRead) as LayerTableRecord;
                    names.Add(layer.Name);
                }

                transaction.Commit();
            }

            return names.ToArray();
        }

        /// <summary>
        /// Shared existence check for the AcadTransaction callers; it reads
        /// DocumentManager.Database's layer table.
        /// </summary>
        private static bool Exists(string name, AcadTransaction transaction)
        {
            return (transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable).Has(name);
        }

        /// <summary>
        /// Same check for plain Transaction callers, used by the public Exists and the Ensure
        /// overloads.
        /// </summary>
        private static bool Exists(string name, Transaction transaction)
        {
            return (transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForRead) as LayerTable).Has(name);
        }

        /// <summary>
        /// Adds the layer to DocumentManager.Database's table and registers it with the
        /// transaction, returning its new ObjectId.
        /// </summary>
        private static ObjectId CreateLayer(string name, Color colour, Transaction transaction, byte transparency = 0)
        {
            LayerTable layerTable = transaction.GetObject(DocumentManager.Database.LayerTableId, OpenMode.ForWrite) as LayerTable;

            LayerTableRecord layer = new LayerTableRecord();
            layer.Name = name;
            layer.Color = colour;

            ObjectId id = layerTable.Add(layer);
            // The record must be registered with the transaction after Add so that it is committed
            // or discarded together with the transaction.
            transaction.AddNewlyCreatedDBObject(layer, true);

            // The byte is passed unchanged to the Transparency constructor after the record is in
            // the database; 0 means no value is set.
            if (transparency > 0)
            {
                layer.Transparency = new Transparency(transparency);
            }

            return id;
        }

        /// <summary>
        /// Adds the layer to the working database's table with the colour converted by
        /// ColourManager, applying the material only when the name is non-blank and present in the
        /// material dictionary.
        /// </summary>
        private static ObjectId CreateLayer(string name, int colour, Transaction transaction, byte transparency = 0, string material = null)
        {
            LayerTable layerTable = transaction.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForWrite) as LayerTable;
            DBDictionary materialDictionary = (transaction.GetObject(HostApplicationServices.WorkingDatabase.MaterialDictionaryId, OpenMode.ForRead) as DBDictionary);

            LayerTableRecord layer = new LayerTableRecord();
            layer.Name = name;
            layer.Color = ColourManager.GetAcadColour(colour);

            // A blank material, or one missing from the dictionary, leaves the layer's default
            // material and only logs the miss.
            if (!string.IsNullOrWhiteSpace(material) && materialDictionary.Contains(material))
            {
                layer.MaterialId = materialDictionary[material];
            }
            else
            {
                Log.Information("[Layer] '{0}' material for '{1}' could not be found", material, name);
            }

            ObjectId id = layerTable.Add(layer);
            transaction.AddNewlyCreatedDBObject(layer, true);

            // As in the other overload, transparency is set only for non-zero values and only
            // after the record has been added and registered.
            if (transparency > 0)
            {
                layer.Transparency = new Transparency(transparency);
            }

            return id;
        }
    }
}
