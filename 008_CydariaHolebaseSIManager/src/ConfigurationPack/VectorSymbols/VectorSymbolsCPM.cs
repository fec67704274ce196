/*
 * Manages the vector symbols of the current configuration pack, stored as rows holding a name and
 * a XAML drawing. Most queries are built by GetVectorSymbolCriteria, which applies the pack filter
 * through AppendConfigPackFilterSQL under the alias "v" and can also restrict to a set of names.
 * Import parses XAML resource dictionaries, turns each entry into a DrawingGroup under its
 * resource key, and serialises it back to XAML. SaveOrUpdateVectorSymbols then matches those
 * symbols by name against the stored ones to choose between insert and update. Read methods wrap
 * the loaded symbols in PointVector lists or in maps keyed by name or by id string.
 */
namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.VectorSymbols
{
    #region U.S.I.N.G.
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Xaml;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.IOC;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HolebaseSI.Model.ConfigurationPack;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
    using Cydaria.HolebaseSI.Model.Persistance;
    #endregion

    /// <summary>
    /// Manager for Vector Symbols
    /// </summary>
    public sealed class VectorSymbolsCPM
    {
        /// <summary>
        /// Delete symbol, where symbol id match.
        /// </summary>
        /// <param name="deletingVectorSymbol">Vector symbol which need to be deleted.</param>
        public void DeleteSymbol(VectorSymbol deletingVectorSymbol)
        {
            // The lookup repeats the pack filter, so an Id that belongs to another pack loads null
            // and nothing is changed.
            SQLCriteria sc = SQLCriteria.For<VectorSymbol>("v");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(VectorSymbol), sc, "v");
            sc.AddWhere("Id", deletingVectorSymbol.Id);

            VectorSymbol symbol = null;
            try
            {
                symbol = ServiceLocator.DirectSQLManager.Load<VectorSymbol>(sc);
                // The stored name must also equal the caller's copy; if the names differ, the
                // picklists and the symbol are left untouched without any log entry.
                if (symbol != null && symbol.Name == deletingVectorSymbol.Name)
                {
                    // A picklist can point at the symbol through four separate slots. Every
                    // matching slot is cleared and the picklist is saved before the symbol row is
                    // deleted, so the picklists returned here no longer carry its id.
                    IList<PickList> picklists = ServiceLocator.CPM.PickList.GetPickListsConectedToVectorSymbol(symbol.Id);
                    foreach (PickList pick in picklists)
                    {
                        if (pick.uui_VectorSymbol.HasValue && pick.uui_VectorSymbol.Value == symbol.Id)
                        {
                            pick.uui_VectorSymbol = null;
                        }

                        if (pick.uui_VectorSymbolTop.HasValue && pick.uui_VectorSymbolTop.Value == symbol.Id)
                        {
                            pick.uui_VectorSymbolTop = null;
                        }

                        if (pick.uui_VectorSymbolBase.HasValue && pick.uui_VectorSymbolBase.Value == symbol.Id)
                        {
                            pick.uui_VectorSymbolBase = null;
                        }

                        if (pick.uui_VectorSymbolConnector.HasValue && pick.uui_VectorSymbolConnector.Value == symbol.Id)
                        {
                            pick.uui_VectorSymbolConnector = null;
                        }

                        // Each returned picklist is saved, whether or not one of its slots
                        // matched.
                        ServiceLocator.CPM.PickList.UpdatePickList(pick);
                    }

                    ServiceLocator.DirectSQLManager.Delete(symbol);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the caller gets no exception. Picklists
                // that were already saved before the failure are not reverted by this method.
                Log.Error(string.Format("Failed to delete symbol, where symbol id is {0}.", (object)deletingVectorSymbol.Id), ex);
            }
        }

        /// <summary>
        /// Rename symbol. Recreates the symbol under the new name when the old one cannot be found.
        /// </summary>
        /// <param name="newName">New name of the symbol.</param>
        /// <param name="oldVectorSymbol">Vector symbol which need to be renamed.</param>
        public void RenameSymbol(string newName, VectorSymbol oldVectorSymbol)
        {
            // This load uses the Id alone and does not apply the pack filter, unlike GetSymbol.
            VectorSymbol symbol = ServiceLocator.DirectSQLManager.Load<VectorSymbol>(oldVectorSymbol.Id);
            // The collision check runs before the null check, so it also guards the recreate
            // branch. GetSymbol is pack-filtered, so it also throws when newName is the symbol's
            // own current name in this pack.
            if (this.GetSymbol(newName) != null)
            {
                throw new PointSymbolsException(PointSymbolsException.ErrorType.NewNameExists, string.Format("{0} already exists", newName));
            }

            if (symbol == null)
            {
                Log.Error(string.Format("Cannot find old symbol id: {0}; old name: {1}. Will try to recreate", oldVectorSymbol.Id, oldVectorSymbol.Name));
                // The recreated symbol takes only the drawing from the caller's object. CanEdit is
                // not consulted on this path, and both log entries are written at error level.
                symbol = new VectorSymbol()
                {
                    Name = newName,
                    XamlDrawingGroup = oldVectorSymbol.XamlDrawingGroup
                };

                ServiceLocator.DirectSQLManager.Insert(new VectorSymbol[] { symbol });
                Log.Error(string.Format("Symbol recreated as id: {0}; old name: {1}; new name: {2}; drawing group: {3}", symbol.Id, oldVectorSymbol.Name, symbol.Name, symbol.XamlDrawingGroup));
                return;
            }

            // A symbol that cannot be edited raises an exception rather than being skipped, unlike
            // SaveOrUpdateVectorSymbols, which skips it silently.
            if (!ServiceLocator.CPM.Manager.CanEdit(symbol))
            {
                throw new PointSymbolsException(PointSymbolsException.ErrorType.SymbolCannotBeEdited, string.Format("Manager.CanEdit thinks symbol cannot be edited: id {0}, name {1}.", symbol.Id, symbol.Name));
            }

            if (symbol.Name != newName)
            {
                symbol.Name = newName;
                ServiceLocator.DirectSQLManager.Update(new VectorSymbol[] { symbol });
                Log.Debug(string.Format("Symbol updated as id: {0}; old name: {1}; new name: {2}; drawing group: {3}", symbol.Id, oldVectorSymbol.Name, symbol.Name, symbol.XamlDrawingGroup));
            }
        }

        /// <summary>
        /// Mark all symbols of the current configuration pack as deleted.
        /// </summary>
        public void DeleteAllSymbols()
        {
            // This is a soft delete: rows are flagged through sysAction and are not removed. The
            // FROM clause aliases the table as "v" so the appended pack filter can refer to it.
            DirectSQLQuery query = new DirectSQLQuery();
            query.Sql = @"UPDATE CPM_VectorSymbol
                                 SET sysAction = 'delete'
                                 FROM CPM_VectorSymbol as v";
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(VectorSymbol), query, "v");
            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Returns one PointVector per symbol, in name order. Null or empty names means every
        /// symbol of the pack, and a null list from the query becomes an empty sequence.
        /// </summary>
        public IEnumerable<PointVector> GetPointVectors(IEnumerable<string> names = null)
        {
            List<PointVector> m = null;
            IList<VectorSymbol> symbols = GetSymbols(names);
            if (symbols != null)
            {
                m = new List<PointVector>(symbols.Count);
                foreach (VectorSymbol symbol in symbols)
                {
                    m.Add(new PointVector(symbol));
                }
            }

            return m ?? Enumerable.Empty<PointVector>();
        }

        /// <summary>
        /// When names repeat, the first symbol in name order wins. Unlike GetPointVectors, this
        /// relies on GetSymbols returning a non-null list.
        /// </summary>
        public Dictionary<string, PointVector> GetPointVectorsMap(IEnumerable<string> names = null)
        {
            IList<VectorSymbol> symbols = GetSymbols(names);
            Dictionary<string, PointVector> m = new Dictionary<string, PointVector>(symbols.Count);
            foreach (VectorSymbol symbol in symbols)
            {
                if (!m.ContainsKey(symbol.Name))
                {
                    PointVector vector = new PointVector(symbol);
                    m.Add(symbol.Name, vector);
                }
            }

            return m;
        }

        /// <summary>
        /// Keys are Guid.ToString() in the default hyphenated form. Null or empty ids give an empty
        /// map because GetSymbols(ids) returns without querying.
        /// </summary>
        public Dictionary<string, PointVector> GetPointVectorsMap(IEnumerable<Guid> ids)
        {
            IList<VectorSymbol> symbols = GetSymbols(ids);
            Dictionary<string, PointVector> m = new Dictionary<string, PointVector>(symbols.Count);
            foreach (VectorSymbol symbol in symbols)
            {
                if (!m.ContainsKey(symbol.Id.ToString()))
                {
                    PointVector vector = new PointVector(symbol);
                    m.Add(symbol.Id.ToString(), vector);
                }
            }

            return m;
        }

        /// <summary>
        /// All files are merged into one dictionary, and the first file that defines a key wins. A
        /// file that fails to parse is logged and skipped, and the rest are still saved.
        /// ReadAllText sits outside the try, so an unreadable file throws to the caller.
        /// </summary>
        public void AddSymbols(FileInfo[] fileInfos)
        {
            ResourceDictionary resDic = new ResourceDictionary();
            foreach (FileInfo fileInfo in fileInfos)
            {
                string resString = File.ReadAllText(fileInfo.FullName);
                try
                {
                    ProcessResourceDictionary(resString, ref resDic);
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to read resource dictionary of point symbols", ex);
                }
            }

            if (resDic != null)
            {
                SaveOrUpdateVectorSymbols(resDic);
            }
        }

        public void AddSymbols(string resourceDictionaryString)
        {
            // Anything before the first '<', such as a byte-order mark or a text prefix, is cut
            // off. A string without '<' throws InvalidFile.
            int xmlStartIndex = resourceDictionaryString.IndexOf('<');
            if (xmlStartIndex > -1)
            {
                if (xmlStartIndex > 0)
                {
                    resourceDictionaryString = resourceDictionaryString.Substring(xmlStartIndex);
                }

                ResourceDictionary resDic = new ResourceDictionary();
                try
                {
                    // A parse failure is only logged. The possibly empty dictionary is still
                    // passed on to be saved.
                    ProcessResourceDictionary(resourceDictionaryString, ref resDic);
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to read resource dictionary of point symbols", ex);
                }

                if (resDic != null)
                {
                    SaveOrUpdateVectorSymbols(resDic);
                }
            }
            else
            {
                throw new PointSymbolsException(PointSymbolsException.ErrorType.InvalidFile, "Invalid symbol XML");
            }
        }

        /// <summary>
        /// The result has exactly one key, VectorSymbol, whose list holds every symbol of the pack
        /// in name order.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            var items = new Dictionary<Type, List<CPMEntity>>()
            {
                { typeof(VectorSymbol), new List<CPMEntity>() }
            };

            var symbols = this.GetSymbols();
            items[typeof(VectorSymbol)].AddRange(symbols);

            return items;
        }

        public IList<VectorSymbol> GetSymbols(IEnumerable<string> names = null)
        {
            SQLCriteria sc = this.GetVectorSymbolCriteria("v", names);
            sc.AddOrder("v.Name");
            return ServiceLocator.DirectSQLManager.List<VectorSymbol>(sc);
        }

        public IEnumerable<string> GetSymbolNames()
        {
            SQLCriteria sc = this.GetVectorSymbolCriteria("v");
            sc.AddOrder("v.Name");
            // The projection reduces each row to its Name column, which is why the list is typed
            // as string.
            sc.Projections.Add(new SQLProjection("Name", "v.Name"));
            return ServiceLocator.DirectSQLManager.List<string>(sc);
        }

        public VectorSymbol GetSymbol(string name)
        {
            SQLCriteria sc = this.GetVectorSymbolCriteria("v");
            // Returns null when no symbol of this pack has the name; the lookup matches the name
            // exactly as SQL compares it.
            sc.AddWhere("v.Name", name);
            return ServiceLocator.DirectSQLManager.Load<VectorSymbol>(sc);
        }

        /// <summary>
        /// Only the name is checked, and it must not be null, empty or whitespace. A valid symbol
        /// yields an empty error collection.
        /// </summary>
        public ValidationErrors ValidateVectorSymbol(VectorSymbol vectorSymbol)
        {
            var validationErrors = new ValidationErrors();

            if (string.IsNullOrWhiteSpace(vectorSymbol.Name))
            {
                validationErrors.Add(new ValidationError("Vector symbol Name is required"));
            }

            return validationErrors;
        }

        public void SaveOrUpdateVectorSymbols(VectorSymbol vectorSymbol)
        {
            VectorSymbol[] vectorSymbols = new VectorSymbol[] { vectorSymbol };
            this.SaveOrUpdateVectorSymbols(vectorSymbols);
        }

        public void SaveOrUpdateVectorSymbols(VectorSymbol[] vectorSymbols)
        {
            // The Select is lazy and is enumerated again by each query below. An empty input array
            // gives no name filter, so it is compared against all symbols of the pack and nothing
            // is written.
            IEnumerable<string> names = vectorSymbols.Select(v => v.Name);

            // Save new if the database doesn't contain these symbols
            if (this.GetSymbolsCount(names) == 0)
            {
                // The whole batch is inserted only when none of its names exist in the pack. Names
                // repeated within the batch are then inserted once for each occurrence.
                ServiceLocator.DirectSQLManager.Insert(vectorSymbols);

                return;
            }

            // Update can contain either new symbols or existing
            IList<VectorSymbol> existingVectors = this.GetSymbols(names);

            // List of symbols to update
            List<VectorSymbol> updateItems = new List<VectorSymbol>(existingVectors.Count);

            // List of symbols to insert
            IList<VectorSymbol> newItems = new List<VectorSymbol>(Math.Max(0, vectorSymbols.Length - existingVectors.Count));
            VectorSymbol existing = null;
            foreach (VectorSymbol symbol in vectorSymbols)
            {
                // Matching uses string.Equals, an ordinal, case-sensitive comparison. For example,
                // importing "A" (absent) and "B" (present with the same XAML) inserts "A" and
                // leaves "B" untouched.
                existing = existingVectors.FirstOrDefault(x => x.Name.Equals(symbol.Name));
                if (existing == null)
                {
                    newItems.Add(symbol);
                }
                else if (ServiceLocator.CPM.Manager.CanEdit(existing) && !existing.XamlDrawingGroup.Equals(symbol.XamlDrawingGroup))
                {
                    // An existing symbol is updated only when it is editable and its serialised
                    // XAML differs as text. Non-editable symbols are skipped without notice.
                    existing.XamlDrawingGroup = symbol.XamlDrawingGroup;
                    updateItems.Add(existing);
                }
            }

            updateItems.TrimExcess();
            if (updateItems.Count > 0)
            {
                ServiceLocator.DirectSQLManager.Update(updateItems.ToArray());
            }

            if (newItems.Count > 0)
            {
                ServiceLocator.DirectSQLManager.Insert(newItems.ToArray());
            }
        }

        public IList<VectorSymbol> GetSymbols(IEnumerable<Guid> ids)
        {
            IList<VectorSymbol> symbols = new List<VectorSymbol>();
            if (ids != null && ids.Any())
            {
                SQLCriteria sc = this.GetVectorSymbolCriteria("v");

                if (ids != null)
                {
                    // The Select is lazy; string.Join enumerates it once, so AddParameter runs
                    // once per id. Enumerating paramNames a second time would call AddParameter
                    // again.
                    var paramNames = ids.Select(x => sc.AddParameter(x));
                    string whereClause = "v.Id in (" + string.Join(",", paramNames) + ")";
                    sc.AddWhere(whereClause);
                }

                symbols = ServiceLocator.DirectSQLManager.List<VectorSymbol>(sc);
            }

            return symbols;
        }

        private void ProcessResourceDictionary(string resourceDictionaryString, ref ResourceDictionary targetResourceDictionary)
        {
            // Parse exceptions propagate to AddSymbols, which logs them. A root that is not a
            // ResourceDictionary contributes nothing.
            ResourceDictionary resourceDictionary = XamlServices.Parse(resourceDictionaryString) as ResourceDictionary;
            if (resourceDictionary != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resourceDictionary)
                {
                    // A key already present in the target is skipped, so the earliest source keeps
                    // the key.
                    if (!targetResourceDictionary.Contains(entry.Key))
                    {
                        if (entry.Value is DrawingBrush)
                        {
                            // A DrawingBrush is unwrapped to its Drawing; other values are passed
                            // through as they are.
                            DrawingBrush drawingBrush = entry.Value as DrawingBrush;
                            this.AddDrawing(entry.Key.ToString(), drawingBrush.Drawing, ref targetResourceDictionary);
                        }
                        else
                        {
                            this.AddDrawing(entry.Key.ToString(), entry.Value, ref targetResourceDictionary);
                        }
                    }
                }
            }
        }

        private int GetSymbolsCount(IEnumerable<string> names = null)
        {
            SQLCriteria sc = this.GetVectorSymbolCriteria("v", names);
            // With null or empty names, this counts every symbol of the pack.
            sc.Projections.Add(new SQLProjection("count", "count(*)"));
            return ServiceLocator.DirectSQLManager.Load<int>(sc);
        }

        private SQLCriteria GetVectorSymbolCriteria(string tableAlias, IEnumerable<string> names = null)
        {
            SQLCriteria sc = SQLCriteria.For<VectorSymbol>(tableAlias);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(VectorSymbol), sc, tableAlias);

            // For names {"A","B"} the clause is "Name in (" followed by the two parameter names
            // returned by AddParameter, joined by commas. An empty list adds no clause.
            if ((names != null) && (names.Count() > 0))
            {
                var paramNames = names.Select(n => sc.AddParameter(n));
                string whereClause = "Name in (" + string.Join(",", paramNames) + ")";
                sc.AddWhere(whereClause);
            }

            return sc;
        }

        private void SaveOrUpdateVectorSymbols(ResourceDictionary formattedResourceDictionary)
        {
            VectorSymbol[] vectorSymbols = this.BuildNewVectorSymbols(formattedResourceDictionary);
            this.SaveOrUpdateVectorSymbols(vectorSymbols);
        }

        private VectorSymbol[] BuildNewVectorSymbols(ResourceDictionary formattedResourceDictionary)
        {
            // The array length equals the dictionary's Count, and the order follows the
            // dictionary's enumeration.
            VectorSymbol[] vectorSymbols = new VectorSymbol[formattedResourceDictionary.Count];
            int counter = 0;
            foreach (System.Collections.DictionaryEntry entry in formattedResourceDictionary)
            {
                vectorSymbols[counter] = new VectorSymbol()
                {
                    Name = entry.Key.ToString(),
                    XamlDrawingGroup = XamlServices.Save(entry.Value)
                };

                counter++;
            }

            return vectorSymbols;
        }

        /// <summary>
        /// Only DrawingGroup and GeometryDrawing values are kept; any other value is dropped
        /// without a log entry.
        /// </summary>
        private void AddDrawing(string key, object drawing, ref ResourceDictionary targetResourceDictionary)
        {
            if (drawing is DrawingGroup)
            {
                targetResourceDictionary.Add(key, drawing);
            }
            else if (drawing is GeometryDrawing)
            {
                this.AddGeometryDrawing(key, drawing as GeometryDrawing, ref targetResourceDictionary);
            }
        }

        private void AddGeometryDrawing(string key, GeometryDrawing geometryDrawing, ref ResourceDictionary targetResourceDictionary)
        {
            // A single GeometryDrawing is wrapped in a new DrawingGroup, so every imported symbol
            // is stored with a DrawingGroup root.
            DrawingGroup drawingGroup = new DrawingGroup();
            drawingGroup.Children.Add(geometryDrawing);
            targetResourceDictionary.Add(key, drawingGroup);
        }
    }
}
