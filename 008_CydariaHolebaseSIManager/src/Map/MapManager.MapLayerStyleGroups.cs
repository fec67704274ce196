/*
 * Builds the style groups that tell the map how to draw each themed layer, both normally and when
 * selected, and downloads WMS legend icons in the background. The label, line and point builders
 * each create a custom style and, except for labels, a selected copy of it. Both pass through the
 * theme's condition, are joined into a pair, and are wrapped in a named group. Point themes bound
 * to a property produce one group per pick list value, with icon documents read through a static
 * cache tied to the last property requested. The public overload that takes a layer definition
 * also turns the property projections recorded during the visit into SQL subquery columns.
 * GroupMapLayerStyleGroups merges groups that share a name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Concurrency;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Concurrency;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Map;
using Cydaria.HolebaseSI.Model.Map.Wms.V130;
using Cydaria.HoleBASESI.CoreResources.UI.Map;

namespace Cydaria.HolebaseSI.Manager.Map
{
    public sealed partial class MapManager : IDisposable
    {
        #region Internal Methods
        /// <summary>
        /// Uses one conditioned style as both the normal and the selected style, so a label looks
        /// the same when selected. It passes true to CreateMapLayerStylePair where the line and
        /// point builders pass false, and passes no tooltip themes. The result is a one-element
        /// array.
        /// </summary>
        internal static ICollection<MapLayerStyleGroup> GetLabelMapLayerStyleGroups(LabelMapLayerTheme labelMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            CustomStyle theCustomStyle = CreateLabelCustomStyle(labelMapLayerTheme, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);

            theCustomStyle = ApplyMapLayerThemeCondition(labelMapLayerTheme, theCustomStyle, mapLayerPropertyProjectionSet);

            MapLayerStylePair mapLayerStylePair = CreateMapLayerStylePair(theCustomStyle, theCustomStyle, true, iMapLayerThemeMapLayerDefinition, labelMapLayerTheme);

            MapLayerStyleGroup mapLayerStyleGroup = CreateMapLayerStyleGroup(theCustomStyle.Name, mapLayerStylePair, new[] { mapLayerStylePair }, null);

            return new[] { mapLayerStyleGroup };
        }
        internal static ICollection<MapLayerStyleGroup> GetLineMapLayerStyleGroups(LineMapLayerTheme lineMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            CustomStyle theCustomStyle = CreateLineCustomStyle(lineMapLayerTheme, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);

            // The copy is taken before the condition is applied, so only the copy's centre pen
            // gets the selection colour and each style is wrapped separately afterwards.
            CustomStyle selectedCustomStyle = theCustomStyle.CloneDeep();
            ((LineCustomStyle)selectedCustomStyle).CentrePenColour = SELECTION_COLOUR;

            // Both styles go through the same theme condition; the result is reassigned because
            // ApplyMapLayerThemeCondition returns the style to use, which may be a different
            // object.
            theCustomStyle = ApplyMapLayerThemeCondition(lineMapLayerTheme, theCustomStyle, mapLayerPropertyProjectionSet);
            selectedCustomStyle = ApplyMapLayerThemeCondition(lineMapLayerTheme, selectedCustomStyle, mapLayerPropertyProjectionSet);

            MapLayerStylePair mapLayerStylePair = CreateMapLayerStylePair(theCustomStyle, selectedCustomStyle, false, iMapLayerThemeMapLayerDefinition, lineMapLayerTheme);

            // The group is named after the conditioned style, and it carries the line theme's
            // tooltip theme.
            MapLayerStyleGroup mapLayerStyleGroup = CreateMapLayerStyleGroup(theCustomStyle.Name, mapLayerStylePair, new[] { mapLayerStylePair }, lineMapLayerTheme.uui_ToolTipMapLayerTheme);

            return new[] { mapLayerStyleGroup };
        }

        /// <summary>
        /// The DXF, location and location group overloads forward the caller's themes to the shared
        /// builder, while the project, saved search and SHP overloads below pass null themes.
        /// </summary>
        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(DxfDatasetMapLayerDefinition dxfDatasetMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet, ICollection<MapLayerTheme> mapLayerThemes)
        {
            return GetMapLayerThemeMapLayerStyleGroups(dxfDatasetMapLayerDefinition, mapLayerPropertyProjectionSet, mapLayerThemes);
        }

        /// <summary>
        /// Starts the visitor with a fresh projection set and no layer definition; any projections
        /// the visitor records are dropped, not returned.
        /// </summary>
        public ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(IEnumerable<MapLayerTheme> mapLayerThemes)
        {
            MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet = new MapLayerPropertyProjectionSet();

            return MapLayerStyleGroupMapLayerThemeVisitor.Visit(mapLayerThemes, null, mapLayerPropertyProjectionSet);
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(LocationCentroidSqlMapLayerDefinition locationCentroidSqlMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet, ICollection<MapLayerTheme> mapLayerThemes)
        {
            return GetMapLayerThemeMapLayerStyleGroups(locationCentroidSqlMapLayerDefinition, mapLayerPropertyProjectionSet, mapLayerThemes);
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(LocationGroupBoundsSqlMapLayerDefinition locationGroupBoundsSqlMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet, ICollection<MapLayerTheme> mapLayerThemes)
        {
            return GetMapLayerThemeMapLayerStyleGroups(locationGroupBoundsSqlMapLayerDefinition, mapLayerPropertyProjectionSet, mapLayerThemes);
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(LocationGroupCentroidSqlMapLayerDefinition locationGroupCentroidSqlMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet, ICollection<MapLayerTheme> mapLayerThemes)
        {
            return GetMapLayerThemeMapLayerStyleGroups(locationGroupCentroidSqlMapLayerDefinition, mapLayerPropertyProjectionSet, mapLayerThemes);
        }
        
        /// <summary>
        /// Visits the definition to build the style groups while recording the property projections
        /// they need, then turns each usable projection into an aliased subquery column.
        /// projections is null when nothing was recorded, and can be an empty list when every
        /// recorded entry is skipped.
        /// </summary>
        public ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, ICollection<MapLayerTheme> mapLayerThemes, out IEnumerable<string> projections)
        {
            MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet = new MapLayerPropertyProjectionSet();

            ICollection<MapLayerStyleGroup> mapLayerStyleGroups = MapLayerStyleGroupMapLayerThemeMapLayerDefinitionVisitor.Visit(iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet, mapLayerThemes);

            if (mapLayerPropertyProjectionSet.Count == 0)
            {
                projections = null;
            }
            else
            {
                ICollection<string> mapLayerPropertyProjections = new List<string>(mapLayerPropertyProjectionSet.Count);

                foreach (KeyValuePair<MapLayerPropertyProjection, string> mapLayerPropertyProjection in mapLayerPropertyProjectionSet)
                {
                    MapLayerPropertyProjection key = mapLayerPropertyProjection.Key;
                    string value = mapLayerPropertyProjection.Value;
                    // A projection yields a column only when its reference resolves to a
                    // PropertyDefinitionMapLayerProperty; other property kinds, or a null result,
                    // are skipped without output.
                    PropertyDefinitionMapLayerProperty property = GetMapLayerProperty(iMapLayerThemeMapLayerDefinition, key.IMapLayerPropertyReference) as PropertyDefinitionMapLayerProperty;
                    if (property != null)
                    {
                        // A property on the root entity itself needs no subquery and is skipped,
                        // unless it is shown as a document or is custom; those still take the
                        // subquery path below.
                        if (ServiceLocator.CPM.Model.AreTheSameEntity(property.RootEntityDefinition, property.PropertyDefinition) && !((property.PropertyDefinition.DisplayType == DisplayType.Document) || property.PropertyDefinition.IsCustom))
                        {
                            continue;
                        }
                        
                        // The query reads the property's value using the aggregate recorded with
                        // the projection.
                        Criteria criteria = GetMapLayerPropertyValueQuery(iMapLayerThemeMapLayerDefinition, property, key.MapLayerPropertyParameters.Aggregate);
                        // The criteria's existing filter is wrapped in an AND group alongside a
                        // filter on the root entity's Id against a placeholder id, so the
                        // generated SQL contains the placeholder's quoted literal for later
                        // replacement.
                        FilterGroup placeholderFilterGroup = new FilterGroup { And = true };
                        PropertyDefinition propertyDefinition = ServiceLocator.CPM.Model.GetProperty(property.RootEntityDefinition, "Id");
                        Guid placeholderId = Guid.Empty;
                        placeholderFilterGroup.Filters.Add(new Filter(propertyDefinition, Operator.NotEquals, placeholderId));
                        
                        // When the criteria has no filter of its own, the placeholder filter is
                        // the only condition.
                        if (criteria.SearchDefinition.FilterGroup != null)
                        {
                            placeholderFilterGroup.FilterGroups.Add(criteria.SearchDefinition.FilterGroup);
                        }
                        
                        criteria.SearchDefinition.FilterGroup = placeholderFilterGroup;
                        
                        // Only the estimated SQL text of the built query is used; the query is not
                        // run here.
                        string estimatedExecuteSQL = ServiceLocator.Manager.Model.Build(criteria).DataCriteria.EstimatedExecuteSQL;
                        
                        // Replacing the quoted placeholder literal with the outer query's Id
                        // column ties the subquery to each row of the outer query.
                        string placeholderIdLiteral = string.Format(CultureInfo.InvariantCulture, "'{0}'", placeholderId);
                        
                        // Produces the column text T.[Id].
                        string outerIdColumn = string.Format(CultureInfo.InvariantCulture, "T.[{1}]", ROOT_TABLE_ALIAS, "Id");
                        
                        estimatedExecuteSQL = estimatedExecuteSQL.Replace(placeholderIdLiteral, outerIdColumn);
                        
                        // Wraps the subquery in parentheses and aliases it with the projection's
                        // value; for example, a value of P1 gives "(SELECT ...) AS [P1]".
                        string subqueryProjection = string.Format(CultureInfo.InvariantCulture, "({0}) AS [{1}]", estimatedExecuteSQL, value);
                        
                        mapLayerPropertyProjections.Add(subqueryProjection);
                    }
                }

                projections = mapLayerPropertyProjections;
            }

            return mapLayerStyleGroups;
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(ProjectBoundsSqlMapLayerDefinition projectBoundsSqlMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            return GetMapLayerThemeMapLayerStyleGroups(projectBoundsSqlMapLayerDefinition, mapLayerPropertyProjectionSet, null);
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(ProjectCentroidSqlMapLayerDefinition projectCentroidSqlMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            return GetMapLayerThemeMapLayerStyleGroups(projectCentroidSqlMapLayerDefinition, mapLayerPropertyProjectionSet, null);
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(SavedSearchCentroidSqlMapLayerDefinition savedSearchCentroidSqlMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            return GetMapLayerThemeMapLayerStyleGroups(savedSearchCentroidSqlMapLayerDefinition, mapLayerPropertyProjectionSet, null);
        }

        internal static ICollection<MapLayerStyleGroup> GetMapLayerStyleGroups(ShpDatasetMapLayerDefinition shpDatasetMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            return GetMapLayerThemeMapLayerStyleGroups(shpDatasetMapLayerDefinition, mapLayerPropertyProjectionSet, null);
        }

        /// <summary>
        /// Returns a first entry with a null pick list and the group-level normal and selected
        /// documents, then one entry per pick list whose Id appears among the property's stored
        /// values. Group documents fall back to the default point marker documents, and pick list
        /// documents fall back to the group documents.
        /// </summary>
        private static IEnumerable<Tuple<PickList, Document, Document>> GetPointImageMapLayerStyleGroupDocuments(PropertyDefinition propertyDefinition)
        {
            List<Tuple<PickList, Document, Document>> pickListDocuments = new List<Tuple<PickList, Document, Document>>();

            PickListGroupDefinition pickListGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(propertyDefinition);

            Document groupDocument = ServiceLocator.Manager.Document.GetDocument(pickListGroupDefinition.Id, "PickListGroupDefinition", DocumentType.mapImages) ?? ServiceLocator.Manager.Document.GetDocument("DefaultPoint", DocumentType.PointMarker);
            Document selectedGroupDocument = ServiceLocator.Manager.Document.GetDocument(pickListGroupDefinition.Id, "PickListGroupDefinition", DocumentType.mapImagesSelected) ?? ServiceLocator.Manager.Document.GetDocument("SelectedDefaultPoint", DocumentType.PointMarker);

            pickListDocuments.Add(new Tuple<PickList, Document, Document>(null, groupDocument, selectedGroupDocument));

            // Stored values that do not parse as Guids are dropped, so only pick lists actually
            // referenced by data are kept.
            List<string> distinctValues = ServiceLocator.Manager.Model.GetDistinctValuesForProperty(propertyDefinition);

            List<Guid> distinctIdList = new List<Guid>();

            foreach (string distinctValue in distinctValues)
            {
                Guid guid = new Guid();
                if (Guid.TryParse(distinctValue, out guid))
                {
                    distinctIdList.Add(guid);
                }
            }

            IEnumerable<PickList> pickLists = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition).Where(x => distinctIdList.Contains(x.Id));

            foreach (PickList pickList in pickLists)
            {
                Document pickListDocument = ServiceLocator.Manager.Document.GetDocument(pickList.Id, "PickList", DocumentType.mapImages) ?? groupDocument;
                Document selectedPickListDocument = ServiceLocator.Manager.Document.GetDocument(pickList.Id, "PickList", DocumentType.mapImagesSelected) ?? selectedGroupDocument;

                pickListDocuments.Add(new Tuple<PickList, Document, Document>(pickList, pickListDocument, selectedPickListDocument));
            }

            return pickListDocuments;
        }
        
        /// <summary>
        /// Produces one group per value and document tuple, each matching one pick list value in
        /// the property's column. The theme condition is loaded once and applied to every value's
        /// normal and selected style.
        /// </summary>
        private static ICollection<MapLayerStyleGroup> GetPointImageMapLayerStyleGroups(PointMapLayerTheme pointMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            PropertyDefinition propertyDefinition = ServiceLocator.Manager.Map.GetPropertyDefinitionMapLayerProperty(iMapLayerThemeMapLayerDefinition, pointMapLayerTheme).PropertyDefinition;

            ICollection<MapLayerStyleGroup> mapLayerStyleGroups = new LinkedList<MapLayerStyleGroup>();

            MapLayerThemeCondition mapLayerThemeCondition;
            ServiceLocator.CPM.Map.LoadMapLayerThemeCondition(pointMapLayerTheme, out mapLayerThemeCondition);

            // The values and documents come from the shared map theme cache, filled on first use
            // for this property.
            foreach (Tuple<PickList, Document, Document> tuple in GetValueAndDocuments(propertyDefinition))
            {
                PickList pickList = tuple.Item1;
                Document normalDocument = tuple.Item2;
                Document selectedDocument = tuple.Item3;

                string theValue;
                string stringValue;

                // The null pick list entry is named from the resources and matches an empty value.
                // Otherwise, a pick list with Value "Clay" matches rows whose column holds its Id
                // as a string, and the style is named "Clay".
                if (pickList == null)
                {
                    theValue = MapResources.NullPickListStyleName;
                    stringValue = string.Empty;
                }
                else
                {
                    theValue = pickList.Value;
                    stringValue = pickList.Id.ToString();
                }

                PointCustomStyle theNormalPointCustomStyle = CreateIconPointCustomStyle(pointMapLayerTheme, normalDocument, _mapThemeCache.CustomGeoImages, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);
                theNormalPointCustomStyle.Name = theValue;
                // The column name is the property name after RemoveIdPrefixFromPropertyName has
                // removed its Id prefix.
                CustomStyle theCustomStyle = new EqualToConditionCustomStyle
                {
                    ColumnName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName),
                    Name = theValue,
                    Style = theNormalPointCustomStyle,
                    Value = stringValue
                };

                PointCustomStyle theSelectedPointCustomStyle = CreateIconPointCustomStyle(pointMapLayerTheme, selectedDocument, _mapThemeCache.CustomGeoImages, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);
                theSelectedPointCustomStyle.Name = theValue;
                // The whole condition style is cloned and only its inner style is replaced, so the
                // normal and selected styles share the column and value but use different icons.
                CustomStyle theSelectedCustomStyle = theCustomStyle.CloneDeep();
                ((EqualToConditionCustomStyle)theSelectedCustomStyle).Style = theSelectedPointCustomStyle;

                theCustomStyle = ApplyMapLayerThemeCondition(mapLayerThemeCondition, theCustomStyle, mapLayerPropertyProjectionSet);
                theSelectedCustomStyle = ApplyMapLayerThemeCondition(mapLayerThemeCondition, theSelectedCustomStyle, mapLayerPropertyProjectionSet);

                MapLayerStylePair mapLayerStylePair = CreateMapLayerStylePair(theCustomStyle, theSelectedCustomStyle, false, iMapLayerThemeMapLayerDefinition, pointMapLayerTheme);

                // The selected index pair, built from the unconditioned normal icon style, comes
                // first in the group's pairs, and the normal and selected pair comes last.
                MapLayerStyleGroup mapLayerStyleGroup = CreateMapLayerStyleGroup(theValue, mapLayerStylePair, new[] { CreateSelectedIndexMapLayerStylePair(pointMapLayerTheme, mapLayerThemeCondition, iMapLayerThemeMapLayerDefinition, theNormalPointCustomStyle, mapLayerPropertyProjectionSet), mapLayerStylePair }, pointMapLayerTheme.uui_ToolTipMapLayerTheme);

                mapLayerStyleGroups.Add(mapLayerStyleGroup);
            }

            return mapLayerStyleGroups;
        }
        
        /// <summary>
        /// A theme with a blank Property gets a single group of plain point styles; otherwise each
        /// pick list value gets its own image style group.
        /// </summary>
        internal static ICollection<MapLayerStyleGroup> GetPointMapLayerStyleGroups(PointMapLayerTheme pointMapLayerTheme, IMapLayerThemeMapLayerDefinition iMapLayerThemeMapLayerDefinition, MapLayerPropertyProjectionSet mapLayerPropertyProjectionSet)
        {
            ICollection<MapLayerStyleGroup> mapLayerStyleGroups;

            if (string.IsNullOrWhiteSpace(pointMapLayerTheme.Property))
            {
                mapLayerStyleGroups = new LinkedList<MapLayerStyleGroup>();

                PointCustomStyle thePointCustomStyle = CreatePointCustomStyle(pointMapLayerTheme, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);

                CustomStyle theCustomStyle = thePointCustomStyle;

                // Cloned before the condition is applied, so only the copy's fill uses the
                // selection colour.
                CustomStyle theSelectedCustomStyle = theCustomStyle.CloneDeep();
                ((PointCustomStyle)theSelectedCustomStyle).FillSolidBrush = new SolidCustomGeoBrush(SELECTION_COLOUR);

                MapLayerThemeCondition mapLayerThemeCondition;
                ServiceLocator.CPM.Map.LoadMapLayerThemeCondition(pointMapLayerTheme, out mapLayerThemeCondition);

                theCustomStyle = ApplyMapLayerThemeCondition(mapLayerThemeCondition, theCustomStyle, mapLayerPropertyProjectionSet);
                theSelectedCustomStyle = ApplyMapLayerThemeCondition(mapLayerThemeCondition, theSelectedCustomStyle, mapLayerPropertyProjectionSet);

                MapLayerStylePair mapLayerStylePair = CreateMapLayerStylePair(theCustomStyle, theSelectedCustomStyle, false, iMapLayerThemeMapLayerDefinition, pointMapLayerTheme);

                // The pairs are laid out as in the image path: the selected index pair from the
                // unconditioned point style first, then the normal and selected pair.
                MapLayerStyleGroup mapLayerStyleGroup = CreateMapLayerStyleGroup(theCustomStyle.Name, mapLayerStylePair, new[] { CreateSelectedIndexMapLayerStylePair(pointMapLayerTheme, mapLayerThemeCondition, iMapLayerThemeMapLayerDefinition, thePointCustomStyle, mapLayerPropertyProjectionSet), mapLayerStylePair }, pointMapLayerTheme.uui_ToolTipMapLayerTheme);

                mapLayerStyleGroups.Add(mapLayerStyleGroup);
            }
            else
            {
                mapLayerStyleGroups = GetPointImageMapLayerStyleGroups(pointMapLayerTheme, iMapLayerThemeMapLayerDefinition, mapLayerPropertyProjectionSet);
            }

            return mapLayerStyleGroups;
        }
        
        /// <summary>
        /// Merges groups by Name, keeping the order in which each name first appears. Each merged
        /// group takes its name and icon pair from the first input group with that name,
        /// concatenates all pairs in input order, and unions the tooltip theme ids, so duplicates
        /// collapse. For example, A(p1), B(p2), A(p3) becomes A(p1, p3), B(p2).
        /// </summary>
        internal static ICollection<MapLayerStyleGroup> GroupMapLayerStyleGroups(ICollection<MapLayerStyleGroup> mapLayerStyleGroups)
        {
            IEnumerable<IGrouping<string, MapLayerStyleGroup>> names = mapLayerStyleGroups.GroupBy(mapLayerStyleGroup => mapLayerStyleGroup.Name);

            ICollection<MapLayerStyleGroup> theMapLayerStyleGroups = new LinkedList<MapLayerStyleGroup>();

            foreach (IGrouping<string, MapLayerStyleGroup> name in names)
            {
                MapLayerStyleGroup theMapLayerStyleGroup = null;
                ICollection<MapLayerStylePair> theMapLayerStylePairs = null;
                ISet<Guid> toolTipMapLayerThemes = null;

                foreach (MapLayerStyleGroup mapLayerStyleGroup in name)
                {
                    // A null pair list marks the first member of a name group, which supplies the
                    // name and icon pair. Every grouping has at least one member, so
                    // theMapLayerStyleGroup is set before it is used below.
                    if (theMapLayerStylePairs == null)
                    {
                        theMapLayerStyleGroup = mapLayerStyleGroup;
                        theMapLayerStylePairs = new LinkedList<MapLayerStylePair>();
                        toolTipMapLayerThemes = new HashSet<Guid>();
                    }
                    foreach (MapLayerStylePair mapLayerStylePair in mapLayerStyleGroup.MapLayerStylePairs)
                    {
                        theMapLayerStylePairs.Add(mapLayerStylePair);
                    }
                    foreach (Guid theToolTipMapLayerTheme in mapLayerStyleGroup.ToolTipMapLayerThemes)
                    {
                        toolTipMapLayerThemes.Add(theToolTipMapLayerTheme);
                    }
                }

                // A new group is built instead of changing the first input group.
                theMapLayerStyleGroup = new MapLayerStyleGroup(theMapLayerStyleGroup.Name, theMapLayerStylePairs, toolTipMapLayerThemes, theMapLayerStyleGroup.IconMapLayerStylePair);

                theMapLayerStyleGroups.Add(theMapLayerStyleGroup);
            }

            return theMapLayerStyleGroups;
        }
        #endregion

        #region WMS

        /// <summary>
        /// Runs the download on the default scheduler, attaches OnFaultedLogError to the task, and
        /// returns the task for the caller to await.
        /// </summary>
        public Task<IEnumerable<Image>> GetWmsStyleIcons(WmsStyleIconsAsyncParameter wmsStyleIconsAsyncParameter)
        {
            var task = Common.Concurrency.Tasks.StartNew(GetWmsLegendIconsAsync, wmsStyleIconsAsyncParameter, TaskScheduler.Default);

            task.OnFaultedLogError();

            return task;
        }

        /// <summary>
        /// Downloads each legend's href in order. Hrefs that do not form a URI are skipped, and a
        /// failed download or decode is logged and skipped, so the result may hold fewer images
        /// than there are legends.
        /// </summary>
        private static IEnumerable<Image> GetWmsLegendIconsAsync(WmsStyleIconsAsyncParameter wmsStyleIconsAsyncParameter)
        {
            List<Image> images = new List<Image>();

            foreach (WmsLegend wmsLegend in wmsStyleIconsAsyncParameter.WmsStyle.Legends)
            {
                // Checked before each legend and again after the loop, outside the try, so
                // cancellation throws instead of returning a partial list.
                wmsStyleIconsAsyncParameter.ThrowIfCancellationRequested();

                Uri theUri;

                if (TryCreateUri(wmsLegend.Href, out theUri))
                {
                    try
                    {
                        WebRequest theWebRequest = WebRequest.Create(theUri);
                        theWebRequest.Credentials = wmsStyleIconsAsyncParameter.ICredentials;
                        // Converts the configured connection timeout to whole milliseconds; for
                        // example, 30 seconds gives 30000.
                        theWebRequest.Timeout = (int)ServiceLocator.CPM.Map.ConnectionTimeout.TotalMilliseconds;

                        // The response and its network stream are disposed once their bytes have
                        // been copied.
                        using (var response = theWebRequest.GetResponse())
                        {
                            using (var stream = response.GetResponseStream())
                            {
                                // The response is copied into a memory stream that stays open
                                // for the image's lifetime, as GDI+ may need it when drawing.
                                var memoryStream = new MemoryStream();
                                stream.CopyTo(memoryStream);
                                // Rewinds the stream after the copy, which leaves the position at
                                // the end, so the image is read from the first byte.
                                memoryStream.Position = 0;
                                Image image = Image.FromStream(memoryStream);

                                images.Add(image);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // The error is logged with the legend URI, and the loop moves on to the
                        // next legend.
                        Log.Error("GetWmsLegendIcons : " + theUri.ToString(), exception);
                    }
                }
            }

            wmsStyleIconsAsyncParameter.ThrowIfCancellationRequested();

            return images;
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// Records which property the static _mapThemeCache was last filled for. It is static, so
        /// it is shared across all instances.
        /// </summary>
        private static PropertyDefinition _mapThemeCachePropertyDefinition;

        private static IEnumerable<Tuple<PickList, Document, Document>> GetValueAndDocuments(PropertyDefinition propertyDefinition)
        {
            // The cache is filled from the property asked for, and filled again when a later call
            // asks for another property.
            if (_mapThemeCache == null || !Equals(_mapThemeCachePropertyDefinition, propertyDefinition))
            {
                // The property is recorded only after initialisation returns, so if
                // InitialiseMapThemeCache throws, the old property stays recorded and the next
                // call tries to fill the cache again.
                InitialiseMapThemeCache(propertyDefinition);
                _mapThemeCachePropertyDefinition = propertyDefinition;
            }

            return _mapThemeCache.ValueAndDocuments;
        }

        #endregion
    }
}
